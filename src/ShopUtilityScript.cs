/*
 * update_booster copies the PlayerPrefs booster count into shownBoosters; nothing else refreshes
 * it.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopUtilityScript : MonoBehaviour
{
	public int shownBoosters;
	
	public virtual void update_booster()
	{
		shownBoosters = PlayerPrefs.GetInt("booster");
	}
}
