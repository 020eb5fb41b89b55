/*
 * When it wakes, the title drops from y = 7 into its placed position over one second.
 */
using Boo.Lang;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TitleScript : MonoBehaviour {

	public virtual void Awake() {
		GameObject go = gameObject;
		Hashtable args = new Hash();
		args.Add("y", 7);
		args.Add("time", 1);
		args.Add("easetype", "easeOutQuad");
		iTween.MoveFrom(go, args);
	}

}
