using UnityEngine;

[System.Serializable]
public class TiltUtils : MonoBehaviour
{
	/// <summary>
	/// XZ when the main camera looks along the y axis, else XY.
	/// </summary>
	public static CameraLook cameraLook()
	{
		Vector3 look = Camera.main.transform.forward;
		return Mathf.Abs(look.y) > Mathf.Max(Mathf.Abs(look.x), Mathf.Abs(look.z)) ? CameraLook.XZ : CameraLook.XY;
	}

	/// <summary>
	/// Device tilt laid on the viewed plane: x stays x, y goes to y for XY and to z for XZ.
	/// </summary>
	public static Vector3 tiltDirection()
	{
		Vector3 tilt = Input.acceleration;
		if(cameraLook() == CameraLook.XZ)
			return new Vector3(tilt.x, 0, tilt.y);
		return new Vector3(tilt.x, tilt.y, 0);
	}
}
