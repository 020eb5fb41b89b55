using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends a method to its target when a registered object is tapped. One instance in the scene, as
/// with CursorUtils, checks the taps each frame.
/// </summary>
[System.Serializable]
public class InteractionUtils : MonoBehaviour
{
	private class Tappable
	{
		public GameObject obj;
		public string method;
		public GameObject target;
		public Camera cam;
	}

	private static List<Tappable> objects = new List<Tappable>();

	public static void addObject(GameObject obj, string method, GameObject target)
	{
		addObject(obj, method, target, null);
	}

	/// <summary>
	/// A null camera means Camera.main.
	/// </summary>
	public static void addObject(GameObject obj, string method, GameObject target, Camera cam)
	{
		objects.Add(new Tappable { obj = obj, method = method, target = target, cam = cam });
	}

	public static void removeObject(GameObject obj)
	{
		objects.RemoveAll(t => t.obj == obj);
	}

	public void Update()
	{
		if(CursorUtils.hitState() != HitState.Down) return;
		// Hits are found before any message is sent, so a handler that shows another object at the
		// same place does not pass the tap on to it.
		var hits = objects.FindAll(isHit);
		foreach(var t in hits)
			t.target.SendMessage(t.method);
	}

	private static bool isHit(Tappable t)
	{
		// An inactive object is never hit, so two icons can share one place.
		if(!t.obj || !t.obj.activeInHierarchy) return false;
		var ray = CursorUtils.ray(t.cam);
		return ray != null && t.obj.GetComponent<Collider>().bounds.IntersectRay((Ray)ray);
	}
}
