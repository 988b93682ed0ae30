using System.Windows.Forms;

namespace BLASTPlanSystem.Misc
{
    /// <summary>
    /// This class is used to refer to a form for displaying the information for the about
    /// </summary>
    static public class AboutFormManager
    {
        static Form mAboutForm = null;

        static public Form AboutForm
        {
            get { return mAboutForm; }
            set { mAboutForm = value; }
        }
    }
}
