using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from cleared PlayerPrefs and an empty scene, with what the scripts print kept in log.</summary>
public abstract class EngineTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected EngineTest()
	{
		Engine.Reset();
		Console.SetOut(log);
		Application.isEditor = false;
		Application.systemLanguage = SystemLanguage.English;
		AdMediationLoader.USING_LOCAL_XML = false;
		ChartboostAndroid.noFill = MoPubAndroid.noFill = false;
		Configuration.MEDIATION_URL_GOOGLE = "http://127.0.0.1:1/ad-configuration?version=7";
	}

	public void Dispose()
	{
		Engine.Reset();
		Console.SetOut(console);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	protected static void RunUntil(Func<bool> done)
	{
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 3000, "timed out");
			Engine.Frame();
			Thread.Sleep(1);
		}
	}

	protected static void Touch(float x, float y, TouchPhase phase, float dx = 0)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase, deltaPosition = new Vector2(dx, 0), deltaTime = 1f / 60 } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	/// <summary>Builds a scene as a load does: fields are set before anything wakes.</summary>
	protected static void LoadScene(Action build)
	{
		Engine.AddScene("Test", build);
		Application.LoadLevel("Test");
	}

	protected static void Tap(float x, float y)
	{
		Touch(x, y, TouchPhase.Began);
		Touch(x, y, TouchPhase.Ended);
	}

	/// <summary>Boots from the example's first scene to the main menu, its ad server out of reach.</summary>
	protected static void BootToMainMenu()
	{
		ExampleScenes.Register();
		Application.LoadLevel(ExampleScenes.FIRST_SCENE);
		RunUntil(() => Application.loadedLevelName == Scenes.MAIN_MENU);
		Engine.Frame();
	}

	protected int Count(string text) { return log.ToString().Split('\n').Count(l => l.Contains(text)); }
}
