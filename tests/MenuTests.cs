using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>
	/// These are pixel positions of the play, share and sound buttons on the 800 by 480 screen.
	/// </summary>
	const float PLAY_X = 400, PLAY_Y = 192, SHARE_X = 160, SHARE_Y = 96, SOUND_X = 736, SOUND_Y = 432;

	[Fact]
	public void Boot_LoadsDataStartsServicesCountsLaunchAndOpensMainMenu()
	{
		int sessions = FlurryAndroid.sessionsStarted;
		BootToMainMenu();
		Assert.Equal(1, Configuration.appLaunchCounter());
		Assert.Equal(3, PuzzleData.PUZZLES_IDS.Length);
		Assert.Equal(2, AdsManager.AD_PROVIDERS_LIST.Count);
		// The boot's ad server URL points at port 1, which cannot be reached, so exactly one error
		// line is expected.
		Assert.Equal(1, Count("ERROR: "));
		Assert.NotEqual(AD_STATE.NOT_INITIALIZED, ChartBoostOperations.instance.adState);
		Assert.NotEqual(AD_STATE.NOT_INITIALIZED, MoPubOperations.instance.adState);
		Assert.Equal(sessions + 1, FlurryAndroid.sessionsStarted);
		Assert.Equal(1, Count("===OFFERWALL READY==="));
		Assert.Equal(1, Count("TapjoyConnectSuccess"));
		Assert.True(BlackFader.instance);
		Assert.Equal(Scenes.MAIN_MENU, Configuration.lastScene());
	}

	[Fact]
	public void Play_AfterSlideInShakesSoundsFadesAndLoadsPreloaderOnce()
	{
		BootToMainMenu();
		var title = GameObject.Find("Title").transform;
		Assert.True(title.position.y > 2.5f);
		// A tap made while the title is still sliding in does nothing, so no sound plays.
		Tap(PLAY_X, PLAY_Y);
		Assert.False(GameObject.Find("Play").GetComponent<AudioSource>().isPlaying);
		Frames(120);
		Assert.Equal(2.5f, title.position.y, 3);
		Tap(PLAY_X, PLAY_Y);
		// Two taps are made, yet the preloader scene is loaded only once.
		Tap(PLAY_X, PLAY_Y);
		Assert.True(GameObject.Find("Play").GetComponent<AudioSource>().isPlaying);
		Assert.True(BlackFader.instance.guiTex.enabled);
		RunUntil(() => Application.loadedLevelName == Scenes.PUZZLE_MENU_PRELOADER);
		Assert.Equal(1f, BlackFader.instance.guiTex.color.a);
		Frames(60);
		Assert.Equal(1, Count("Loading scene " + Scenes.PUZZLE_MENU_PRELOADER));
	}

	[Fact]
	public void Share_AfterShakeSharesLocalizedMessageWithStoreLink()
	{
		BootToMainMenu();
		Application.systemLanguage = SystemLanguage.French;
		NativeShareAndroid.lastText = null;
		// These 70 frames let the share button's entrance finish before the tap.
		Frames(70);
		Tap(SHARE_X, SHARE_Y);
		Assert.True(GameObject.Find("Share").GetComponent<AudioSource>().isPlaying);
		// The share waits for the button's shake to run, so nothing has been sent right after the
		// tap.
		Assert.Null(NativeShareAndroid.lastText);
		Frames(30);
		Assert.Equal("I'm playing a fun puzzle game. Get it here: " + Configuration.GOOGLE_LINK, NativeShareAndroid.lastText);
	}

	[Fact]
	public void Sound_StoredChoiceSetsVolumeAndATapFlipsIt()
	{
		// A stored sound-off choice made before boot must give volume 0 and show the SoundOff
		// button.
		Configuration.soundIsOn(false);
		BootToMainMenu();
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(GameObject.Find("SoundOff"));
		Assert.False(GameObject.Find("SoundOn"));
		Tap(SOUND_X, SOUND_Y);
		Assert.True(Configuration.soundIsOn());
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(GameObject.Find("SoundOn"));
		Assert.True(GameObject.Find("Sound").GetComponent<AudioSource>().isPlaying);
		Tap(SOUND_X, SOUND_Y);
		Assert.False(Configuration.soundIsOn());
		// Each change logs its volume: 0 at boot, then 1 and 0 after the two taps.
		Assert.Equal(new[] { "Volume: 0", "Volume: 1", "Volume: 0" }, log.ToString().Split('\n').Where(l => l.StartsWith("Volume: ")));
	}
}
