/*
 * Merges mouse and touch input into one static cursor. Each frame, Update follows the mouse and
 * Fire1 in the editor or web player and one touch on a device. It turns Down into DownNoChange and
 * Up into UpNoChange on the frame after each change, so Down and Up normally last a single frame.
 * The static helpers read this state to build rays or world points, and they use Camera.main when
 * no camera is given.
 */
using UnityEngine;

[System.Serializable]
public class CursorUtils : MonoBehaviour
{
	private static object mRay;
	private static Vector2 deltaPos;
	private static float deltaT;
	private static HitState cursorState = HitState.UpNoChange;
	/// <summary>
	/// The finger followed across frames, so that with several touches the cursor stays on one
	/// finger.
	/// </summary>
	private int lastTouchId;
	private static Vector3 cursorPosition = Vector3.zero;
	
	public void Update()
	{
		if (Application.isEditor || Application.isWebPlayer) {
			cursorPosition = Input.mousePosition;
			if (Input.GetButtonDown("Fire1"))
				cursorState = HitState.Down;
			else if (Input.GetButtonUp("Fire1"))
				cursorState = HitState.Up;
			else if(cursorState == HitState.Down)
				cursorState = HitState.DownNoChange;
			else if(cursorState == HitState.Up)
				cursorState = HitState.UpNoChange;
		} else if (Input.touchCount > 0) {
			Touch tch = default(Touch);
			// If no touch has the remembered fingerId, the loop leaves tch as the first touch, and
			// the cursor switches to that finger.
			foreach (Touch t in Input.touches) {
				if (t.fingerId == lastTouchId) {
					tch = t;
					break;
				}
				tch = Input.GetTouch(0);
			}
			lastTouchId = tch.fingerId; //This can find the different fingers so nothing jumps between them
			cursorPosition = new Vector3(tch.position.x, tch.position.y, 0);
			if(tch.phase == TouchPhase.Began) {
				cursorState = HitState.Down;
			} else if (tch.phase == TouchPhase.Moved) {
				if(cursorState == HitState.Down) {
					cursorState = HitState.DownNoChange;
				} else if(cursorState == HitState.Up) {
					cursorState = HitState.UpNoChange;
				} 
				// Movement deltas are recorded only on Moved frames. They are cleared only when Up
				// becomes UpNoChange with no touch present.
				deltaPos = tch.deltaPosition;
				deltaT = tch.deltaTime;
			} else if (tch.phase == TouchPhase.Stationary) {
				if(cursorState == HitState.Down) {
					cursorState = HitState.DownNoChange;
				} else if(cursorState == HitState.Up) {
					cursorState = HitState.UpNoChange;
				} 
			} else if(tch.phase == TouchPhase.Ended || tch.phase == TouchPhase.Canceled) {
				cursorState = HitState.Up;
			}
		} else {
			if(cursorState == HitState.Down) {
				cursorState = HitState.DownNoChange;
			} else if(cursorState == HitState.Up) {
				cursorState = HitState.UpNoChange;
				deltaPos = Vector2.zero;
				deltaT = 0;
			}
		} 
	}
	
	public static Vector2 deltaPosition()
	{
		return deltaPos;
	}
	
	public static float deltaTime()
	{
		return deltaT;
	}
	
	/// <summary>
	/// Returns a boxed Ray only while the cursor is pressed (Down or DownNoChange), and null
	/// otherwise. A null camera falls back to Camera.main.
	/// </summary>
	public static object ray( Camera cam )
	{
		object newRay = null;
		if(cursorState == HitState.Down || cursorState == HitState.DownNoChange) {
			if(cam == null) {
				cam = Camera.main;
			}
			newRay = cam.ScreenPointToRay ( cursorPosition );
		}
		return newRay;
	}
	
	public static object ray() {
	    return ray(Camera.main);
	}
	
	public static HitState hitState() {
		return cursorState;
	}
	
	public static Vector3 cursorPositionPx() {
		return cursorPosition;
	}
	
	public static Vector3 cursorPosition3D( float distFromCam, Camera cam ) {
		return cam.ScreenToWorldPoint( new Vector3(cursorPosition.x, cursorPosition.y, distFromCam));
	}
	
	public static Vector3 cursorPosition3D( float distFromCam ) {
		return (Camera.main.ScreenToWorldPoint( new Vector3(cursorPosition.x, cursorPosition.y, distFromCam)));
	}
	
	public static Vector3 cursorPosition3D( GameObject @object, Camera cam ) {
		// The depth given is the straight-line distance to the object. The point therefore lies at
		// that distance along the camera's view direction, and it meets the object only when the
		// object sits on the camera's forward axis.
		return cam.ScreenToWorldPoint( new Vector3(cursorPosition.x, cursorPosition.y, distanceFromCam( @object, cam )));
	}
	
	public static Vector3 cursorPosition3D( GameObject @object ) {
		return (Camera.main.ScreenToWorldPoint( new Vector3(cursorPosition.x, cursorPosition.y, distanceFromCam( @object, Camera.main ))));
	}
	
	public static float distanceFromCam( GameObject @object, Camera cam ) {
		return Vector3.Distance(@object.transform.position, cam.transform.position);
	}
	
	public static float distanceFromCam( GameObject @object ) {
		return Vector3.Distance(@object.transform.position, Camera.main.transform.position);
	}
}
