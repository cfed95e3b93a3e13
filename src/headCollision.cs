/*
 * Passes every collision on this object to the PlayerFrontCollider script through from_head, using
 * a reference looked up once in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class headCollision : MonoBehaviour
{
	private PlayerFrontColliderScript hPlayerFrontColliderScript;
	
	public virtual void Start () {
		hPlayerFrontColliderScript = GameObject.Find("PlayerFrontCollider").GetComponent<PlayerFrontColliderScript>();
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		hPlayerFrontColliderScript.from_head();
	}
}
