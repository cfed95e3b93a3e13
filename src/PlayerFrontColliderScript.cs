/*
 * Counts calls to from_head in headHits, starting from zero.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerFrontColliderScript : MonoBehaviour
{
	public int headHits;
	
	public virtual void from_head()
	{
		headHits++;
	}
}
