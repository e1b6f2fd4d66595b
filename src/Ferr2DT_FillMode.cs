using UnityEngine;

/// <summary>
/// In-line enum type.
/// </summary>
public enum Ferr2DT_FillMode
{
	/// <summary>
	/// Fill style for a terrain body; the order sets the stored integer values.
	/// </summary>
	Closed,
	Skirt,
	None,
	InvertedClosed,
	FillOnlyClosed,
	FillOnlySkirt
}
