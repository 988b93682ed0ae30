/*
 * Holds the range, type and product identifiers chosen for a hole tie, with a flag recording
 * whether a choice has been made.
 */
using System;

namespace BLASTPlanSystem.Globals {
	/// <summary>
	/// The product selected for a hole tie.
	/// </summary>
	[Serializable()]
	public class HoleTieProduct {


		#region Class Variables
		
		/// <summary>
		/// Assigning the identifiers never changes this flag, so callers must set IsSet themselves.
		/// </summary>
		private bool mIsSet = false;
		/// <summary>
		/// The identifiers start as empty strings rather than null.
		/// </summary>
		private string mProductRangeId = string.Empty;
		private string mProductTypeId = string.Empty;
		private string mProductId = string.Empty;

		#endregion


		#region Class Properties
		
		public bool IsSet {
		  get {
			return mIsSet;
		  }
		  set {
			mIsSet = value;
		  }
		}

		public string ProductRangeId {
			get { return mProductRangeId; }
			set { mProductRangeId = value; }
		}

		public string ProductTypeId {
			get { return mProductTypeId; }
			set { mProductTypeId = value; }
		}

		public string ProductId {
			get { return mProductId; }
			set { mProductId = value; }
		}

		#endregion

		
		#region Constructor

		public HoleTieProduct() {
			//nothing to do
		}

		#endregion
	}
}
