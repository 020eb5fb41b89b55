/*
 * Easing modes: None is the zero default, followed by In, Out and InOut.
 */
using System;

[Serializable]
public enum EaseType
{
	None,
	In,
	Out,
	InOut
}
