using System.Collections;
using UnityEngine;

/// <summary>
/// Fades run as coroutines of the caller: StartCoroutine(Fade.use.Alpha(...)).
/// </summary>
public class Fade
{
	public static Fade use = new Fade();

	/// <summary>
	/// Sets the texture's alpha each frame from start to end over time seconds, ending exactly at end.
	/// </summary>
	public IEnumerator Alpha(GUITexture guiTex, float start, float end, float time, EaseType easeType)
	{
		for(float t = 0; t < 1; t += Time.deltaTime / time) {
			setAlpha(guiTex, Mathf.Lerp(start, end, ease(t, easeType)));
			yield return null;
		}
		setAlpha(guiTex, end);
	}

	private static void setAlpha(GUITexture guiTex, float alpha)
	{
		Color tempColor = guiTex.color;
		tempColor.a = alpha;
		guiTex.color = tempColor;
	}

	private static float ease(float t, EaseType easeType)
	{
		switch(easeType) {
		case EaseType.In:
			return t * t;
		case EaseType.Out:
			return 1 - (1 - t) * (1 - t);
		case EaseType.InOut:
			return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
		default:
			return t;
		}
	}
}
