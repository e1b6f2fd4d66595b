namespace LibTessDotNet
{
	/// <summary>
	/// Combine callback is used to create a new vertex when edges intersect.
	/// coordinate location is implicit by the position within the callback
	/// argument list.) The callback allocates the interpolated vertex,
	/// returns its address on completion, and is responsible for deallocation
	/// at a later time.
	/// User is free to copy the passed-in vertex data, for example including
	/// it in the returned data. Usually, the default mode of interpolating
	/// polygon vertex data is good enough. For example when("edge_flag",
	/// GLT_ON); is used, it insures that returned data always lie on the
	/// input contours and never on an intersection.
	/// Note that the Combine callback is NOT called to create a new vertex
	/// if the input data is identical. (If you want to create a unique
	/// vertex on every call, fill in data[3] with something different each
	/// time.)
	/// </summary>
	public delegate object CombineCallback( Vec3 position, object[] data, float[] weights );
	
}
