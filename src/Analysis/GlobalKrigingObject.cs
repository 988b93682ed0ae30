/*
 * Creates and frees the single native Kriging object through static calls to Kriging. Creation
 * problems are reported to the user in message boxes and are not raised to the caller.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.Analysis
{
    public static class GlobalKrigingObject
    {
        /// <summary>
        /// Creates the block Kriging object
        /// </summary>
        public static void Initialise()
        {
            try
            {
                int nReturnCode;
                nReturnCode = Kriging.KrigingCreate();
                if (nReturnCode != Kriging.KRIGING_RC_OK)
                {
                    // An already existing object is reported but treated as usable. Only other
                    // nonzero codes end creation with an error message.
                    if (nReturnCode == Kriging.KRIGING_RC_EXIST) MessageBox.Show("Object Kriging exist");
                    else
                    {
                        MessageBox.Show("Can't create object Kriging");
                        return;
                    }
                }
            }
            catch
            {
                // Any exception from the native call lands here, including the native library or
                // its entry point failing to load.
                MessageBox.Show("Function KrigingCreate is missing");
            }
        }

        /// <summary>
        /// Frees the block Kriging object
        /// </summary>
        public static void FreeObject()
        {
            try
            {
                // The return code is ignored and every exception is swallowed, so freeing never
                // throws.
                Kriging.KrigingDelete();
            }
            catch { }
        }
    }
}
