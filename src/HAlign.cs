/*
 * Horizontal alignment values; Left is the zero default and Center is declared last.
 */
using System;

[Serializable]
public enum HAlign
{
    Left,
    Right,
    Center,
}
