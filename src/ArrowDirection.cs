/*
 * Four directions plus NONE, which, declared first, is the default zero value.
 */
using System;

[Serializable]
public enum ArrowDirection
{
	NONE,
	UP,
	RIGHT,
	DOWN,
	LEFT
}
