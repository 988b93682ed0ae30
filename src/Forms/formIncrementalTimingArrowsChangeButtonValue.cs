/*
 * Modal dialog that edits one integer: the value is shown in a spin box at load and copied back to
 * Value only when OK is clicked, so Cancel leaves Value as it was passed in.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
	public partial class formIncrementalTimingArrowsChangeButtonValue : Form
	{
		private int mValue = 0;

		public formIncrementalTimingArrowsChangeButtonValue(int value)
		{
			InitializeComponent();
			mValue = value;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				mValue = (int)numericUpDown1.Value;
			}
			catch
			{
			}
		}

		private void formIncrementalTimingArrowsChangeButtonValue_Load(object sender, EventArgs e)
		{
			// The spin box accepts -10000 to 10000, and a value outside that range throws here.
			numericUpDown1.Value = (decimal)mValue;
		}


		public int Value
		{
			get
			{
				return mValue;
			}
			set
			{
				mValue = value;
			}
		}

	}
}
