/*
 * Tracks whether the shield is on; one method sets it, the other clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class PowerupsMainController : MonoBehaviour
{
	public bool shield;
	
	public virtual void shield_active()
	{
		shield = true;
	}
	
	public virtual void shield_deactive_from_booster()
	{
		shield = false;
	}
}
