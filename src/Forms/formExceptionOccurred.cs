/*
 * Shows an exception's trace text in a dialog: one button closes only this dialog, the other calls
 * Application.Exit to quit the whole application.
 */
using System;
using System.Windows.Forms;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Forms
{
    public partial class formExceptionOccurred : Form
    {

        public formExceptionOccurred(Exception ex)
        {
            InitializeComponent();
            textBox1.Text = Log.ExceptionTrace(ex);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
