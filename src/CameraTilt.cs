/*
 * Each frame, moves the camera toward a tilt-driven point around initialPos and keeps it aimed at
 * initialLook. TiltUtils.cameraLook chooses whether the tilt moves the camera in the XZ or the XY
 * plane. The axis outside that plane keeps the camera's current value.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraTilt : MonoBehaviour
{
	public Vector3 initialPos = new Vector3(0,0,-10);
	public Vector3 initialLook = new Vector3(0,0,0);
	public Vector2 min = new Vector2(-1,-1);
	public Vector2 max = new Vector2(1,1);
	/// <summary>
	/// When false, the camera stays wherever it is.
	/// </summary>
	public bool enable = true;

	private Vector3 dir;

	public virtual void Update()
	{
		if(enable) {
			dir = TiltUtils.tiltDirection();
			
			//CameraLook.XZ
			if(TiltUtils.cameraLook() == CameraLook.XZ) {
				// Positive and negative tilt scale by separate limits; min holds negative values,
				// so dir.x -0.5 with min.x -1 gives -0.5.
				if(dir.x >= 0)
					dir.x *= max.x;
				else
					dir.x *= -min.x;
					
				// Example: dir.z 0.5 with max.y 1 gives 0.5 before initialPos.z is added.
				if(dir.z >= 0)
					dir.z *= max.y;
				else
					dir.z *= -min.y;
				
				dir.x += initialPos.x;
				dir.y = transform.position.y;
				dir.z += initialPos.z;
			}
			//CameraLook.XY
			else if(TiltUtils.cameraLook() == CameraLook.XY) {
				if(dir.x >= 0)
					dir.x *= max.x;
				else
					dir.x *= -min.x;
					
				if(dir.y >= 0)
					dir.y *= max.y;
				else
					dir.y *= -min.y;
				
				dir.x += initialPos.x;
				dir.y += initialPos.y;
				dir.z = transform.position.z;
			}
			
			// Covers 10% of the remaining distance each frame, so a gap of 2 becomes 1.8. The
			// speed therefore depends on the frame rate.
			transform.position = Vector3.Lerp(transform.position, dir, 0.1f); 
			// The up vector matches the active plane, so the camera does not roll as it looks at
			// the target.
			if(TiltUtils.cameraLook() == CameraLook.XZ)
				transform.LookAt(initialLook, Vector3.forward);
			else if(TiltUtils.cameraLook() == CameraLook.XY)
				transform.LookAt(initialLook, Vector3.up);
		}
	}
}
