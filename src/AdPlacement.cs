/*
 * Serializable enum with two placement values: MainMenu, the zero default, and PuzzleMenu.
 */
using System;

[Serializable]
public enum AdPlacement
{
	MainMenu,
	PuzzleMenu,
}
