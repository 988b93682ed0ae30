/*
 * Shown (modal) by the main form while the USB licence key is missing; the main form's licence timer
 * hides it again once the key validates. Exit quits the program.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
    public partial class formUSBDongle : Form
    {
        public formUSBDongle()
        {
            InitializeComponent();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
