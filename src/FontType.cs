/*
 * Declares two serializable enums, a font style with two values and a font color with five.
 */
using System;

[Serializable]
public enum FontType
{
    Normal,
    Special,
}

[Serializable]
public enum FontColor
{
    White,
    Grey,
    Yellow,
    Black,
    Red,
}
