/*
 * Modal choice between applying a tie change to all selected ties or to only one: each button
 * records its choice and closes the dialog with OK, while the Cancel button closes it with Cancel.
 */
using System;
using System.Windows.Forms;


namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// A form allowing the user to select whether to apply changes to all the selected ties or just one.
    /// The selected value is accessed using the ChangeType property.
    /// </summary>
    public partial class formQueryTieChange : Form
    {
        #region Enumerations
        /// <summary>
        /// The types of change to apply
        /// </summary>
        public enum eChangeType
        {
            All = 0,
            One = 1
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Defaults to All, and Cancel leaves it unchanged, so callers should check the dialog
        /// result before reading ChangeType.
        /// </summary>
        private eChangeType mChangeType = eChangeType.All;
        #endregion

        #region Properties
        public eChangeType ChangeType
        {
            get { return mChangeType; }
            set { mChangeType = value; }
        }
        #endregion

        #region Constructors & Destructors
        public formQueryTieChange()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void formQueryTieChange_Load(object sender, EventArgs e)
        {

        }

        private void buttonAll_Click(object sender, EventArgs e)
        {
            this.mChangeType = eChangeType.All;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonOne_Click(object sender, EventArgs e)
        {
            this.mChangeType = eChangeType.One;
            this.DialogResult = DialogResult.OK;
        }
        #endregion


    }
}
