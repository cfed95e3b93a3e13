/*
 * Runs a scene from the command line. Arguments of the form key=value become PlayerPrefs integers.
 * Every other argument is taken in order: it is either a command sent to a script or a number of
 * seconds to advance the engine, and the scene's state is printed after each one. Scene builds the
 * objects and components the scripts need, and its ToString gathers the values shown.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start; README.md tells its arguments.
var scene = new Scene();
// Prefs are set after new Scene because NewScene clears PlayerPrefs, and before the first frame so
// that Start methods can read them. Only arguments that split into exactly two parts count, so
// "a=b=c" is skipped here and in the loop below. A non-numeric value throws.
foreach (var arg in args)
	if (arg.Split('=') is [var key, var value])
		PlayerPrefs.SetInt(key, int.Parse(value));
// One 0.01 s frame runs every script's Start and Update before any command.
Engine.Play(0.01);
foreach (var arg in args.Where(arg => !arg.Contains('=')))
{
	switch (arg)
	{
		case "boost": scene.booster.boost(); break;
		case "horn": scene.booster.horn(); break;
		case "hit": scene.head.OnCollisionEnter(new Collision()); break;
		case "cutscene": scene.skip.CutScene(); break;
		// Any other word must parse as seconds with a dot decimal; for example "2.5" plays 250
		// frames. Anything else throws FormatException.
		default: Engine.Play(double.Parse(arg, CultureInfo.InvariantCulture)); break;
	}
	Console.WriteLine($"{arg}: time {Engine.time:0.00}, {scene}");
}

// The engine's part: a new scene with the objects that the scripts look up.
public class Scene
{
	public ControllerScript controller;
	public PowerupsMainController powerups;
	public Animation prisoner;
	public GameObject jets;
	public ShopUtilityScript shop;
	public Renderer menu;
	public PlayerFrontColliderScript front;
	public headCollision head;
	public AudioSource loadingMusic, smileySound;
	public booster booster;
	public diaglog dialog;
	public skip skip;

	public Scene()
	{
		// This must come first. It empties the engine's object list and resets time to zero, so
		// objects created before it would be lost.
		Engine.NewScene();
		var player = new GameObject("Player");
		controller = player.AddComponent<ControllerScript>();
		controller.currentWalkSpeed = 10;
		powerups = player.AddComponent<PowerupsMainController>();
		prisoner = Add<Animation>("PlayerRotation/PlayerMesh/Prisoner");
		prisoner.clip = new AnimationClip { length = 1 };
		jets = new GameObject("PlayerRotation/PlayerMesh/Prisoner/body1/jet_cylenders");
		jets.SetActive(false);
		shop = Add<ShopUtilityScript>("MenuGroup/Shop/UtilitiesShop/UtilitiesItemGroup/Item1");
		menu = Add<Renderer>("MenuGroup");
		front = Add<PlayerFrontColliderScript>("PlayerFrontCollider");
		head = Add<headCollision>("Head");
		booster = Add<booster>("Booster");
		booster.gameObject.AddComponent<AudioSource>();
		booster.boostaudio = Clip("boost", 2);
		booster.after_boost = Clip("after_boost", 2);
		booster.hornclip = Clip("horn", 0.5f);
		loadingMusic = Add<AudioSource>("LoadingMusic");
		loadingMusic.clip = Clip("loading", float.PositiveInfinity);
		loadingMusic.Play();
		loadingMusic.gameObject.AddComponent<play_loading_music>();
		smileySound = Add<AudioSource>("Smiley");
		smileySound.clip = Clip("smiley", 1);
		smileySound.gameObject.AddComponent<play_smily>();
		dialog = Add<diaglog>("Dialog");
		dialog.dialog = dialog.gameObject.AddComponent<Renderer>();
		skip = Add<skip>("CutScene");
		skip.player = prisoner;
		skip.tplayer = player;
		skip.tcamera = new GameObject("Camera");
		skip.farmer = Add<Animation>("Farmer");
	}

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

	/// <summary>
	/// Null unless the booster's first AudioSource is playing; otherwise it is that clip's name.
	/// </summary>
	public string sound => booster.GetComponent<AudioSource>() is { isPlaying: true } source ? source.clip.name : null;

	public override string ToString() => $"speed {controller.currentWalkSpeed}, boosting {booster.booster_status()},"
		+ $" boosters {PlayerPrefs.GetInt("booster")}, shop {shop.shownBoosters}, shield {powerups.shield}, jets {jets.activeSelf},"
		+ $" sound {sound ?? "none"}, hits {front.headHits}, dialog {dialog.dialog.enabled}, smiley {smileySound.isPlaying},"
		+ $" music {loadingMusic.isPlaying}, player {skip.tplayer.transform.position}, camera {skip.tcamera.transform.position},"
		+ $" farmer {skip.farmer.IsPlaying("standing")}, menu {menu.enabled}";
}
