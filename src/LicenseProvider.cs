using System;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem
{
    namespace Licensing
    {
        internal abstract class LicenseProvider
        {
            #region Properties

            public abstract bool IsUSB { get; }

            public abstract bool EnableElectronicDetonatorsAndChargeStandards { get; }

            /// <summary>
            /// expiry date or null if there is none
            /// </summary>
            public abstract DateTime? ExpiryDate { get; }

            #endregion
            
            #region Interface

            /// <summary>
            /// checks the license with the currently loaded license code/file
            /// </summary>
            public abstract eLicenseCheckReturn Validate();

            public abstract string GetLicenseFailureMessage(eLicenseCheckReturn licReturn);

            /// <summary>
            /// checks the given license code
            /// </summary>
            public abstract eLicenseCheckReturn ValidateNewLicenseCode(string code);

            /// <summary>
            /// gets a system key (hash of a machine unique code) that can be used to identify the current 
            /// machine to produce a license.
            /// </summary>
            public abstract string GetSystemKey();
            #endregion
        }
    }
}
