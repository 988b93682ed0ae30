/*
 * Keeps the menu system and main form in static fields shared across the program. Initialise
 * stores both, then initialises the menu system with the form and command system; until then, both
 * properties return null.
 */
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Forms;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;

namespace BLASTPlanSystem.Menus
{
    public static class BLASTPlanMenuController
    {
        private static BLASTPlanMenuSystem mMenuSystem = null;
        private static formBLASTPlanMain mMainForm = null;

        public static BLASTPlanMenuSystem MenuSystem
        {
            get { return mMenuSystem; }
            set { mMenuSystem = value; }
        }

        public static formBLASTPlanMain MainForm
        {
            get { return mMainForm; }
            set { mMainForm = value; }
        }

        public static void Initialise(BLASTPlanMenuSystem menuSystem,
            BLASTPlanCommandSystem commandSystem,
            formBLASTPlanMain mainForm)
        {
            mMenuSystem = menuSystem;
            mMainForm = mainForm;
            // Runs after both fields are assigned, so anything this call reaches can already read
            // MenuSystem and MainForm.
            mMenuSystem.Initialise(mainForm, commandSystem);
        }
    }
}
