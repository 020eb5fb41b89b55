/*
 * Vertical alignment values; Top is the zero default and Center is declared last.
 */
using System;

[Serializable]
public enum VAlign
{
	Top,
	Bottom,
    Center,
}
