using System;
using System.Windows.Forms;

using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem
{
    namespace Licensing
    {
        /// <summary>
        /// USB elec key license provider
        /// </summary>
        internal class ElecKeyUSBLicense: LicenseProvider, IDisposable
        {
            /// <summary>
            /// constructor
            /// </summary>
            public ElecKeyUSBLicense()
            {
            }

            #region Properties

            public override bool IsUSB
            {
                get { return true; }
            }

            public override bool EnableElectronicDetonatorsAndChargeStandards
            {
                get
                {
                    return (mCheck.Modules & MODULE_ELECTRONIC_DETS_AND_CHARGE_STANDARDS) == MODULE_ELECTRONIC_DETS_AND_CHARGE_STANDARDS;
                }
            }

            public override DateTime? ExpiryDate
            {
                get
                {
                    if (!HasExpiry)
                        return null;
                    else
                        return new DateTime(mCheck.ExpYear, mCheck.ExpMonth, mCheck.ExpDay);
                }
            }
            #endregion
            #region Interface
            public override eLicenseCheckReturn Validate()
            {
                // for this we don't actually use a code for checking. We work off a key as described
                // in the class description

                eLicenseCheckReturn eCheck = eLicenseCheckReturn.OK;

                // this reads and sets the levels in the registry storage and the level properties
                bool bOpen = Open();

                if (!bOpen)
                    eCheck = eLicenseCheckReturn.BadCode;

                if (HasExpired)
                    eCheck = eLicenseCheckReturn.OutOfDate;

                return eCheck;
            }

            public override string GetLicenseFailureMessage(eLicenseCheckReturn licReturn)
            {
                string message = string.Empty;
                switch (licReturn)
                {
                    case eLicenseCheckReturn.BadCode:
                        message = string.Format(Resources.LicensingUSBFailMsg, ErrorString);
                        break;
                    case eLicenseCheckReturn.OutOfDate:
                        message = string.Format(Resources.LicensingUSBExpiredMsg, ExpiryDate);
                        break;
                }
                return message;
            }

            public override eLicenseCheckReturn ValidateNewLicenseCode(string code)
            {
                // not possible for this method - shouldn't be called - we check the device is connected using the
                // program id and key id
                return eLicenseCheckReturn.OtherError;
            }

            /// <summary>
            /// not possible for this method - should not be called here. We have to support this interface.
            /// </summary>
            public override string GetSystemKey()
            {
                return string.Empty;
            }

            private string ErrorString
            {
                get
                {
                    return mErrorString ?? mCheck.ErrStr;
                }
            }

            private bool Error
            {
                get { return mError; }
            }
            #endregion
            #region Member variables

       
            /// <summary>
            /// modules the key can be assigned to, module 1 is the standard BLAST licence
            /// </summary>
            private const uint	    MODULE_STANDARD                        = 1;
            private const uint	    MODULE_ELECTRONIC_DETS_AND_CHARGE_STANDARDS = 2;

            private KeyCheck mCheck = new KeyCheck(KEY_ID, PROGRAM_ID, 0, 30, "", Application.ExecutablePath);
            private bool mHasExpired;
            private bool mError;
            private string mErrorString;

            /// <summary>
            /// Key ID, registry
            /// </summary>
            public const	int             KEY_ID				= 1724778149;

            /// <summary>
            /// BLAST program ID
            /// </summary>
            public const	int             PROGRAM_ID			= 3;
            #endregion

            #region Private methods
            /// <summary>
			/// Open to the limited and standard keys.
			/// if it isn't registered then - don't update
			/// just get the keyproperties
			/// </summary>
			/// <returns>True if the key could be opened and read</returns>
			public bool Open()
			{
				// open the limit key server
				// Opening the key limit key server places a lock on the 
				// portion of the resource key to lock out other users
				// while the limit keys are being removed. 
				// Note: Open will always time out after 30 seconds

                if (!mCheck.OpenKeySrv(0))
                {
                    mError = true;
                    return false;
                }

                // initialise the limited key - reads limits from resource keys and populates the
				// rest of the limit key
                if (!mCheck.InitLicKey())
                {
                    mError = true;
                    return false;
                }

				// if it isn't registered then don't decrement the limits
				if (!mCheck.IsRegistered())
				{
                    if (!mCheck.GetKeyProperties())
                        return false;
                    else
                        return true;
				}
				
					
				Update();
                return true;
			}

			/// <summary>
			/// Close the limit key. Unlocks the resource key. Close must be
			/// called after every open in order to keep the segment locked only
			/// long enough to do its job.
			/// There is no harm in closing more than once
			/// </summary>
			public void Close()
			{
				mCheck.CloseKeySrv(0);
			}

			/// <summary>
			/// Updates the limit values
			/// </summary>		
			private void Update()
			{

				// call the limit key's update method which will
				// test if the limits are being exceeded. If so,
				// both keys will be removed and keycheck will
				// be in limit error.

				// check if limit segment expired.
                if (!mCheck.UpdateLimitKey())
                {
                    mHasExpired = mCheck.ErrType == KeyCheck.TErrType.errExpire;
                    mError = mCheck.ErrType == KeyCheck.TErrType.errError;
                    mErrorString = mCheck.ErrStr;
                }
                else
                {
                    mHasExpired = false;
                    mError = false;
                    mErrorString = null;
                }
            }
            #endregion

      
            #region Public methods
            //Called directly by the class
            /// <summary>
            /// Checks if the registered key contains an expiry date
            /// </summary>
            /// <returns>True if an expiry date exists for this registered key</returns>
            private bool HasExpiry
            {
                get { return !(mCheck.ExpYear == 0 && mCheck.ExpMonth == 0) || mCheck.ExpDay != 0; }
            }

            /// <summary>
            /// Checks if the registered key has expired
            /// </summary>
            /// <returns>True if the registered key has expired</returns>
            private bool HasExpired
            {
                get
                {
                    return mHasExpired;
                }
            }

            /// <summary>
            /// Check the number of evaluation days the Key has been limited to
            /// </summary>
            /// <returns>Number of evaluation days</returns>
            private int EvaluationDays
            {
                get { return mCheck.MaxDay; }
            }

            /// <summary>
            /// Check the number of evaluation days that have been used
            /// </summary>
            /// <returns>Number of evaluation days used</returns>
            private int EvaluationDaysUsed
            {
                get { return mCheck.DayCount; }
            }

            /// <summary>
            /// Check if the product is registered
            /// </summary>
            /// <returns>True if the product is registered</returns>
            private bool IsRegistered
            {
                get { return mCheck.IsRegistered(); }
            }

            /// <summary>
            /// The registration id/code of the key
            /// Unique code assigned to the product on first install. The registration id
            /// has check digits in the last 2 bytes for validating the code
            /// </summary>
            private string RegistrationID
            {
                get
                {
                    return mCheck.RegistrationID;
                }
            }
            #endregion

            // dispose
            public void Dispose()
            {
                Close();
            }
        }
    }
}
