using System;

/// <summary>
/// The type of data stored by the node.
/// </summary>
public enum Ferr_JSONType
{
	/// <summary>
	/// A node that is just a string, or a node that is just a float (which is parsed first into a string)
	/// </summary>
	String,
	/// <summary>
	/// A node that is just a float, not wrapped inside brackets
	/// </summary>
	Number,
	/// <summary>
	/// An object, which stores a dictionary of nodes
	/// </summary>
	Object,
	/// <summary>
	/// Array of nodes.
	/// </summary>
	Array,
	/// <summary>
	/// Bool was added after the others, so the earlier values keep their numbers.
	/// </summary>
	Bool
}
