/*
 * Asks for a delay window duration, starting from the active document's HolesPerDelayWindow. OK
 * stores the editor value in Duration and in the document. Set Default saves it to the global
 * settings without closing the dialog.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
    public partial class formDecksPerDelayStartupQuery : Form
    {
        /// <summary>
        /// Both constructors overwrite this 8.
        /// </summary>
        int mDuration = 8;
        public int Duration
        {
            get { return mDuration; }
            set { mDuration = value; }
        }

        public formDecksPerDelayStartupQuery()
        {
            InitializeComponent();
            mDuration = Globals.ActiveDocumentSettings.DocumentSettings.HolesPerDelayWindow;
        }

        public formDecksPerDelayStartupQuery(string title)
        {
            InitializeComponent();
            mDuration = Globals.ActiveDocumentSettings.DocumentSettings.HolesPerDelayWindow;
            this.Text = title;
        }

        private void formHolesPerDelayStartupQuery_Load(object sender, EventArgs e)
        {
            // The editor is filled at Load, so a Duration set before the dialog is shown is what
            // appears.
            ultraNumericEditorWindow.Value = mDuration;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            mDuration = (int)ultraNumericEditorWindow.Value;
            Globals.ActiveDocumentSettings.DocumentSettings.HolesPerDelayWindow = mDuration;
        }

        private void buttonSetDefault_Click(object sender, EventArgs e)
        {
            // Leaves Duration and the document's value unchanged.
            Globals.GlobalSettingsManager.GlobalSettings.HolesPerDelayWindow = (int)ultraNumericEditorWindow.Value;
            Globals.GlobalSettingsManager.Save();
        }

        private void NumericEditorClickOrEnter(object sender, EventArgs e)
        {
            // Selecting all on click lets typing replace the number.
            Infragistics.Win.UltraWinEditors.UltraNumericEditor numEdit = (Infragistics.Win.UltraWinEditors.UltraNumericEditor)sender;
            numEdit.SelectAll();
        }
    }
}
