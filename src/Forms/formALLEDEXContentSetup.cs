/*
 * Content set-up state of the drawing being created at start: CyretraReadMethod is set by the main
 * form while it creates the first drawing (true only when a new surface non-electric drawing was made).
 */
namespace BLASTPlanSystem.Forms
{
    public static class formALLEDEXContentSetup
    {
        private static bool mCyretraReadMethod = false;

        public static bool CyretraReadMethod
        {
            get { return mCyretraReadMethod; }
            set { mCyretraReadMethod = value; }
        }
    }
}
