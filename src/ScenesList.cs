/*
 * Scene identifiers whose underlying values run 0 to 4 in declaration order.
 */
using System;

[Serializable]
public enum ScenesList
{
    THE_FIRST,
    MAIN_MENU,
    PUZZLES_MENU,
	PUZZLE_MENU_PRELOADER,
    PUZZLE_SCENE
}
