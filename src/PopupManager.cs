/*
 * Keeps one scene-wide instance whose child objects are popups. isPopupActive reports whether any
 * child is active, and clearMessages destroys every child.
 */
using UnityEngine;

/// <summary>
/// Its popups are the children of its object.
/// </summary>
[System.Serializable]
public class PopupManager : MonoBehaviour
{
	[System.NonSerialized]
	public static PopupManager instance;

	public virtual void Awake()
	{
		if(instance) print("Only one instance of the PopupManager script in a scene is allowed");
		else instance = this;
	}

	public static bool isPopupActive()
	{
		if(!instance) return false;
		foreach(Transform popup in instance.transform)
			if(popup.gameObject.activeSelf) return true;
		return false;
	}

	public virtual void clearMessages()
	{
		foreach(Transform popup in transform)
			Destroy(popup.gameObject);
	}
}
