/*
 * Checks a USB licence key through the native KFUNC entry point and turns its answers into licence
 * results. Validate runs the whole sequence: IsPresent performs a two-step challenge against the
 * key, read and write authorisation are sent, register 0 decides the detonator and charge-standard
 * flag, and CkExpDate reads the lease status and expiry date. The flag and the expiry are kept in
 * fields that the overriding properties and GetLicenseFailureMessage read afterwards, so those
 * only hold meaningful values once Validate has run. New licence codes are always rejected, and
 * the system key is always empty.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BLASTPlanSystem.Licensing
{
    internal class KeyLokLicense : LicenseProvider
    {
        /// <summary>
        /// Set only by Validate, and only when register 0 holds one of its two accepted values;
        /// otherwise it keeps its previous value.
        /// </summary>
        bool mEnableElectronicDetonatorsAndChargeStandards = false;

        [DllImport("KL2DLL32.DLL", CharSet = CharSet.Auto)]
        private static extern uint KFUNC(Int32 arg1, Int32 arg2, Int32 arg3, Int32 arg4);

        /// <summary>
        /// Command numbers passed as the first KFUNC argument to select what the key does.
        /// </summary>
        private static Int32 TERMINATE = -1;
        private static Int32 KLCHECK = 1;
        private static Int32 READAUTH = 2;
        private static Int32 GETVARWORD = 4;
        private static Int32 WRITEAUTH = 5;
        private static Int32 GETEXPDATE = 8;
        private static Int32 CKLEASEDATE = 9;

        /// <summary>
        /// Fixed 16-bit words sent to the key or compared with its replies; IsPresent and the two
        /// Authorise methods use them.
        /// </summary>
        private static UInt16 ValidateCode1 = 0xB356, ValidateCode2 = 0x3AE2, ValidateCode3 = 0x184C;
        private static UInt16 ClientIDCode1 = 0xD846, ClientIDCode2 = 0x83FA;
        private static UInt16 ReadCode1 = 0xCA89, ReadCode2 = 0xC422, ReadCode3 = 0x600F;
        private static UInt16 WriteCode1 = 0x3064, WriteCode2 = 0xE172, WriteCode3 = 0xD6DC;

        /// <summary>
        /// Filled by CkExpDate during Validate; it stays null until then, and also when Validate
        /// returns before the date check.
        /// </summary>
        private DateTime? mExpDate;
        /// <summary>
        /// Status values that the lease-date check returns in the high word of its reply; CkExpDate
        /// maps each one to a licence result and treats any other value as OK.
        /// </summary>
        const Int32 LEASEEXPIRED = 65534;		// 0xFFFE
        const Int32 SYSDATESETBACK = 65533;		// 0xFFFD
        const Int32 NOLEASEDATE = 65532;		// 0xFFFC
        const Int32 LEASEDATEBAD = 65531;		// 0xFFFB
        const Int32 LASTSYSDATECORRUPT = 65530;	// 0xFFFA

        /// <summary>
        /// Only checks that the key answers; it neither authorises nor reads register 0, so the
        /// feature flag and expiry keep their current values.
        /// </summary>
        public bool Open()
        {
            return IsPresent();
        }

        public override bool IsUSB
        {
            get { return true; }
        }

        public override bool EnableElectronicDetonatorsAndChargeStandards
        {
            get { return mEnableElectronicDetonatorsAndChargeStandards; }
        }

        public override DateTime? ExpiryDate
        {
            get { return mExpDate; }
        }

        /// <summary>
        /// Presence is checked before anything else, and authorisation is sent before the register
        /// read. A missing key gives OtherError. A register 0 value that is not accepted gives
        /// BadCode without the date being checked. Otherwise the result of the date check is
        /// returned.
        /// </summary>
        public override eLicenseCheckReturn Validate()
        {
            eLicenseCheckReturn checkReturn;
            bool keylokPresent;

            keylokPresent = IsPresent();
            if (!keylokPresent)
            {
                return eLicenseCheckReturn.OtherError;
            }
            else
            {
                AuthoriseRead();
                AuthoriseWrite();
                UInt16 electronicDetonatorsCode = ReadRegister(0);
                if (electronicDetonatorsCode == 42405)
                    mEnableElectronicDetonatorsAndChargeStandards = true;
                else if (electronicDetonatorsCode == 23130)
                    mEnableElectronicDetonatorsAndChargeStandards = false;
                else
                    return eLicenseCheckReturn.BadCode;
                checkReturn = CkExpDate(out mExpDate);
                return checkReturn;
            }
        }

        /// <summary>
        /// ExpiryDate comes from the last Validate call, so this must be called after Validate for
        /// an OutOfDate message to show a date; every result other than OutOfDate and DateWindBack
        /// gets the generic invalid-key text.
        /// </summary>
        public override string GetLicenseFailureMessage(eLicenseCheckReturn licReturn)
        {
            string s1 = string.Empty;
            switch (licReturn)
            {
                case eLicenseCheckReturn.OutOfDate: s1 = string.Format(Properties.Resources.LicensingUSBExpiredMsg, ExpiryDate); break;
                case eLicenseCheckReturn.DateWindBack: s1 = string.Format(Properties.Resources.LicensingUSBFailMsg, Properties.Resources.LicenseInvalidSystemTime); break;
                default: s1 = string.Format(Properties.Resources.LicensingUSBFailMsg, Properties.Resources.LicenseKeyLokInvalid); break;
            }
            return s1;
        }

        public override eLicenseCheckReturn ValidateNewLicenseCode(string code)
        {
            return eLicenseCheckReturn.OtherError;
        }

        public override string GetSystemKey()
        {
            return string.Empty;
        }


        /// <summary>
        /// Rotates a 16-bit word left by n, feeding bits pushed past bit 15 back in at the bottom;
        /// n must stay below 16, which the callers ensure by masking. Example: 0x8001 by 1 gives
        /// 0x10002, whose low word 0x0002 ORed with the carried 1 is 0x0003.
        /// </summary>
        private static UInt16 RotateLeft(UInt16 val, int n)
        {
            int temp = val << n;
            return (UInt16)((temp & 0xFFFF) | (temp >> 0x10));
        }

        /// <summary>
        /// Maps negative arguments into the unsigned 16-bit range by adding 0x10000 before calling
        /// KFUNC, so -1 is sent as 65535; non-negative values pass through unchanged.
        /// </summary>
        public static UInt32 KTASK(Int32 arg1, Int32 arg2, Int32 arg3, Int32 arg4)
        {
            Int64 tempArg1, tempArg2, tempArg3, tempArg4;

            tempArg1 = (Int64)arg1;
            if (tempArg1 < 0) tempArg1 += 0x10000L;
            tempArg2 = (Int64)arg2;
            if (tempArg2 < 0) tempArg2 += 0x10000L;
            tempArg3 = (Int64)arg3;
            if (tempArg3 < 0) tempArg3 += 0x10000L;
            tempArg4 = (Int64)arg4;
            if (tempArg4 < 0) tempArg4 += 0x10000L;

            return (KFUNC((Int32)tempArg1, (Int32)tempArg2, (Int32)tempArg3, (Int32)tempArg4));
        }

        /// <summary>
        /// The first reply's 32 bits are split into a low and a high word. Both are mixed by
        /// rotation and XOR with ReadCode3 into the second call's arguments. The key counts as
        /// present only if the second reply's low and high words equal the two ClientIDCode words.
        /// </summary>
        private static bool IsPresent()
        {
            UInt32 functionReturn;
            UInt16 randomNumber;
            UInt16 function;

            functionReturn = KFUNC(KLCHECK, ValidateCode1, ValidateCode2, ValidateCode3);
            randomNumber = (UInt16)(functionReturn & 0xFFFF);
            function = (UInt16)(functionReturn >> 0x10);

            functionReturn = KFUNC((RotateLeft(randomNumber, function & 0x7) ^ ReadCode3 ^ function), RotateLeft(function, randomNumber & 0xF), (randomNumber ^ function), 0);
            randomNumber = (UInt16)(functionReturn & 0xFFFF);
            function = (UInt16)(functionReturn >> 0x10);

            return (randomNumber == ClientIDCode1) && (function == ClientIDCode2);
        }

        private static void Terminate()
        {
            KFUNC(TERMINATE, 0, 0, 0);
        }

        private static void AuthoriseRead()
        {
            KFUNC(READAUTH, ReadCode1, ReadCode2, ReadCode3);
        }

        private static void AuthoriseWrite()
        {
            KFUNC(WRITEAUTH, WriteCode1, WriteCode2, WriteCode3);
        }

        /// <summary>
        /// Registers outside 0 to 0x37 are not queried and read as 0, which Validate rejects as
        /// BadCode; only the low 16 bits of the reply are kept.
        /// </summary>
        private static UInt16 ReadRegister(int reg)
        {
            if ((reg < 0) || (reg > 0x37))
            {
                return 0;
            }
            else
            {
                return (UInt16)(KFUNC(GETVARWORD, reg, 0, 0));
            }
        }

        private static eLicenseCheckReturn CkExpDate(out DateTime? expiry)
        {
            UInt32 ret;
            Int32 errorCode;
            Int32 expireDate;

            eLicenseCheckReturn refresult = eLicenseCheckReturn.OK;

            expiry = new Nullable<DateTime>();

            // The status comes from the high word of the lease check, while the date comes from
            // the low word of a separate expiry read.
            ret = KTASK(CKLEASEDATE, 0, 0, 0);
            errorCode = (Int32)(ret / 0x10000);
            ret = KTASK(GETEXPDATE, 0, 0, 0);
            expireDate = (Int32)(ret % 0x10000);
            // The expiry word packs the year offset from 1990 in bit 9 and above, the month in
            // bits 5 to 8 and the day in bits 0 to 4. For example, 10447 is 20*512 + 6*32 + 15,
            // giving a year offset of 20, month 6 and day 15.
            expiry = new DateTime(1990 + expireDate / 512, (expireDate & 0x1E0) / 0x20, expireDate & 0x1F);

            switch (errorCode)
            {
                case LEASEEXPIRED: refresult = eLicenseCheckReturn.OutOfDate; break;
                case SYSDATESETBACK: refresult = eLicenseCheckReturn.DateWindBack; break;
                case NOLEASEDATE: refresult = eLicenseCheckReturn.BadCode; break;
                case LEASEDATEBAD: refresult = eLicenseCheckReturn.BadCode; break;
                case LASTSYSDATECORRUPT: refresult = eLicenseCheckReturn.OtherError; break;
                default: refresult = eLicenseCheckReturn.OK; break;
            }
            return refresult;
        }

    }
}
