using UnityEngine;

/// <summary>
/// Loop mode
/// </summary>
public enum Ferr2D_LoopMode
{
	/// <summary>
	/// Stop after running once. This is exactly like ParticleSystem modes.
	/// When emission stops, all in-place particles should be cleaned up, just like on the last frame of a particle system.
	/// </summary>
	Stop,
	/// <summary>
	/// Go back to the beginning and repeat from there, like how a particle system loops.
	/// </summary>
	Loop,
	/// <summary>
	/// Go to the next node, and go through all nodes, instead of repeating like a system.
	/// On particle systems, this operates as much like the legacy system as I can.
	/// </summary>
	Next,
}
