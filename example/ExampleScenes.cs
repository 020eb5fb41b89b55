/*
 * Registers three scene builders with Engine and builds each scene's objects in code. Engine wakes
 * behaviours only after a builder returns, so every field set here is in place before any Awake
 * runs. Button and Place give objects their world position; Button also gives each one a tap box
 * and a sound source.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The scenes the scripts name, built as the engine would load them from the project.
/// </summary>
public static class ExampleScenes
{
	public const string FIRST_SCENE = "ZeroScene";

	public static void Register()
	{
		Engine.AddScene(FIRST_SCENE, () => new GameObject("Zero").AddComponent<ZeroScript>());
		Engine.AddScene(Scenes.THE_FIRST, BuildTheFirst);
		Engine.AddScene(Scenes.MAIN_MENU, BuildMainMenu);
	}

	public static TextAsset Data(string fileName)
	{
		// Reads the file from a data folder beside the program's base directory, so a missing file
		// throws while the scene is being built.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", fileName)));
	}

	/// <summary>The start script, and the object that BlackFader keeps across scenes with the managers.</summary>
	static void BuildTheFirst()
	{
		var managers = new GameObject("Managers");
		managers.AddComponent<BlackFader>().guiTex = managers.AddComponent<GUITexture>();
		var puzzleData = managers.AddComponent<PuzzleData>();
		puzzleData.xmlData = Data("puzzleData.xml");
		var adLoader = managers.AddComponent<AdMediationLoader>();
		adLoader.xmlData = Data("adData.xml");
		managers.AddComponent<AdsManager>();
		managers.AddComponent<ChartBoostOperations>();
		managers.AddComponent<MoPubOperations>();
		managers.AddComponent<FlurryOperations>();
		managers.AddComponent<TapJoyOperations>();
		managers.AddComponent<MobileCoreOperations>();
		managers.AddComponent<CursorUtils>();
		managers.AddComponent<InteractionUtils>();
		// TheFirstScript gets the two loaders made above, so its Start can load both XML files
		// before it opens the main menu.
		var start = new GameObject("TheFirst").AddComponent<TheFirstScript>();
		start.puzzleData = puzzleData;
		start.adMediationLoader = adLoader;
	}

	/// <summary>At 800x480: Play at pixel (400, 192), Share at (160, 96), the sound icon at (736, 432).</summary>
	static void BuildMainMenu()
	{
		var mainCamera = Place(new GameObject("Main Camera") { tag = "MainCamera" }, 0, 0, -10);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraTilt>();
		var hudCam = Place(new GameObject("HudCam"), 100, 0, -10);
		hudCam.AddComponent<Camera>();
		new GameObject("Localizer").AddComponent<Localizer>().xmlData = Data("strings.xml");
		Place(new GameObject("Title"), 0, 2.5f, 0).AddComponent<TitleScript>();
		// With orthographicSize 5 at 800x480, half the view is 8.33 units wide. Pixel (400, 192)
		// maps to x = (400/800*2-1)*8.33 = 0 and y = (192/480*2-1)*5 = -1, which is the Play
		// button's place.
		Button("Play", 0, -1).AddComponent<PlayButtonScript>();
		Button("Share", -5, -3).AddComponent<ShareButtonScript>();
		var sound = new GameObject("Sound");
		sound.AddComponent<AudioSource>();
		var soundOnOff = sound.AddComponent<SoundOnOff>();
		// Both sound icons share one spot, 7 units right of HudCam. Pixel 736 gives
		// (736/800*2-1)*8.33 = 7, and 100 + 7 = 107. InteractionUtils skips inactive objects, so
		// only the icon that is shown takes a tap.
		soundOnOff.soundOn = Button("SoundOn", 107, 4);
		soundOnOff.soundOff = Button("SoundOff", 107, 4);
		new GameObject("SaveCurrentScene").AddComponent<SaveCurrentScene>().currentScene = ScenesList.MAIN_MENU;
		var background = Place(new GameObject("Background"), 0, 0, 5);
		background.AddComponent<Renderer>().size = new Vector3(20, 12, 0);
		background.AddComponent<BackgroundEffect>();
	}

	static GameObject Button(string name, float x, float y)
	{
		var button = Place(new GameObject(name), x, y, 0);
		button.AddComponent<Collider>().size = new Vector3(3, 1.2f, 1);
		button.AddComponent<AudioSource>();
		return button;
	}

	static GameObject Place(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}
}
