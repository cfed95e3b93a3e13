/*
 * Component whose Start and Update are empty, so attaching it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class coinsPurchase : MonoBehaviour
{
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
}
