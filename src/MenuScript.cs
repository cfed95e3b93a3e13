/*
 * Enables the renderer of the object named MenuGroup when constructed.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuScript : MonoBehaviour
{
	public MenuScript () {
		GameObject.Find("MenuGroup").GetComponent<Renderer>().enabled = true;
	}
}
