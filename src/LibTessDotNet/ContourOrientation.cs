namespace LibTessDotNet
{
	/// <summary>
	/// Orientation applied to each contour.
	/// </summary>
	public enum ContourOrientation
	{
		/// <summary>
		/// Keep the contour's original orientation.
		/// </summary>
		Original,

		/// <summary>
		/// Contours are turned to run clockwise or counter-clockwise whatever their input order.
		/// </summary>
		Clockwise,

		CounterClockwise
	}
}
