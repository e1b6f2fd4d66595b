namespace LibTessDotNet
{
	/// <summary>
	/// Represents a single contour vertex.
	/// </summary>
	public struct ContourVertex
	{
		/// <summary>
		/// Position of the vertex
		/// </summary>
		public Vec3 Position;
		/// <summary>
		/// Pointer to vertex user data
		/// </summary>
		public object Data;
	}
}
