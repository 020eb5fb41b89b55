/*
 * Seven screen positions: Centered, or one of three slots along the bottom or top.
 */
using System;

[Serializable]
public enum BannerPlacement
{
	Centered,
	BottomLeft,
	BottomCenter,
	BottomRight,
	TopLeft,
	TopCenter,
	TopRight
}
