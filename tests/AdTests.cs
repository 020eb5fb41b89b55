using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityAndroid;
using UnityEngine;
using Xunit;

public class AdTests : EngineTest
{
	/// <summary>A configuration server on 127.0.0.1 that answers every request with one status and body.</summary>
	sealed class ConfigServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		public readonly string url;
		public string query;

		public ConfigServer(int status, string body)
		{
			// Binding a TcpListener to port 0 lets the operating system choose a free port; it is
			// stopped at once so that HttpListener can take that port.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// The URL already carries a query, so a test can see what the loader appends to it,
			// such as the culture.
			url = "http://127.0.0.1:" + port + "/ad-configuration?version=7";
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(async () =>
			{
				// Requests are served one at a time until Dispose closes the listener; the pending
				// GetContextAsync then fails and this background loop ends with it.
				while (true)
				{
					var context = await listener.GetContextAsync();
					// Only the latest request's query is kept; tests set it to null beforehand to
					// prove that no request was made.
					query = context.Request.Url.Query;
					context.Response.StatusCode = status;
					var bytes = Encoding.UTF8.GetBytes(body);
					await context.Response.OutputStream.WriteAsync(bytes);
					context.Response.Close();
				}
			});
		}

		public void Dispose() { listener.Close(); }
	}

	/// <summary>
	/// All four components share one GameObject, and the loader is given the bundled adData.xml,
	/// which lists chartboost then mopub with 3 clicks, as its fallback.
	/// </summary>
	static AdMediationLoader Managers()
	{
		var go = new GameObject("Managers");
		var loader = go.AddComponent<AdMediationLoader>();
		loader.xmlData = ExampleScenes.Data("adData.xml");
		go.AddComponent<AdsManager>();
		go.AddComponent<ChartBoostOperations>();
		go.AddComponent<MoPubOperations>();
		return loader;
	}

	static void Load(AdMediationLoader loader)
	{
		var routine = loader.StartCoroutine(loader.loadPuzzleDataXML());
		RunUntil(() => (bool)typeof(Coroutine).GetField("done", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(routine));
	}

	/// <summary>
	/// Names come out in list order, which the tests treat as ranking order.
	/// </summary>
	static string[] Providers() { return AdsManager.AD_PROVIDERS_LIST.Select(p => p.getProviderName()).ToArray(); }

	[Fact]
	public void AdConfiguration_IsFetchedForTheDeviceLanguageAndStartsItsNetworks()
	{
		// The server offers a single provider, MoPub at 100 percent, with 5 clicks between ads.
		using var server = new ConfigServer(200, "<config><adProviders><adProvider><name>MoPub</name><percent>100</percent></adProvider></adProviders>"
			+ "<options><enableAds>true</enableAds><numberOfClicks>5</numberOfClicks></options></config>");
		Configuration.MEDIATION_URL_GOOGLE = server.url;
		Application.systemLanguage = SystemLanguage.German;
		Load(Managers());
		// With German as the system language, the loader appends culture=de to the existing
		// version=7 query.
		Assert.Equal("?version=7&culture=de", server.query);
		Assert.Equal(new[] { "mopub" }, Providers());
		Assert.Equal(5, AdsManager.NUMBER_OF_CLICKS);
		// ChartBoost is not in this configuration, so it is never initialised; MoPub starts at
		// once and becomes cached one frame later, when the stub answers its request.
		Assert.Equal(AD_STATE.NOT_INITIALIZED, ChartBoostOperations.instance.adState);
		Assert.Equal(AD_STATE.SUCCESS_INITIALIZE, MoPubOperations.instance.adState);
		Engine.Frame();
		Assert.Equal(AD_STATE.SUCCESS_CACHED, MoPubOperations.instance.adState);
	}

	[Fact]
	public void AdConfiguration_FallsBackToTheBundledFileOnErrorStatusOrWhenLocal()
	{
		using var server = new ConfigServer(500, "<config/>");
		Configuration.MEDIATION_URL_GOOGLE = server.url;
		var loader = Managers();
		Load(loader);
		Assert.Equal(new[] { "chartboost", "mopub" }, Providers());
		Assert.Equal(3, AdsManager.NUMBER_OF_CLICKS);
		Assert.Equal(AD_STATE.SUCCESS_INITIALIZE, ChartBoostOperations.instance.adState);
		server.query = null;
		// The list is cleared first so the next assertion proves that the second load rebuilt it
		// from the bundle without touching the server.
		AdsManager.AD_PROVIDERS_LIST = null;
		AdMediationLoader.USING_LOCAL_XML = true;
		Load(loader);
		Assert.Null(server.query);
		Assert.Equal(new[] { "chartboost", "mopub" }, Providers());
	}

	[Fact]
	public void Interstitial_EveryNthClickFirstProviderThenRankedNetworks()
	{
		AdMediationLoader.USING_LOCAL_XML = true;
		Load(Managers());
		// One frame lets both stub networks answer their cache requests.
		Engine.Frame();
		AdsManager.DID_SHOW_FIRST_AD = false;
		int mopubShown = MoPubAndroid.shown;
		AdsManager.instance.showAd();
		// With 3 clicks configured, the first two calls only count; the third consumes the
		// Chartboost interstitial, and the next frame caches a new one.
		AdsManager.instance.showAd();
		Assert.True(ChartboostAndroid.hasCachedInterstitial("Default"));
		AdsManager.instance.showAd();
		Assert.False(ChartboostAndroid.hasCachedInterstitial("Default"));
		Assert.True(AdsManager.DID_SHOW_FIRST_AD);
		Engine.Frame();
		Assert.True(ChartboostAndroid.hasCachedInterstitial("Default"));
		// Chartboost has shown once, so mopub now ranks first.
		AdsManager.instance.showAd(true, false);
		Assert.Equal(mopubShown + 1, MoPubAndroid.shown);
		Configuration.adsRemoved(true);
		// With ads removed, a call whose second argument is false shows nothing, while one with
		// true still shows; ADS_ENABLED set to false stops both.
		AdsManager.instance.showAd(true, false);
		Assert.Equal(mopubShown + 1, MoPubAndroid.shown);
		AdsManager.instance.showAd(true, true);
		Assert.Equal(mopubShown + 2, MoPubAndroid.shown);
		AdsManager.ADS_ENABLED = false;
		AdsManager.instance.showAd(true, true);
		Assert.Equal(mopubShown + 2, MoPubAndroid.shown);
		// With no click count every click tries an ad.
		AdsManager.ADS_ENABLED = true;
		AdsManager.NUMBER_OF_CLICKS = 0;
		AdsManager.instance.showAd(false, true);
		Assert.False(ChartboostAndroid.hasCachedInterstitial("Default"));
	}

	[Fact]
	public void Interstitial_FirstProviderIsAwaitedWhileCachingAndSkippedWhenItFails()
	{
		AdMediationLoader.USING_LOCAL_XML = true;
		ChartboostAndroid.noFill = true;
		Load(Managers());
		AdsManager.DID_SHOW_FIRST_AD = false;
		int mopubShown = MoPubAndroid.shown;
		// The first provider is still caching at this point, so nothing is shown and the first-ad
		// flag stays false.
		AdsManager.instance.showAd(true, false);
		Assert.False(AdsManager.DID_SHOW_FIRST_AD);
		Engine.Frame();
		Assert.Equal(AD_STATE.ERROR_CACHED, ChartBoostOperations.instance.adState);
		// Once Chartboost has failed to cache, it is skipped and the next network, MoPub, shows
		// instead.
		AdsManager.instance.showAd(true, false);
		Assert.True(AdsManager.DID_SHOW_FIRST_AD);
		Assert.Equal(mopubShown + 1, MoPubAndroid.shown);
	}

	[Fact]
	public void Interstitial_EnglishOnlyNetworkRefusesOtherLanguages()
	{
		Managers();
		// MoPub is marked cached by hand, so only the language decides whether this provider
		// shows.
		MoPubOperations.instance.adState = AD_STATE.SUCCESS_CACHED;
		var provider = new AdProviderObject("mopub", 50, true, false);
		Application.systemLanguage = SystemLanguage.Spanish;
		Assert.False(provider.showAd());
		Application.systemLanguage = SystemLanguage.English;
		Assert.True(provider.showAd());
		// A successful show leaves the process value at 1.
		Assert.Equal(1, provider.getProcessValue());
	}

	[Fact]
	public void Offerwall_EveryFourthShowWhenReadyAndWidgetsReachTheSdk()
	{
		var ops = new GameObject("MobileCore").AddComponent<MobileCoreOperations>();
		// The private mCore field is read by reflection so the stub SDK's counters and widget
		// state can be inspected.
		var sdk = (MobilecoreAndroid)typeof(MobileCoreOperations).GetField("mCore", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ops);
		// Calls made before the wall is ready show nothing.
		for (int i = 0; i < 4; i++) ops.ShowAd();
		Assert.Equal(0, sdk.offerwallShown);
		Engine.Frame();
		Assert.Equal(1, Count("===OFFERWALL READY==="));
		for (int i = 0; i < 3; i++) ops.ShowAd();
		Assert.False(ops.adDisplayed);
		// This is the eighth call in all and the first to show the wall; calls five to seven leave
		// adDisplayed false.
		ops.ShowAd();
		Assert.Equal(1, sdk.offerwallShown);
		Assert.True(ops.adDisplayed);
		ops.OnConfirmation("OFFERWALL_QUIT");
		Assert.False(ops.adDisplayed);
		ops.CustomizeWidgetText("slider", "title", "More games");
		Assert.Equal("More games", ops.GetWidgetText("slider", "title"));
		ops.SetWidgetIcon("slider", "icon");
		ops.ShowWidget("slider");
		ops.SetEmphasizedWidget("slider");
		Assert.Equal("icon", sdk.widgetIcons["slider"]);
		Assert.Contains("slider", sdk.visibleWidgets);
		Assert.Equal("slider", sdk.emphasizedWidget);
		ops.HideWidget("slider");
		Assert.Empty(sdk.visibleWidgets);
		ops.OpenSliderMenu(true);
		ops.ToggleSliderMenu(true);
		Assert.False(sdk.sliderOpen);
		ops.ToggleSliderMenu(true);
		Assert.True(sdk.sliderOpen);
		ops.CloseSliderMenu(true);
		Assert.False(sdk.sliderOpen);
		// Pausing refreshes nothing; only the resume triggers a refresh.
		Engine.Broadcast("OnApplicationPause", true);
		Assert.Equal(0, sdk.offersRefreshed);
		Engine.Broadcast("OnApplicationPause", false);
		Assert.Equal(1, sdk.offersRefreshed);
	}

	[Fact]
	public void Analytics_SessionStartsOnAwakeAndResumeAndEndsOnQuit()
	{
		int sessions = FlurryAndroid.sessionsStarted;
		new GameObject("Flurry").AddComponent<FlurryOperations>();
		Assert.True(FlurryAndroid.sessionOpen);
		Engine.Broadcast("OnApplicationPause", true);
		// Awake opened one session and the pause added none; the resume adds the second.
		Assert.Equal(sessions + 1, FlurryAndroid.sessionsStarted);
		Engine.Broadcast("OnApplicationPause", false);
		Assert.Equal(sessions + 2, FlurryAndroid.sessionsStarted);
		Engine.Broadcast("OnApplicationQuit");
		Assert.False(FlurryAndroid.sessionOpen);
	}

	[Fact]
	public void Tapjoy_ConnectReachesItsHandlersUntilDestroyed()
	{
		var first = new GameObject("Tapjoy");
		first.AddComponent<TapJoyOperations>();
		Engine.Frame();
		Assert.Equal(1, Count("TapjoyConnectSuccess"));
		// After the first object is destroyed, its handlers must not log the failure as well, so
		// exactly one failure line is expected.
		UnityEngine.Object.Destroy(first);
		var id = Configuration.TAPJOY_ANDROID_ID;
		// The id is a shared static value, so the finally block restores it even if the assertions
		// inside fail.
		Configuration.TAPJOY_ANDROID_ID = "";
		try
		{
			new GameObject("Tapjoy").AddComponent<TapJoyOperations>();
			Engine.Frame();
		}
		finally { Configuration.TAPJOY_ANDROID_ID = id; }
		Assert.Equal(1, Count("TapjoyConnectFail"));
	}
}
