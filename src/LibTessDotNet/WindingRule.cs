namespace LibTessDotNet
{
	/// <summary>
	/// Winding rule used for inside/outside classification.
	/// </summary>
	public enum WindingRule
	{
		/// <summary>
		/// Standard even-odd winding rule.
		/// </summary>
		EvenOdd,

		/// <summary>
		/// Standard non-zero winding rule.
		/// </summary>
		NonZero,

		/// <summary>
		/// Positive counts areas with winding above zero; Negative counts areas with winding below
		/// zero.
		/// </summary>
		Positive,

		Negative,

		/// <summary>
		/// ABS(winding) >= 2.
		/// </summary>
		AbsGeqTwo,
	}
}
