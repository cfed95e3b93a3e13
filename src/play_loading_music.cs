/*
 * Pauses this object's audio at start when the "setting_music" preference equals 1.
 */
using System;
using UnityEngine;

[Serializable]
public class play_loading_music : MonoBehaviour
{	
	public virtual void Start () {
		
		if( PlayerPrefs.GetInt("setting_music") == 1)
		GetComponent<AudioSource>().Pause();
	}
}
