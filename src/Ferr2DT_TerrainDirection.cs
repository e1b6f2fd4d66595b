using UnityEngine;

/// <summary>
/// In-line enum type.
/// </summary>
public enum Ferr2DT_TerrainDirection
{
	Top,
	Left,
	Right,
	Bottom,
	/// <summary>
	/// None is fixed at 100 so it stays apart from the four real sides.
	/// </summary>
	None = 100
}
