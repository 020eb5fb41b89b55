/*
 * Draws a full-screen black fade in one of two ways. The coroutines animate a GUITexture's alpha
 * through Fade.use.Alpha over 0.5 seconds. The tweener methods drive an iTween camera fade
 * instead. Only one instance is kept, and it survives scene loads so it can cover transitions. The
 * tweener overloads that take a function name and a target store them in iTween's oncomplete
 * parameters. onFadedOut or onFadedIn then forwards to that target with SendMessage once the fade
 * ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class BlackFader : MonoBehaviour
{
	[NonSerialized]
	public static BlackFader instance;
	
	/// <summary>
	/// Must be assigned. It is disabled at start so it does not cover the screen until a fade
	/// begins.
	/// </summary>
	public GUITexture guiTex;

	public virtual void Awake ()
	{
		// Survives scene loads so one fader can cover transitions; a later copy is destroyed.
		DontDestroyOnLoad(gameObject);
		
		// DontDestroyOnLoad has already run for a duplicate, but the duplicate is destroyed here,
		// so the first instance stays the one in use.
		if (instance) { //just block something like reimplementing the fader due to awake execution
			print ("Only one instance of the BlackFader script in a scene is allowed");
			Destroy(gameObject);
		} else {
			instance = this;
			guiTex.enabled = false;
		}
	}

	/// <summary>
	/// Alpha is forced to 0 first, so the fade starts from transparent whatever state a previous
	/// fade left. The coroutine yields until the fade finishes.
	/// </summary>
	public virtual IEnumerator fadeIn()
	{
		guiTex.enabled = true;

		float alpha;
		Color tempColor;
		alpha = 0;
		tempColor = guiTex.color;
		tempColor.a = alpha;
		guiTex.color = tempColor;
		yield return (object)StartCoroutine(Fade.use.Alpha(guiTex, 0, 1, 0.5f, EaseType.In));
	}
	
	public virtual IEnumerator fadeIn(bool instant)
	{
		guiTex.enabled = true;
		// With instant set, the screen turns opaque without yielding, and the texture stays
		// enabled and covering the view.
		if(instant) {
			float alpha;
			Color tempColor;
			alpha = 1.0f;
			tempColor = guiTex.color;
			tempColor.a = alpha;
			guiTex.color = tempColor;
		} else {
			float alpha;
			Color tempColor;
			alpha = 0;
			tempColor = guiTex.color;
			tempColor.a = alpha;
			guiTex.color = tempColor;
			yield return (object)StartCoroutine(Fade.use.Alpha(guiTex, 0, 1, 0.5f, EaseType.In));
		}
	}

	public virtual IEnumerator fadeOut()
	{
		guiTex.enabled = true;
		float alpha;
		Color tempColor;
		alpha = 1.0f;
		tempColor = guiTex.color;
		tempColor.a = alpha;
		guiTex.color = tempColor;
		yield return (object)StartCoroutine(Fade.use.Alpha(guiTex, 1, 0, 0.5f, EaseType.Out));
		// Disabled after the fade so a fully transparent texture is not left drawn.
		guiTex.enabled = false;
	}
	
	public virtual IEnumerator fadeOut(bool instant)
	{
		// With instant set, the overlay is simply hidden without animating.
		if(!instant) {
			guiTex.enabled = true;
			float alpha;
			Color tempColor;
			alpha = 1.0f;
			tempColor = guiTex.color;
			tempColor.a = alpha;
			guiTex.color = tempColor;
			yield return (object)StartCoroutine(Fade.use.Alpha(guiTex, 1, 0, 0.5f, EaseType.Out));
		}
		guiTex.enabled = false;
	}
	
	public virtual void fadeOutTweener(float speed)
	{
		// amount 0 fades the camera overlay to transparent. oncompletetarget points at this object
		// so iTween can call onFadedOut on it.
		var args = (Hashtable) new Hash();
		args.Add("amount", 0);
		args.Add("time", speed);
		args.Add("easetype", "linear");
		args.Add("oncomplete", "onFadedOut");
		args.Add("oncompleteparams", new Hash());
		args.Add("oncompletetarget", ((Component)this.transform).gameObject);
		iTween.CameraFadeTo(args);
	}

	/// <summary>
	/// This overload sets no easetype, so iTween's default easing applies instead of linear.
	/// </summary>
	public virtual void fadeOutTweener(float speed, string onCompleteFunction, GameObject onCompleteTarget)
	{
		var args = (Hashtable) new Hash();
		args.Add("amount", 0);
		args.Add("time", speed);
		args.Add("oncomplete", "onFadedOut");
		args.Add("oncompleteparams", new Hash());
		(args["oncompleteparams"] as Hashtable).Add("onCompleteFunction", onCompleteFunction);
		(args["oncompleteparams"] as Hashtable).Add("onCompleteTarget", onCompleteTarget);
		args.Add("oncompletetarget", ((Component)this.transform).gameObject);
		iTween.CameraFadeTo(args);
	}

	private void onFadedOut(Hashtable @params)
	{
		// The overloads without a callback pass an empty Hash, so both keys are missing and
		// nothing is sent. DontRequireReceiver keeps a target that lacks the method from raising
		// an error.
		if(@params.ContainsKey ("onCompleteFunction") && @params.ContainsKey("onCompleteTarget")) {
			(@params["onCompleteTarget"] as GameObject).SendMessage(@params["onCompleteFunction"] as string, null, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void fadeInTweener(float speed)
	{
		// CameraFadeAdd creates the camera fade overlay before it is faded to amount 1, which is
		// fully opaque.
		iTween.CameraFadeAdd();
		var args = (Hashtable) new Hash();
		args.Add("amount", 1);
		args.Add("time", speed);
		args.Add("easetype", "linear");
		args.Add("oncomplete", "onFadedIn");
		args.Add("oncompleteparams", new Hash());
		args.Add("oncompletetarget", ((Component)this.transform).gameObject);
		iTween.CameraFadeTo(args);
	}

	public virtual void fadeInTweener(float speed, string onCompleteFunction, GameObject onCompleteTarget)
	{
		iTween.CameraFadeAdd();
		var args = (Hashtable) new Hash();
		args.Add("amount", 1);
		args.Add("time", speed);
		args.Add("oncomplete", "onFadedIn");
		args.Add("oncompleteparams", new Hash());
		(args["oncompleteparams"] as Hashtable).Add("onCompleteFunction", onCompleteFunction);
		(args["oncompleteparams"] as Hashtable).Add("onCompleteTarget", onCompleteTarget);
		args.Add("oncompletetarget", ((Component)this.transform).gameObject);
		iTween.CameraFadeTo(args);
	}

	private void onFadedIn(Hashtable @params)
	{
		// Works like onFadedOut: a callback is only sent when both the function name and the
		// target were supplied.
		if(@params.ContainsKey ("onCompleteFunction") && @params.ContainsKey("onCompleteTarget")) {
			(@params["onCompleteTarget"] as GameObject).SendMessage(@params["onCompleteFunction"] as string, null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
