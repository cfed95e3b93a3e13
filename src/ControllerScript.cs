/*
 * Stores the player's walk speed; the two virtual methods read and overwrite it without checks.
 */
using System;
using UnityEngine;

[Serializable]
public class ControllerScript : MonoBehaviour
{
	public float currentWalkSpeed;
	
	public virtual float getCurrentWalkSpeed()
	{
		return currentWalkSpeed;
	}
	
	public virtual void alterCurrentWalkSpeed(float speed)
	{
		currentWalkSpeed = speed;
	}
}
