using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class ScriptTests : EngineTest
{
	/// <summary>Receives the callback that a fade forwards.</summary>
	public class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Counts how often the fade's completion message reaches this object.
		/// </summary>
		public int calls;
		void onFaded() { calls++; }
	}

	/// <summary>
	/// Parsing runs synchronously here, and it fills PuzzleData's static tables rather than the
	/// instance.
	/// </summary>
	static PuzzleData LoadPuzzles(TextAsset xml)
	{
		var data = new GameObject("PuzzleData").AddComponent<PuzzleData>();
		data.xmlData = xml;
		data.loadPuzzleDataXML();
		return data;
	}

	[Fact]
	public void PuzzleData_FillsIdsInOrderDataPerIdAndCoefficients()
	{
		LoadPuzzles(ExampleScenes.Data("puzzleData.xml"));
		Assert.Equal(new[] { "puzzle1", "puzzle2", "puzzle3" }, PuzzleData.PUZZLES_IDS);
		var first = (Hashtable)PuzzleData.PUZZLE_DATA["puzzle1"];
		Assert.Equal(20, first["target2Stars"]);
		Assert.Equal(12, first["target3Stars"]);
		Assert.Equal(true, first["unlockedDefault"]);
		Assert.Equal(1f, first["difMultiplier"]);
		Assert.Equal("1,1,1,1,0,1,1,1,1", first["tileMap"]);
		Assert.Equal(3, first["rows"]);
		Assert.Equal(false, first["commingSoon"]);
		var second = (Hashtable)PuzzleData.PUZZLE_DATA["puzzle2"];
		// puzzle2 has no tileMap or rows nodes, so those keys are missing entirely rather than
		// holding defaults.
		Assert.False(second.ContainsKey("tileMap") || second.ContainsKey("rows"));
		Assert.Equal(false, second["unlockedDefault"]);
		Assert.Equal(true, ((Hashtable)PuzzleData.PUZZLE_DATA["puzzle3"])["commingSoon"]);
		Assert.Equal(116f, Configuration.POINTS_COEF_1);
		Assert.Equal(5.1f, Configuration.STARS_MULTIPLIER_GOLD);
	}

	[Fact]
	public void PuzzleData_MissingRequiredNodeThrowsAndKeepsThePreviousData()
	{
		LoadPuzzles(ExampleScenes.Data("puzzleData.xml"));
		// Removing one required node makes the parse throw; the ids from the earlier load remain,
		// so a failed parse leaves the old tables in place.
		var broken = new TextAsset(ExampleScenes.Data("puzzleData.xml").text.Replace("<target3Stars>18</target3Stars>", ""));
		Assert.Throws<NullReferenceException>(() => LoadPuzzles(broken));
		Assert.Equal(3, PuzzleData.PUZZLES_IDS.Length);
	}

	[Fact]
	public void Fades_DriveTheOverlayAndTweenersForwardTheCallback()
	{
		GUITexture tex = null;
		BlackFader fader = null;
		GameObject copy = null;
		LoadScene(() =>
		{
			var go = new GameObject("Fader");
			tex = go.AddComponent<GUITexture>();
			fader = go.AddComponent<BlackFader>();
			fader.guiTex = tex;
			copy = new GameObject("Copy");
			copy.AddComponent<BlackFader>().guiTex = copy.AddComponent<GUITexture>();
		});
		// The second BlackFader logs this message and its object is destroyed, leaving the first
		// as the only instance.
		Assert.Equal(1, Count("Only one instance of the BlackFader"));
		Assert.False(copy);
		fader.StartCoroutine(fader.fadeIn());
		Frames(15);
		// Halfway through, alpha lies between 0.1 and 0.5; by 35 frames it is fully 1.
		Assert.InRange(tex.color.a, 0.1f, 0.5f);
		Frames(20);
		Assert.Equal(1f, tex.color.a);
		fader.StartCoroutine(fader.fadeOut());
		Frames(35);
		Assert.Equal(0f, tex.color.a);
		Assert.False(tex.enabled);
		// Passing true fades at once, with no frames stepped.
		fader.StartCoroutine(fader.fadeIn(true));
		Assert.Equal(1f, tex.color.a);
		fader.StartCoroutine(fader.fadeOut(true));
		Assert.False(tex.enabled);

		var receiver = new GameObject("Receiver").AddComponent<Receiver>();
		// The tweener works on iTween's camera fade layer, not on the fader's own texture, and
		// forwards onFaded to the receiver once alpha reaches 1.
		fader.fadeInTweener(0.5f, "onFaded", receiver.gameObject);
		var layer = GameObject.Find("iTween Camera Fade").GetComponent<GUITexture>();
		Frames(15);
		Assert.InRange(layer.color.a, 0.3f, 0.7f);
		Frames(20);
		Assert.Equal(1f, layer.color.a);
		Assert.Equal(1, receiver.calls);
		fader.fadeOutTweener(0.5f);
		Frames(35);
		Assert.Equal(0f, layer.color.a);
		// The fade-out is given no callback, so the count stays at 1.
		Assert.Equal(1, receiver.calls);
	}

	static GameObject ScrollingScene(float x = 0)
	{
		// The camera sits 10 units in front of the plane the menu moves on.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		new GameObject("Input").AddComponent<CursorUtils>();
		var menu = new GameObject("Menu");
		var scrolling = menu.AddComponent<ScrollingScript>();
		// Both bounds are 0, so only the page's size limits how far the menu can scroll.
		scrolling.minBound = scrolling.maxBound = 0;
		var page = new GameObject("Page");
		// The page is 40 units wide, so its edges are 20 units from the menu's centre.
		page.AddComponent<Renderer>().size = new Vector3(40, 2, 0);
		page.transform.parent = menu.transform;
		menu.transform.position = new Vector3(x, 0, 0);
		// One frame wakes CursorUtils and the ScrollingScript before any touch arrives.
		Engine.Frame();
		return menu;
	}

	[Fact]
	public void Scrolling_DragMovesFlickGlidesAndSlowsEdgesStayInside()
	{
		var menu = ScrollingScene(3).transform;
		Touch(400, 200, TouchPhase.Began);
		Touch(420, 200, TouchPhase.Moved, 20);
		// A 20-pixel drag moves the menu 0.2 units, from 3 to 3.2.
		Assert.Equal(3.2f, menu.position.x, 3);
		Touch(420, 200, TouchPhase.Ended);
		Frames(2);
		float before = menu.position.x;
		Engine.Frame();
		float step = menu.position.x - before;
		Frames(30);
		float later = menu.position.x;
		Engine.Frame();
		// Later frames after release still move the menu forward, but by less than 90 percent of
		// the early step, so the glide slows.
		Assert.InRange(menu.position.x - later, 0.0001f, step * 0.9f);
		Touch(400, 200, TouchPhase.Began);
		// Forty 100-pixel drags would overshoot; the menu stops at 20 minus 5 times 800/480, about
		// 11.667.
		for (int i = 0; i < 40; i++) Touch(400, 200, TouchPhase.Moved, 100);
		// The page's left edge (20 left of its centre) stops at the screen's left edge.
		Assert.Equal(20 - 5f * 800 / 480, menu.position.x, 3);
	}

	[Fact]
	public void Scrolling_NothingMovesWhileAPopupIsOpen()
	{
		var menu = ScrollingScene().transform;
		var popups = new GameObject("Popups").AddComponent<PopupManager>();
		// Any child under the PopupManager counts as an open popup and blocks scrolling.
		new GameObject("Popup").transform.parent = popups.transform;
		Touch(400, 200, TouchPhase.Began);
		Touch(420, 200, TouchPhase.Moved, 20);
		Assert.Equal(0f, menu.position.x);
		popups.clearMessages();
		Touch(440, 200, TouchPhase.Moved, 20);
		// After clearMessages removes the popup, the next 20-pixel drag moves the menu 0.2 units
		// from 0.
		Assert.Equal(0.2f, menu.position.x, 3);
	}

	[Fact]
	public void Cursor_TouchesGiveStatesDeltasRayAndWorldPositions()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		new GameObject("Input").AddComponent<CursorUtils>();
		// The point (400, 240) is the screen's centre, so the ray leaves the camera straight
		// forward.
		Touch(400, 240, TouchPhase.Began);
		Assert.Equal(HitState.Down, CursorUtils.hitState());
		var ray = (Ray)CursorUtils.ray();
		Assert.Equal(new Vector3(0, 0, -10), ray.origin);
		Assert.Equal(Vector3.forward, ray.direction);
		Touch(400, 240, TouchPhase.Stationary);
		Assert.Equal(HitState.DownNoChange, CursorUtils.hitState());
		Touch(448, 240, TouchPhase.Moved, 48);
		Assert.Equal(48f, CursorUtils.deltaPosition().x);
		// A touch 48 pixels right of centre lands at x = 1 at depth 10.
		Assert.Equal(new Vector3(1, 0, 0), CursorUtils.cursorPosition3D(10));
		Touch(448, 240, TouchPhase.Ended);
		Assert.Equal(HitState.Up, CursorUtils.hitState());
		// Once the touch has ended, there is no ray.
		Assert.Null(CursorUtils.ray());
		Engine.Frame();
		// An empty frame after release gives UpNoChange and a zero delta.
		Assert.Equal(HitState.UpNoChange, CursorUtils.hitState());
		Assert.Equal(0f, CursorUtils.deltaPosition().x);
	}

	[Fact]
	public void Cursor_TheMouseInTheEditor()
	{
		// In the editor, CursorUtils reads the mouse and the Fire1 button instead of touches.
		Application.isEditor = true;
		new GameObject("Input").AddComponent<CursorUtils>();
		Input.mousePosition = new Vector3(10, 20, 0);
		Input.buttonDown = "Fire1";
		Engine.Frame();
		Assert.Equal(HitState.Down, CursorUtils.hitState());
		Assert.Equal(Input.mousePosition, CursorUtils.cursorPositionPx());
		Engine.Frame();
		Assert.Equal(HitState.DownNoChange, CursorUtils.hitState());
		Input.buttonUp = "Fire1";
		Engine.Frame();
		Assert.Equal(HitState.Up, CursorUtils.hitState());
	}

	[Fact]
	public void Tilt_MovesTheCameraWithinBoundsOnItsPlaneAndScrollsTheBackground()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		var tilt = camera.AddComponent<CameraTilt>();
		tilt.min = new Vector2(-2, -1);
		var background = new GameObject("Background");
		var texture = background.AddComponent<Renderer>().material;
		background.AddComponent<BackgroundEffect>();
		// Tilting left and up moves the camera to x -1 and y 0.5 after 100 frames, and the
		// background offset follows to (-0.5, 0.5).
		Input.acceleration = new Vector3(-0.5f, 0.5f, 0);
		Frames(100);
		Assert.Equal(-1f, camera.transform.position.x, 2);
		Assert.Equal(0.5f, camera.transform.position.y, 2);
		Assert.Equal(-10f, camera.transform.position.z, 2);
		Assert.Equal(-0.5f, texture.mainTextureOffset.x, 2);
		Assert.Equal(0.5f, texture.mainTextureOffset.y, 2);

		camera.transform.position = new Vector3(0, 10, 0);
		camera.transform.LookAt(Vector3.zero, Vector3.forward);
		// Looking straight down from y = 10 puts the camera in the XZ mode, so the same tilt moves
		// x and z while y stays at 10.
		tilt.initialPos = new Vector3(0, 10, 0);
		Assert.Equal(CameraLook.XZ, TiltUtils.cameraLook());
		Frames(100);
		Assert.Equal(-1f, camera.transform.position.x, 2);
		Assert.Equal(10f, camera.transform.position.y, 2);
		Assert.Equal(0.5f, camera.transform.position.z, 2);
	}

	[Fact]
	public void Clock_CountsWhileRunningAndFormatsMinutesAndSeconds()
	{
		var clock = new GameObject("Clock").AddComponent<Clock>();
		// The clock does not count until startClock is called.
		Frames(60);
		Assert.Equal(0, clock.getSeconds());
		clock.startClock();
		Frames(150);
		// Seconds are whole numbers: 150 frames give 2, and 31 more frames after the pause make 3.
		Assert.Equal(2, clock.getSeconds());
		clock.pauseClock();
		Frames(120);
		Assert.Equal("00:02", clock.getTime());
		clock.resumeClock();
		Frames(31);
		Assert.Equal(3, clock.getSeconds());
		clock.stopClock();
		// Stopping the clock resets it to 0.
		Assert.Equal(0, clock.getSeconds());
		Assert.Equal("02:05", Clock.getTime(125));
		Assert.Equal("10:00", Clock.getTime(600));
		// A negative number of seconds formats as 00:00.
		Assert.Equal("00:00", Clock.getTime(-3));
	}

	[Fact]
	public void Settings_AreStoredUnderTheirKeysWithTheirDefaults()
	{
		Assert.True(Configuration.soundIsOn());
		Assert.False(Configuration.adsRemoved());
		Assert.True(Configuration.isPuzzleLocked("p3"));
		Assert.Equal(0, Configuration.pointsForPuzzle("p3"));
		Assert.Equal(Scenes.THE_FIRST, Configuration.lastScene());
		Assert.Equal(1, PlayerPrefs.GetInt("soundIsOn"));
		// Reading a puzzle's points with nothing stored still writes its key.
		Assert.True(PlayerPrefs.HasKey("p3_points"));
		Configuration.pointsForPuzzle("p3", 40);
		Configuration.resultForPuzzle("p3", 2);
		Configuration.isPuzzleLocked("p3", false);
		Configuration.lastPlayedPuzzleIndex(4);
		Configuration.appLaunchCounter(7);
		Configuration.adOccurrence(5);
		Configuration.adsRemoved(true);
		Assert.Equal(40, PlayerPrefs.GetInt("p3_points"));
		Assert.Equal(2, Configuration.resultForPuzzle("p3"));
		Assert.False(Configuration.isPuzzleLocked("p3"));
		Assert.Equal(4, Configuration.lastPlayedPuzzleIndex());
		Assert.Equal(7, Configuration.appLaunchCounter());
		Assert.Equal(5, Configuration.adOccurrence());
		Assert.True(Configuration.adsRemoved());
		PlayerPrefs.SetInt("flag", 2);
		// A stored 2 reads as false even when the default is true; a missing key gives the
		// default.
		Assert.False(PlayerPrefsProxy.GetBool("flag", true));
		Assert.True(PlayerPrefsProxy.GetBool("missing", true));
		new GameObject("Save").AddComponent<SaveCurrentScene>().currentScene = ScenesList.PUZZLES_MENU;
		// SaveCurrentScene stores its scene on a frame, not when it is added.
		Engine.Frame();
		Assert.Equal(Scenes.PUZZLES_MENU, Configuration.lastScene());
	}

	[Fact]
	public void LanguageCode_IsTheIsoCodeOfEachLanguage()
	{
		Assert.Equal("en", Configuration.getCountryId(SystemLanguage.English));
		// Hugarian is how the enum spells it, and it maps to hu.
		Assert.Equal("hu", Configuration.getCountryId(SystemLanguage.Hugarian));
		Assert.Equal("no", Configuration.getCountryId(SystemLanguage.Norwegian));
		Assert.Equal("sr", Configuration.getCountryId(SystemLanguage.SerboCroatian));
		Assert.Equal("none", Configuration.getCountryId(SystemLanguage.Unknown));
		// Every language in the enum maps to some code, with none for Unknown.
		foreach (SystemLanguage language in Enum.GetValues(typeof(SystemLanguage)))
			Assert.NotNull(Configuration.getCountryId(language));
	}

	[Fact]
	public void StoreId_IsFoundForTheTablePassedOrNull()
	{
		Assert.Equal("swa_removeads", ProductsIDs.getStoreId("removeAds", ProductsIDs.GOOGLE_IDS));
		Assert.Equal("sw_removeAds", ProductsIDs.getStoreId("removeAds", ProductsIDs.IOS_IDS));
		// An id absent from the table passed gives null, as does a product with no entry.
		Assert.Null(ProductsIDs.getStoreId("removeAds", ProductsIDs.AMAZON_IDS));
		Assert.Null(ProductsIDs.getStoreId("coins", ProductsIDs.GOOGLE_IDS));
	}
}
