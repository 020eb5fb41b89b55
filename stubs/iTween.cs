// Replacement for the iTween animation plug-in: the few tweens the scripts use (MoveFrom, ShakePosition,
// CameraFadeAdd, CameraFadeTo), written from their callers and run on the engine stand-in's frames.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static GUITexture cameraFade;
	static readonly System.Random random = new System.Random();

	Hashtable args;
	Action<float> apply;
	float elapsed;

	/// <summary>Puts the object at the given coordinates at once, then moves it back to where it stood.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		var t = target.transform;
		var to = t.position;
		var from = new Vector3(Number(args, "x", to.x), Number(args, "y", to.y), Number(args, "z", to.z));
		t.position = from;
		Launch(target, args, k => t.position = from + (to - from) * k);
	}

	/// <summary>A random offset within the amounts each frame, back at the start position at the end.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		var t = target.transform;
		var start = t.position;
		var amount = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
		Launch(target, args, k => t.position = k < 1 ? start + new Vector3(Spread(amount.x), Spread(amount.y), Spread(amount.z)) : start);
	}

	/// <summary>Creates the camera fade layer once: a black GUITexture at alpha 0.</summary>
	public static void CameraFadeAdd()
	{
		if (cameraFade) return;
		cameraFade = new GameObject("iTween Camera Fade").AddComponent<GUITexture>();
		cameraFade.color = new Color(0, 0, 0, 0);
	}

	/// <summary>Tweens the fade layer's alpha to amount; does nothing without a layer.</summary>
	public static void CameraFadeTo(Hashtable args)
	{
		if (!cameraFade) return;
		var layer = cameraFade;
		float from = layer.color.a, to = Number(args, "amount", 0);
		Launch(layer.gameObject, args, k =>
		{
			var c = layer.color;
			c.a = from + (to - from) * k;
			layer.color = c;
		});
	}

	static void Launch(GameObject target, Hashtable args, Action<float> apply)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.apply = apply;
	}

	public void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number(args, "delay", 0), time = Number(args, "time", 1);
		if (elapsed < delay) return;
		var k = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		apply(Ease(Get(args, "easetype") as string, k));
		if (k < 1) return;
		Destroy(this);
		var method = Get(args, "oncomplete") as string;
		if (method != null)
			((Get(args, "oncompletetarget") as GameObject) ?? gameObject).SendMessage(method, Get(args, "oncompleteparams"));
	}

	static float Ease(string type, float k)
	{
		switch (type)
		{
			case "easeOutQuad":
				return 1 - (1 - k) * (1 - k);
			case "easeOutBounce":
				if (k < 1 / 2.75f) return 7.5625f * k * k;
				if (k < 2 / 2.75f) { k -= 1.5f / 2.75f; return 7.5625f * k * k + 0.75f; }
				if (k < 2.5f / 2.75f) { k -= 2.25f / 2.75f; return 7.5625f * k * k + 0.9375f; }
				k -= 2.625f / 2.75f;
				return 7.5625f * k * k + 0.984375f;
			default:
				return k;
		}
	}

	static float Spread(float amount) { return (float)(random.NextDouble() * 2 - 1) * amount; }

	/// <summary>Keys are matched whatever their case: callers write both onComplete and oncomplete.</summary>
	static object Get(Hashtable args, string key)
	{
		foreach (DictionaryEntry e in args)
			if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
		return null;
	}

	static float Number(Hashtable args, string key, float defaultValue)
	{
		var v = Get(args, key);
		return v == null ? defaultValue : Convert.ToSingle(v, CultureInfo.InvariantCulture);
	}
}
