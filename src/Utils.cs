using UnityEngine;

[System.Serializable]
public class Utils : MonoBehaviour
{
	/// <summary>
	/// The Camera on the active object of that name, or null.
	/// </summary>
	public static Camera getCamera(string name)
	{
		GameObject go = GameObject.Find(name);
		return go ? go.GetComponent<Camera>() : null;
	}
}
