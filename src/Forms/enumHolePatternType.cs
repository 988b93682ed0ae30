namespace BLASTPlanSystem.Forms
{
	/// <summary>
	/// Defines the type of pattern to create in frmHolePattern.
	/// </summary>
	public enum enumHolePatternType
	{
		/// <summary>
		/// Square pattern.
		/// </summary>
		Square = 0,

		/// <summary>
		/// Staggered left pattern.
		/// </summary>
		StaggeredLeft = 1,

		/// <summary>
		/// Staggered right pattern.
		/// </summary>
		StaggeredRight = 2,
	}
}
