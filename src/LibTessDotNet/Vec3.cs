namespace LibTessDotNet
{
	/// <summary>
	/// A point in space: the position of a contour vertex.
	/// </summary>
	public struct Vec3
	{
		public float X, Y, Z;
	}
}
