/*
 * Runs a timed speed boost: boost() spends one stored booster charge, turns on the jet effect and
 * shield, and raises the player's walk speed. After a delay set by the stored boost level, it
 * restores the saved speed and returns the animations to running. The already flag, which
 * booster_status() also reports, blocks a second boost until the whole sequence ends, and horn()
 * reads it to decide whether to replay the boost sound.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class booster : MonoBehaviour
{
	private ControllerScript hControllerScript;
	
	private float speedBeforeBoost;
	
	private Animation aPlayer;
	
	private GameObject boosters;
	public AudioClip boostaudio;
	public AudioClip after_boost;
	public AudioClip hornclip;
	private AudioSource audiosource;
	private bool already;
	
	private PowerupsMainController hPowerupsMainController;
	
	private ShopUtilityScript utillity;
	
	public virtual void Start () {
		hControllerScript = GameObject.Find("Player").GetComponent<ControllerScript>();
		
		boosters = GameObject.Find("PlayerRotation/PlayerMesh/Prisoner/body1/jet_cylenders");
		
		hPowerupsMainController = GameObject.Find("Player").GetComponent<PowerupsMainController>();
		
		utillity = GameObject.Find("MenuGroup/Shop/UtilitiesShop/UtilitiesItemGroup/Item1").GetComponent<ShopUtilityScript>();
		
		aPlayer = GameObject.Find("PlayerRotation/PlayerMesh/Prisoner").GetComponent<Animation>();
		
		audiosource = GetComponent<AudioSource>();
		
		already = false;
	}
	
	public virtual void boost()
	{
		// Does nothing while a boost is running or when the stored charge count is zero.
		if( !already && PlayerPrefs.GetInt("booster") != 0)
		{
			already = true;
			// Saved here so the coroutine can restore this speed once the boost ends.
			speedBeforeBoost = hControllerScript.getCurrentWalkSpeed();
			
			
			audiosource.clip = boostaudio;
			// A "setting_sounds" value of 1 mutes every clip this class plays.
			if(PlayerPrefs.GetInt("setting_sounds") != 1)
			audiosource.Play();

			
			StartCoroutine(wait());
		}
	}
	
	public virtual IEnumerator wait()
	{
		yield return new WaitForSeconds(0.3f);
		
		// The charge is spent only after the 0.3 s delay, not when boost() is called.
		PlayerPrefs.SetInt("booster", PlayerPrefs.GetInt("booster") - 1);
		
		boosters.SetActive(true);
		
		utillity.update_booster();
		
		hPowerupsMainController.shield_active();
		
		aPlayer.GetComponent<Animation>().Play("before_boost");
		
		hControllerScript.alterCurrentWalkSpeed(300f);

		yield return new WaitForSeconds(1f);
		aPlayer.GetComponent<Animation>().Play("boost");
		
		// Level 0 lasts 5 s, the same as level 1, and level 2 lasts 10 s.
		if(PlayerPrefs.GetInt("boosterLevel") != 0)
		yield return new WaitForSeconds(5 * PlayerPrefs.GetInt("boosterLevel"));
		else
		yield return new WaitForSeconds(5f);
		
		boosters.SetActive(false);
		
		audiosource.clip = after_boost;
		if(PlayerPrefs.GetInt("setting_sounds") != 1)
		{
			audiosource.Play();
		}
		
		hControllerScript.alterCurrentWalkSpeed(speedBeforeBoost);

		aPlayer.GetComponent<Animation>().Play("after_boost");
		
		// Waits the length of the animation component's default clip before switching to the run
		// animation.
		yield return new WaitForSeconds(aPlayer.clip.length);
		aPlayer.GetComponent<Animation>().Play("run");
		
		// Cleared only after the run animation resumes, so boost() stays blocked for the whole
		// sequence.
		already = false;
		hPowerupsMainController.shield_deactive_from_booster();
	}
	
	public virtual bool booster_status()
	{
		return already;
	}
	
	public virtual void horn()
	{
		if(already)
		StartCoroutine(waittohorn());
		else
		{
			audiosource.clip = hornclip;
			if(PlayerPrefs.GetInt("setting_sounds") != 1)
			audiosource.Play();
		}
	}
	
	public virtual IEnumerator waittohorn()
	{
		audiosource.clip = hornclip;
		if(PlayerPrefs.GetInt("setting_sounds") != 1)
		audiosource.Play();
		// The horn plays first, and the boost sound takes over after the default clip length.
		yield return new WaitForSeconds( aPlayer.clip.length);
		
		audiosource.clip = boostaudio;
		if(PlayerPrefs.GetInt("setting_sounds") != 1)
		audiosource.Play();
	}
}
