using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the first scene and runs 60 frames a second. Each line "X Y" on
/// standard input is a tap at that screen pixel; other lines are skipped. Stops when a scene it
/// cannot build is loaded, or a few seconds after its input ends.
/// </summary>
public static class Program
{
	const float SECONDS_AFTER_INPUT = 5;

	public static void Main()
	{
		var taps = new ConcurrentQueue<string>();
		var inputEnded = false;
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) taps.Enqueue(line);
			inputEnded = true;
		}) { IsBackground = true }.Start();

		ExampleScenes.Register();
		Application.LoadLevel(ExampleScenes.FIRST_SCENE);
		var stopAt = float.MaxValue;
		Touch? release = null;
		while (Engine.HasScene(Application.loadedLevelName) && Time.time < stopAt)
		{
			Input.touches = new Touch[0];
			if (release != null)
			{
				Input.touches = new[] { release.Value };
				release = null;
			}
			else if (taps.TryDequeue(out var line))
			{
				var xy = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
					&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
				{
					var at = new Vector2(x, y);
					Input.touches = new[] { new Touch { position = at, phase = TouchPhase.Began } };
					release = new Touch { position = at, phase = TouchPhase.Ended };
				}
				else Console.WriteLine("A tap is typed as X Y, skipped: " + line);
			}
			if (inputEnded && taps.IsEmpty && stopAt == float.MaxValue) stopAt = Time.time + SECONDS_AFTER_INPUT;
			Engine.Frame();
			Thread.Sleep(1000 / 60);
		}
		Engine.Broadcast("OnApplicationQuit");
	}
}
