namespace BLASTPlanSystem.Misc
{
	/// <summary>
	/// Defines the different cursors that are used by the system.
	/// </summary>
	public enum eCursorType
	{
		/// <summary>
		/// The standard cursor.
		/// </summary>
		Standard = 0,

		/// <summary>
		/// Cursor that indicates that a dummy hole can be added.
		/// </summary>
		CursorAddDummyHole = 1,

		/// <summary>
		/// Cursor that indicates that a hole can be added.
		/// </summary>
		CursorAddHole = 2,

		/// <summary>
		/// Cursor that indicates that an initiation point can be added.
		/// </summary>
		CursorAddIP = 3,

		/// <summary>
		/// The tie connected at head cursor.
		/// </summary>
		CursorTieConnectedAtHead = 4,

		/// <summary>
		/// The tie not connected cursor.
		/// </summary>
		CursorTieNotConnected = 5,

		/// <summary>
		/// The wire up gripped cursor.
		/// </summary>
		CursorWireUpGripped = 6,

		/// <summary>
		/// The wire up ungripped cursor.
		/// </summary>
		CursorWireUpUngripped = 7,

		/// <summary>
		/// Indicates that a vibration monitor point can be placed.
		/// </summary>
		CursorPlaceVibrationMeasurePoint = 8
	}
}
