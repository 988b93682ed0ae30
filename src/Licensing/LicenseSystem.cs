/*
 * Static facade over a single license provider chosen at start-up. Initialise first tries a KeyLok
 * provider and keeps it only if Open succeeds; otherwise it falls back to the ALLEDEX license
 * system. Every other member forwards to the chosen provider, so Initialise must be called before
 * any of them. ExpiryDate turns a null provider date into DateTime.MaxValue, while
 * EnableSavePoints returns false whatever provider is in use.
 */
using System;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace BLASTPlanSystem.Licensing
{
    public class LicenseSystem
    {
        private static LicenseProvider mLicense;

        public static void Initialise()
        {
            // A second call keeps the provider that was already chosen, so the KeyLok check runs
            // only once.
            if (mLicense == null)
            {
                KeyLokLicense kl = new KeyLokLicense();

                if (kl.Open())
                    mLicense = kl;
            }

            if (mLicense == null)
            {
                mLicense = new ALLEDEXLicenseSystem();
            }
        }
        //The type of licesnse this is
        public static bool IsUSB { get { return mLicense.IsUSB; } }

        //The functions that control the restrictions
        public static bool EnableElectronicDetonatorsAndChargeStandards
        {
            get
            {
                return mLicense.EnableElectronicDetonatorsAndChargeStandards;
            }
        }

        public static DateTime ExpiryDate
        {
            get
            {
                DateTime? dt = mLicense.ExpiryDate;
                // A provider with no expiry date reports DateTime.MaxValue, so date comparisons
                // treat the license as never expiring.
                return dt ?? DateTime.MaxValue;
            }
        }

        public static bool EnableSavePoints
        {
            get
            {
            	return false;
            }
        }

        //Validation methods
        public static eLicenseCheckReturn Validate()
        {
            return mLicense.Validate();
        }

        public static string GetLicenseFailureMessage(eLicenseCheckReturn licReturn)
        {
            return mLicense.GetLicenseFailureMessage(licReturn);
        }

        public static string GetSystemKey()
        {
            return mLicense.GetSystemKey();
        }

        public static eLicenseCheckReturn ValidateNewLicenseCode(string code) 
        {
            return mLicense.ValidateNewLicenseCode(code);
        }
    }
}
