/*
 * Drops the play button in from y = -4 with a bounce, after a 0.8 s delay. Only once that finishes
 * does it register with InteractionUtils under onButtonPressed. A press shakes the button, plays
 * its sound and waits for the black fade to finish. It then loads the puzzle menu preloader scene.
 */
using Boo.Lang;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class PlayButtonScript : MonoBehaviour {
	private bool pressed = false;

	public virtual void Awake() {
		GameObject go = gameObject;
		Hashtable args = new Hash();
		args.Add("y", -4);
		args.Add("time", 1);
		args.Add("delay", 0.8f);
		args.Add("easetype", "easeOutBounce");
		args.Add("onComplete", "onInitialAnimComplete");
		args.Add("onCompleteTarget", gameObject);
		iTween.MoveFrom(go, args);
	}

	public virtual void onInitialAnimComplete() {
		InteractionUtils.addObject(gameObject, "onButtonPressed", gameObject);
	}

	public virtual IEnumerator onButtonPressed() {
		// The pressed flag turns any later press into a no-op, so the fade and scene load start
		// only once.
		if (!pressed) {
			pressed = true;
			GameObject go = gameObject;
			Hashtable args = new Hash();
			args.Add("time", 0.3f);
			args.Add("x", 0.1f);
			iTween.ShakePosition(go, args);
			audio.Play();
			yield return StartCoroutine(BlackFader.instance.fadeIn());
			Application.LoadLevel(Scenes.PUZZLE_MENU_PRELOADER);
		}
	}

	public virtual void OnDestroy() {
		InteractionUtils.removeObject(gameObject);
	}

}
