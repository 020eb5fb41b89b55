/*
 * Two plane choices, XZ or XY; XZ, declared first, is the default zero value.
 */
using System;

[Serializable]
public enum CameraLook
{
	XZ,
	XY,
}
