/*
 * Up and Down states, each paired with a NoChange variant; Up is the default.
 */
using System;

[Serializable]
public enum HitState
{
	Up,
    Down,
    UpNoChange,
    DownNoChange,
}
