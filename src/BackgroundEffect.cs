/*
 * Each frame, scrolls this renderer's texture in the tilt direction scaled by SCROLL_SPEED, so the
 * offset keeps accumulating.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BackgroundEffect : MonoBehaviour
{
	private float SCROLL_SPEED = 0.01f;
	private Vector3 dir;

	public virtual void Update()
	{
		dir = TiltUtils.tiltDirection();
		renderer.material.mainTextureOffset = renderer.material.mainTextureOffset + new Vector2(dir.x * SCROLL_SPEED, dir.y * SCROLL_SPEED);
	}
}
