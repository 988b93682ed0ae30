using System;
using System.Windows.Forms;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.ControlEx;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdDialogs;
using BLASTPlanSystem.Globals;
using System.Windows.Forms.Design;
using VectorDraw.Actions;
using vdGrips;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Components;
using BLASTPlanSystem.CustomControls;
using System.Xml.Schema;
using VectorDraw.Actions.dvActionBar;


namespace BLASTPlanSystem.CustomControls
{
	#region "Classes"

	/// <summary>
	/// A classe for storing total instantaneous charge by delay by decks
	/// </summary>
	[Serializable]
	public class InstantaneousChargePerDelayDisplayItem
	{
		#region "Members"

		private int mTimeStart = 0;
		private int mTimeEnd = 0;
		private int mTimeSpanPeriod = 0;
		private int mDecksCount = 0;
		private double mInstantaneousChargeTotal = 0.0;
		private bool mDisplayTime = false;
		private bool mSelected = false;

		#endregion "Members"
		/// <summary>
		/// Int32 value indicating time start of range in milliseconds.
		/// </summary>
		public int TimeStart { get { return mTimeStart; } set { mTimeStart = value; } }
		/// <summary>
		/// Int32 value indicating time end of range in milliseconds.
		/// </summary>
		public int TimeEnd { get { return mTimeEnd; } set { mTimeEnd = value; } }
		/// <summary>
		/// Int32 value indicating time span period of range in milliseconds.
		/// </summary>
		public int TimeSpanPeriod { get { return mTimeSpanPeriod; } set { mTimeSpanPeriod = value; } }
		/// <summary>
		/// Total number of decks detonating within this range.
		/// </summary>
		public int DecksCount { get { return mDecksCount; } set { mDecksCount = value; } }
		///<summary>
		///Total instantaneous charge of all decksw within this range in kg.
		///</summary>
		public double InstantaneousChargeTotal { get { return mInstantaneousChargeTotal; } set { mInstantaneousChargeTotal = value; } }
		/// <summary>
		/// Boolean value indicating logic to display the time charateristics or not.
		/// </summary>
		public bool DisplayTime { get { return mDisplayTime; } set { mDisplayTime = value; } }
		/// <summary>
		/// Boolean value indicating if item is selected or not.
		/// </summary>
		public bool Selected { get { return mSelected; } set { mSelected = value; } }
	}//end of InstantaneousChargePerDelayDisplayItem

	#endregion"Classes"
}//end of namespace BLASTPlanSystem.CustomControls
