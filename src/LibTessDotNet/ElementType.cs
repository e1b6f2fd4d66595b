namespace LibTessDotNet
{
	/// <summary>
	/// Element type.
	/// </summary>
	public enum ElementType
	{
		/// <summary>
		/// A polygon with more than 3 vertices is split into triangle fans.
		/// </summary>
		Polygons,
		
		/// <summary>
		/// Connected polygons.
		/// </summary>
		ConnectedPolygons, 

		/// <summary>
		/// Boundary contour.
		/// </summary>
		BoundaryContours,
	}
}
