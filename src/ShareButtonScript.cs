/*
 * Slides the share button in from x = -7 and registers it with InteractionUtils under
 * onButtonPressed once the slide ends. A press shakes the button and plays its sound. The share
 * starts only after the shake completes. It sends a localized message, filled with
 * Configuration.GOOGLE_LINK, to NativeShareAndroid.ShareText.
 */
using Boo.Lang;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ShareButtonScript : MonoBehaviour {

	public virtual void Awake() {
		GameObject go = gameObject;
		Hashtable args = new Hash();
		args.Add("x", -7);
		args.Add("time", 1);
		args.Add("easetype", "easeOutQuad");
		args.Add("onComplete", "onInitialAnimComplete");
		args.Add("onCompleteTarget", gameObject);
		iTween.MoveFrom(go, args);
	}

	public virtual void onInitialAnimComplete() {
		InteractionUtils.addObject(gameObject, "onButtonPressed", gameObject);
	}

	public virtual void onButtonPressed() {
		GameObject go = gameObject;
		Hashtable args = new Hash();
		args.Add("time", 0.3f);
		args.Add("x", 0.1f);
		// The shake's completion callback, rather than the press itself, triggers onShakeComplete.
		args.Add("oncomplete", "onShakeComplete");
		args.Add("onCompleteTarget", gameObject);
		iTween.ShakePosition(go, args);
		audio.Play();
	}

	private void onShakeComplete() {
		string smsBody = Localizer.getString("share_smsBody", (UnityScript.Lang.Array)(System.Array)new string[] { Configuration.GOOGLE_LINK });
		NativeShareAndroid.ShareText("Snake Walk", smsBody);
	}

	public virtual void OnDestroy() {
		InteractionUtils.removeObject(gameObject);
	}

}
