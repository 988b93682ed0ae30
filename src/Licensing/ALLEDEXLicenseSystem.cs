/*
 * Machine-bound licence provider. GetSystemKey mixes the first MAC with random bytes into a
 * 16-byte key shown as hyphenated hex. The SysInfo global setting holds a length-prefixed hex
 * last-run date followed by the licence code. CheckLicensing parses that setting, or takes a typed
 * code, and DecodeAndValidateLicense decrypts the code, checks MAC, expiry and run date, and sets
 * the expiry and option state. On success with saving, SaveLicense rewrites SysInfo with today's
 * date and the code.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Licensing
{
    class ALLEDEXLicenseSystem : LicenseProvider
    {
        /// <summary>
        /// Byte count of the generated system key, printed as eight groups of four hex digits.
        /// </summary>
        private const int SYSTEM_KEY_BLOCK_LENGTH = 16;
        /// <summary>
        /// A decrypted licence of any other length is BadCode.
        /// </summary>
        private const int LICENSE_KEY_BLOCK_LENGTH = 32;

        #region License Options

        /// <summary>
        /// Bit tested in the decoded option word to set
        /// mEnableElectronicDetonatorsAndChargeStandards.
        /// </summary>
        private const int LICENSE_OPTION_ENABLE_ELECTRONIC_DETONATORS_AND_CHARGE_STANDARDS = 0x0008;

        #endregion License Options


        #region Private Data

        /// <summary>
        /// Today until a decoded licence passes the MAC and expiry checks.
        /// </summary>
        private DateTime mLicenseExpiryDate = DateTime.Today;

        /// <summary>
        /// Set only in DecodeAndValidateLicense, and only once MAC and expiry checks pass.
        /// </summary>
        private bool mEnableElectronicDetonatorsAndChargeStandards = false;

        #endregion Private Data


        #region Properties

        public override bool IsUSB
        {
            get { return (false); }
        }

        public override DateTime? ExpiryDate
        {
            get { return (mLicenseExpiryDate); }
        }

        public override bool EnableElectronicDetonatorsAndChargeStandards
        {
            get { return (mEnableElectronicDetonatorsAndChargeStandards); }
        }

        #endregion Properties


        #region Public Methods

        /// <summary>
        /// Uses the stored SysInfo, needs a stored previous run date, and saves a new run date on
        /// success.
        /// </summary>
        public override eLicenseCheckReturn Validate()
        {
            return (CheckLicensing(false, true, false, ""));
        }

        /// <summary>
        /// First pass checks the typed code without saving; only an OK result leads to the second
        /// pass, which saves it into SysInfo.
        /// </summary>
        public override eLicenseCheckReturn ValidateNewLicenseCode(string code)
        {
            eLicenseCheckReturn result = CheckLicensing(true, false, true, code);

            if (result == eLicenseCheckReturn.OK)
            {
                result = CheckLicensing(true, true, true, code);
            }

            return (result);
        }

        /// <summary>
        /// Returns an empty string when no MAC is found. The other bytes are random, so the key
        /// text differs between calls.
        /// </summary>
        public override string GetSystemKey()
        {
            string sysKeyString = string.Empty;

            byte[] macAddress = MachineMAC.GetMachineFirstMACAddress();

            if (macAddress != null)
            {
                byte[] sysKeyBytes = new byte[SYSTEM_KEY_BLOCK_LENGTH];

                //---- Generate random bytes
                Random randGen = new Random();
                randGen.NextBytes(sysKeyBytes);

                //---- Interleave Mac Address in Licence key
                ulong macAddress48Bit = 0;
                // The six MAC bytes are packed 8 bits apart starting at bit 10, so each straddles
                // a byte boundary in the 64-bit value.
                macAddress48Bit |= (((ulong)macAddress[5]) << 10);
                macAddress48Bit |= (((ulong)macAddress[2]) << 18);
                macAddress48Bit |= (((ulong)macAddress[0]) << 26);
                macAddress48Bit |= (((ulong)macAddress[3]) << 34);
                macAddress48Bit |= (((ulong)macAddress[4]) << 42);
                macAddress48Bit |= (((ulong)macAddress[1]) << 50);

                // The eight bytes of the packed value then overwrite fixed positions of the random
                // key.
                sysKeyBytes[4] = (byte)((macAddress48Bit >> 56) & 0xFF);
                sysKeyBytes[10] = (byte)((macAddress48Bit >> 48) & 0xFF);
                sysKeyBytes[5] = (byte)((macAddress48Bit >> 40) & 0xFF);
                sysKeyBytes[15] = (byte)((macAddress48Bit >> 32) & 0xFF);
                sysKeyBytes[12] = (byte)((macAddress48Bit >> 24) & 0xFF);
                sysKeyBytes[9] = (byte)((macAddress48Bit >> 16) & 0xFF);
                sysKeyBytes[7] = (byte)((macAddress48Bit >> 8) & 0xFF);
                sysKeyBytes[2] = (byte)(macAddress48Bit & 0xFF);

                //---- So we can differentiated between Mac based and USB based licensing
                sysKeyBytes[1] = (byte)0x01;
                sysKeyBytes[8] = (byte)0x00;

                // Pairs of bytes form hyphen-separated four-digit upper-case hex groups.
                sysKeyString = sysKeyBytes[0].ToString("X2") +
                               sysKeyBytes[1].ToString("X2") + "-" +
                               sysKeyBytes[2].ToString("X2") +
                               sysKeyBytes[3].ToString("X2") + "-" +
                               sysKeyBytes[4].ToString("X2") +
                               sysKeyBytes[5].ToString("X2") + "-" +
                               sysKeyBytes[6].ToString("X2") +
                               sysKeyBytes[7].ToString("X2") + "-" +
                               sysKeyBytes[8].ToString("X2") +
                               sysKeyBytes[9].ToString("X2") + "-" +
                               sysKeyBytes[10].ToString("X2") +
                               sysKeyBytes[11].ToString("X2") + "-" +
                               sysKeyBytes[12].ToString("X2") +
                               sysKeyBytes[13].ToString("X2") + "-" +
                               sysKeyBytes[14].ToString("X2") +
                               sysKeyBytes[15].ToString("X2");
            }

            return (sysKeyString);
        }

        /// <summary>
        /// Returns an empty string for OK; DateWindBack shares the out-of-date message.
        /// </summary>
        public override string GetLicenseFailureMessage(eLicenseCheckReturn licReturn)
        {
            string licMessage = string.Empty;

            switch (licReturn)
            {
                case eLicenseCheckReturn.OK:
                    break;
                case eLicenseCheckReturn.BadMachine:
                    licMessage = Properties.Resources.LicensingLicenseCodeNoLongerValidForMachineMsg;
                    break;
                case eLicenseCheckReturn.OutOfDate:
                    licMessage = Properties.Resources.LicensingLicenseCodeOutOfDateMsg;
                    break;
                case eLicenseCheckReturn.DateWindBack:
                    licMessage = Properties.Resources.LicensingLicenseCodeOutOfDateMsg;
                    break;
                default:
                    licMessage = Properties.Resources.LicenseCodeNotValidMsg;
                    break;
            }

            return (licMessage);
        }

        #endregion Public Methods


        #region Private Methods

        /// <summary>
        /// SysInfo layout: two hex digits give the length N of the date hex, then N hex digits of
        /// DateTime.ToBinary, then the licence code. Example: a prefix of "10" means 16 date digits
        /// read from index 2, with the code starting at index 18. With licenseCodeOnly the passed
        /// code is used and no date is read, so decoding then happens only when
        /// ignorePreviousRunDate is true.
        /// </summary>
        private eLicenseCheckReturn CheckLicensing(bool ignorePreviousRunDate, bool saveRunDate, bool licenseCodeOnly, string passedLicenseCode)
        {
            eLicenseCheckReturn result = eLicenseCheckReturn.BadCode;

            string sysKey = GetSystemKey();

            string prevRunDate = GlobalSettingsManager.GlobalSettings.SysInfo;
            string licenseCode = "";
            if (prevRunDate == null)
                prevRunDate = string.Empty;

            if ((prevRunDate != string.Empty) || licenseCodeOnly == true)
            {
                DateTime dtPreviousRun = DateTime.Today;
                bool prevRunDatePresent = false;

                if (licenseCodeOnly == false)
                {
                    if (prevRunDate.Length > 0)
                    {
                        byte binSize = byte.Parse(prevRunDate.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                        if (prevRunDate.Length > ((binSize + 1)))
                        {
                            dtPreviousRun = DateTime.FromBinary(long.Parse(prevRunDate.Substring(2, binSize), System.Globalization.NumberStyles.HexNumber));
                            prevRunDatePresent = true;
                            licenseCode = prevRunDate.Substring(2 + binSize);
                        }
                        else
                        {
                            result = eLicenseCheckReturn.BadCode;
                        }
                    }
                    else
                    {
                        result = eLicenseCheckReturn.BadCode;
                    }
                }
                else
                {
                    licenseCode = passedLicenseCode;
                }

                // Without ignorePreviousRunDate, decoding requires a successfully parsed stored
                // date; otherwise the result stays BadCode.
                if (ignorePreviousRunDate == true || (ignorePreviousRunDate == false && prevRunDatePresent == true))
                {
                    result = DecodeAndValidateLicense(licenseCode, dtPreviousRun, ignorePreviousRunDate);
                }
            }
            else
            {
                result = eLicenseCheckReturn.BadCode;
            }

            // Saving happens only for an OK result, so a failing code never replaces the stored
            // one.
            if (result == eLicenseCheckReturn.OK && saveRunDate == true)
            {
                SaveLicense(licenseCode);
            }

            return (result);
        }

        /// <summary>
        /// Writes today's date as UTC via ToBinary in hex, prefixed by its length as two hex
        /// digits, the layout CheckLicensing parses.
        /// </summary>
        private void SaveLicense(string licenseCode)
        {
            string runDateStr = "";
            DateTime runDate = DateTime.Today;
            runDate = runDate.ToUniversalTime();
            runDateStr = runDate.ToBinary().ToString("X");

            GlobalSettingsManager.GlobalSettings.SysInfo = runDateStr.Length.ToString("X2") + runDateStr + licenseCode;
            GlobalSettingsManager.Save();
        }

        /// <summary>
        /// Decrypted layout: byte 0 is skipped, bytes 1 to 6 are the MAC, then system type, expiry
        /// and options each follow a length byte, and the index advances by that stored length. Any
        /// exception becomes BadCode. Expiry and options are stored before the run-date check, so
        /// they are set even when the result is DateWindBack.
        /// </summary>
        eLicenseCheckReturn DecodeAndValidateLicense(string licenseCode, DateTime previousRunDate, bool ignorePrevRunDate)
        {
            eLicenseCheckReturn result = eLicenseCheckReturn.BadCode;

            try
            {
                byte[] licKeyBytes = DecryptLicenseKey(licenseCode);

                if (licKeyBytes.Length == LICENSE_KEY_BLOCK_LENGTH)
                {
                    byte[] macAddress48 = new byte[6];
                    DateTime expiryDate = new DateTime();
                    GlobalDefines.eSystemType systemType = GlobalDefines.eSystemType.None;
                    ulong licenseOptions = 0;

                    int srcIndex = 1;
                    //---- Read Mac Address ----
                    Array.Copy(licKeyBytes, srcIndex, macAddress48, 0, 6);
                    srcIndex += 6;

                    //---- Read Sytem Type ----
                    byte byteCount = licKeyBytes[srcIndex];
                    srcIndex += 1;
                    systemType = (GlobalDefines.eSystemType)BitConverter.ToUInt16(licKeyBytes, srcIndex);
                    srcIndex += byteCount;

                    //---- Read Expiry Date ----
                    byteCount = licKeyBytes[srcIndex];
                    srcIndex += 1;
                    expiryDate = DateTime.FromBinary(BitConverter.ToInt64(licKeyBytes, srcIndex));
                    srcIndex += byteCount;

                    //---- Read License Options ----
                    byteCount = licKeyBytes[srcIndex];
                    srcIndex += 1;
                    licenseOptions = BitConverter.ToUInt64(licKeyBytes, srcIndex);
                    srcIndex += byteCount;

                    if (MachineMAC.CheckMacAddressIsInList(macAddress48) == true)
                    {
                        // Inclusive comparison: an expiry date of today still passes.
                        if (expiryDate >= DateTime.Today)
                        {
                            mLicenseExpiryDate = expiryDate;

                            mEnableElectronicDetonatorsAndChargeStandards = (licenseOptions & LICENSE_OPTION_ENABLE_ELECTRONIC_DETONATORS_AND_CHARGE_STANDARDS) == LICENSE_OPTION_ENABLE_ELECTRONIC_DETONATORS_AND_CHARGE_STANDARDS;

                            if (ignorePrevRunDate == false)
                            {
                                // A stored run date later than today's UTC date means the clock
                                // went back, giving DateWindBack.
                                if (previousRunDate <= DateTime.Today.ToUniversalTime())
                                {
                                    result = eLicenseCheckReturn.OK;
                                }
                                else
                                {
                                    result = eLicenseCheckReturn.DateWindBack;
                                }
                            }
                            else
                            {
                                result = eLicenseCheckReturn.OK;
                            }
                        }
                        else
                        {
                            result = eLicenseCheckReturn.OutOfDate;
                        }
                    }
                    else
                    {
                        result = eLicenseCheckReturn.BadMachine;
                    }
                }
                else
                {
                    result = eLicenseCheckReturn.BadCode;
                }
            }
            catch
            {
                result = eLicenseCheckReturn.BadCode;
            }

            return (result);
        }

        /// <summary>
        /// Decodes Base64, then decrypts with DES through a CryptoStream in a single Read into a
        /// buffer the size of the ciphertext, and trims it to the bytes returned. Bad Base64 or
        /// padding throws, which the caller turns into BadCode.
        /// </summary>
        byte[] DecryptLicenseKey(String CipherText)
        {
            Byte[] inputByteArray = System.Convert.FromBase64String(CipherText);
            ASCIIEncoding ascience = new ASCIIEncoding();

            MemoryStream ms = new MemoryStream(inputByteArray);
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            ICryptoTransform ct = provider.CreateDecryptor(ascience.GetBytes("CHANGEME"), ascience.GetBytes("CHANGEME"));
            CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Read);

            byte[] tempBuf = new byte[inputByteArray.Length];
            int actualOutputLength = cs.Read(tempBuf, 0, tempBuf.Length);
            ms.Close();
            cs.Close();

            byte[] destBuf = new byte[actualOutputLength];
            Array.Copy(tempBuf, destBuf, actualOutputLength);

            return (destBuf);
        }

        #endregion Private Methods
    }
}
