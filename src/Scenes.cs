/*
 * Maps each ScenesList value to the scene name held in the matching static string.
 */
using System;
using UnityEngine;

[Serializable]
public class Scenes : MonoBehaviour
{
	public static string THE_FIRST = "TheFirst";
	public static string MAIN_MENU = "MainMenuScene";
	public static string PUZZLES_MENU = "PuzzlesMenu";
	public static string PUZZLE_MENU_PRELOADER = "PuzzleMenuPreloader";
	public static string PUZZLE_SCENE = "FallingFloor";

	/// <summary>
	/// Reads the static fields at call time, so changing a field changes later results; a
	/// ScenesList value with no case returns null.
	/// </summary>
	public static string getScene(ScenesList type)
	{
		string sceneName = null;
		switch (type)
		{
			case ScenesList.THE_FIRST:
				sceneName = THE_FIRST;
				break;
			case ScenesList.MAIN_MENU:
				sceneName = MAIN_MENU;
				break;
			case ScenesList.PUZZLES_MENU:
				sceneName = PUZZLES_MENU;
				break;
			case ScenesList.PUZZLE_MENU_PRELOADER:
				sceneName = PUZZLE_MENU_PRELOADER;
				break;
			case ScenesList.PUZZLE_SCENE:
				sceneName = PUZZLE_SCENE;
				break;
			
		}
		return sceneName;
	}
}
