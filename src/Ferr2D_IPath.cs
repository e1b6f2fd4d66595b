using UnityEngine;

/// <summary>
/// Anything whose shape is a path implements this to rebuild its spline after change.
/// </summary>
public interface Ferr2D_IPath
{
	/// <summary>
	/// This should ultimately regenerate the internal spline.
	/// </summary>
	void RecreatePath();
}
