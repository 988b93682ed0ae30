namespace BLASTPlanSystem.DrawingObjects
{
	/// <summary>
	/// Hole drop type.
	/// </summary>
	public enum eHoleDropType
	{
		/// <summary>
		/// Drop is a vertical dip (the ideal drop)
		/// </summary>
		Dip, 

		/// <summary>
		/// Drop is angled (not ideal)
		/// </summary>
		Angle};


	/// <summary>
	/// Hole icon type.
	/// </summary>
	public enum eHoleIconType
	{
		/// <summary>
		/// A circle.
		/// </summary>
		Circle, 

		/// <summary>
		/// A filled circle.
		/// </summary>
		CircleFilled, 

		/// <summary>
		/// A triangle (down).
		/// </summary>
		TriangleDown, 

		/// <summary>
		/// A triangle (up).
		/// </summary>
		TriangleUp, 

		/// <summary>
		/// A square.
		/// </summary>
		Square, 

		/// <summary>
		/// A diamond.
		/// </summary>
		Diamond, 

		/// <summary>
		/// A cross (+).
		/// </summary>
		Cross, 

		/// <summary>
		/// A diagonal cross (x)
		/// </summary>
		CrossDiagonal};


	/// <summary>
	/// Hole timing state.
	/// </summary>
	public enum eHoleTimingState
	{
		/// <summary>
		/// Normal timing state (no animation).
		/// </summary>
		Normal, 
			
		/// <summary>
		/// Surface.
		/// </summary>
		Surface, 
 
		/// <summary>
		/// Hole.
		/// </summary>
		Hole, 

		/// <summary>
		/// Hole after fire.
		/// </summary>
		HoleAfterFire};
}
