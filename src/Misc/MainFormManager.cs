using BLASTPlanSystem.Forms;

namespace BLASTPlanSystem.Misc
{
    /// <summary>
    /// This class is a keeper of a reference to the main form.
    /// </summary>
    public static class MainFormManager
    {
        static formBLASTPlanMain mMainForm = null;

        public static formBLASTPlanMain MainForm
        {
            get { return mMainForm; }
            set { mMainForm = value; }
        }
    }

}
