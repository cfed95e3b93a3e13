/*
 * Xunit tests that build a fresh Scene, set PlayerPrefs, run frames up to chosen times and check
 * the state the scripts leave at each point. Start wraps the setup order the engine needs, and At
 * moves the shared clock to an absolute time. Every timing below is therefore in seconds since the
 * scene began.
 */
using UnityEngine;
using Xunit;

// One class: the tests share the engine's one scene.
public class JobTests
{
	/// <summary>
	/// Prefs go in after new Scene, which clears them, and then one frame runs the Start methods,
	/// so the clock stands at 0.01 on return.
	/// </summary>
	static Scene Start(params (string key, int value)[] prefs)
	{
		var scene = new Scene();
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Engine.Play(0.01);
		return scene;
	}

	/// <summary>
	/// Plays the difference as a rounded number of frames: At(4.3) from 4.2 runs 10 frames, and a
	/// time already passed runs none.
	/// </summary>
	static void At(double time) => Engine.Play(time - Engine.time);

	[Fact]
	public void DialogShowsEachCycle()
	{
		var dialog = Start().dialog.dialog;
		At(4.2); Assert.False(dialog.enabled);
		At(4.3); Assert.True(dialog.enabled);
		At(8.45); Assert.False(dialog.enabled);
		At(16.85); Assert.False(dialog.enabled);
		At(17); Assert.True(dialog.enabled);
	}

	[Fact]
	public void SmileyPlaysEachCycle()
	{
		var sound = Start().smileySound;
		At(6); Assert.False(sound.isPlaying);
		At(6.1); Assert.True(sound.isPlaying);
		At(18.4); Assert.False(sound.isPlaying);
		At(18.55); Assert.True(sound.isPlaying);
	}

	[Fact]
	public void LoadingMusicPausesOnlyForSettingOne()
	{
		// Each Start resets the scene, so the two checks do not see each other's prefs.
		Assert.False(Start(("setting_music", 1)).loadingMusic.isPlaying);
		Assert.True(Start(("setting_music", 2)).loadingMusic.isPlaying);
	}

	[Fact]
	public void BoostRunsAndEnds()
	{
		var scene = Start(("booster", 2));
		scene.booster.boost();
		At(0.35);
		// With two boosters at start, one boost leaves the shop showing 1 and raises speed to 300
		// from the 10 that Scene sets.
		Assert.Equal((1, 300f, "boost"), (scene.shop.shownBoosters, scene.controller.currentWalkSpeed, scene.sound));
		Assert.True(scene.powerups.shield && scene.jets.activeSelf && scene.booster.booster_status());
		At(6.4);
		Assert.Equal((10f, false, "after_boost"), (scene.controller.currentWalkSpeed, scene.jets.activeSelf, scene.sound));
		At(7.45);
		Assert.True(scene.prisoner.IsPlaying("run"));
		Assert.False(scene.powerups.shield || scene.booster.booster_status());
	}

	[Fact]
	public void HornPlaysThenBoostSoundReturnsDuringBoost()
	{
		var scene = Start(("booster", 1));
		scene.booster.horn();
		Assert.Equal("horn", scene.sound);
		scene.booster.boost();
		// The horn replaces the boost clip on the booster's single AudioSource. The 0.5 s horn
		// started at 0.5 has ended, so the source is silent at 1.45 and plays boost again by 1.55.
		At(0.5);
		scene.booster.horn();
		Assert.Equal("horn", scene.sound);
		At(1.45); Assert.Null(scene.sound);
		At(1.55); Assert.Equal("boost", scene.sound);
	}

	[Fact]
	public void BoostBranches()
	{
		var scene = Start();
		scene.booster.boost();
		At(0.5); Assert.False(scene.booster.booster_status() || scene.jets.activeSelf);

		scene = Start(("booster", 2));
		scene.booster.boost();
		At(0.5);
		// A second boost during the first must not take another booster, so 2 becomes 1.
		scene.booster.boost();
		At(1); Assert.Equal(1, PlayerPrefs.GetInt("booster"));

		scene = Start(("booster", 1), ("boosterLevel", 3), ("setting_sounds", 1));
		scene.booster.boost();
		scene.booster.horn();
		// With boosterLevel 3 the boost still holds 300 at 16.2 and has ended by 16.4.
		At(16.2); Assert.Equal(300, scene.controller.currentWalkSpeed);
		At(16.4); Assert.Equal(10, scene.controller.currentWalkSpeed);
		Assert.Null(scene.sound);
	}

	[Fact]
	public void HeadCollisionsAreRecorded()
	{
		var scene = Start();
		scene.head.OnCollisionEnter(new Collision());
		scene.head.OnCollisionEnter(new Collision());
		Assert.Equal(2, scene.front.headHits);
	}

	[Fact]
	public void CutSceneMovesCameraThenShowsMenu()
	{
		var scene = Start();
		scene.skip.CutScene();
		Assert.Equal(new Vector3(0, 0.6f, -6.8f), scene.skip.tplayer.transform.position);
		Assert.True(scene.prisoner.IsPlaying("silent_walk"));
		At(5.1);
		Assert.Equal(new Vector3(31, 11.6f, -11.4f), scene.skip.tcamera.transform.position);
		Assert.Equal(Quaternion.Euler(4.91f, 41.61f, 0.607f), scene.skip.tcamera.transform.rotation);
		Assert.True(scene.skip.farmer.IsPlaying("standing"));
		At(5.95); Assert.False(scene.menu.enabled);
		At(6.1); Assert.True(scene.menu.enabled);
	}
}
