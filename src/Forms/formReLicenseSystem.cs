/*
 * Asks for a new licence code after the licence check failed: shows this computer's system key (to
 * give to the supplier) and takes the licence code, which the licence system validates (and stores
 * when valid). A code it refuses is reported with the licence system's message and may be retyped;
 * Cancel gives up.
 */
using System;
using System.Windows.Forms;
using BLASTPlanSystem.Licensing;

namespace BLASTPlanSystem.Forms
{
    public partial class formReLicenseSystem : Form
    {
        public formReLicenseSystem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog; true when a valid licence code was entered.
        /// </summary>
        public static bool ReLicenseSystem()
        {
            using (formReLicenseSystem form = new formReLicenseSystem())
            {
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        private void formReLicenseSystem_Load(object sender, EventArgs e)
        {
            textBoxSystemKey.Text = LicenseSystem.GetSystemKey();
            this.ActiveControl = textBoxLicenseCode;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            eLicenseCheckReturn result = LicenseSystem.ValidateNewLicenseCode(textBoxLicenseCode.Text.Trim());
            if (result == eLicenseCheckReturn.OK)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(this, LicenseSystem.GetLicenseFailureMessage(result), Properties.Resources.LicensingLicenseInvalidCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
