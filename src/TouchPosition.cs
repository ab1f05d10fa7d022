/*
 * Names nine touch regions of a screen, from Top to BottomRight.
 */
using UnityEngine;

public enum TouchPosition
{
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
}
