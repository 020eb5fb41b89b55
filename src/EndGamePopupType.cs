/*
 * Single-member enum, so Win is both the only value and the default.
 */
using System;

[Serializable]
public enum EndGamePopupType
{
	Win,
}
