/*
 * Loops a dialog renderer on a timer: Update starts playit only while pi is true. playit shows the
 * dialog after 4.24 s, hides it 4.12 s later, then sets pi again after 4.3 s.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class diaglog : MonoBehaviour
{
	public bool pi = true;
	
	public Renderer dialog;
	
	public virtual void Update () {
		if(pi)
		{
			pi = false;
			StartCoroutine(playit());
		}
	}
	
	public virtual IEnumerator playit()
	{
		yield return new WaitForSeconds(4.24f);
		
		showDialog();
		yield return new WaitForSeconds(4.12f);
		
		hideDialog();
		
		yield return new WaitForSeconds(4.3f);
		pi = true;
	}
	
	public virtual void showDialog()
	{
		dialog.enabled = true;
	}
	
	public virtual void hideDialog()
	{
		dialog.enabled = false;
	}
}
