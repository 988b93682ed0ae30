/*
 * Dialog that lets the user pick one timing object type and one or more free XYZ zones. On load,
 * the checked list is filled from the zones that classXYZZoneUsage reports as free. The radio
 * buttons keep NewTimingObjectType in step, starting at the contour type to match the button
 * checked by default. Clicking OK copies the checked zones into SelectedXYZZonesUsage, and the
 * caller reads both properties after the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem.Forms
{
	public partial class formAddNewTimingObject : Form
	{
		private bpDocumentSettings mDocSettings = null;
		private List<classXYZZoneUsage> mSelectedXYZZonesUsage = new List<classXYZZoneUsage>();
		private Type mNewTimingObjectType = typeof(bpEDCalcContourLine);


		public formAddNewTimingObject(bpDocumentSettings docSettings)
		{
			InitializeComponent();
			mDocSettings = docSettings;
		}

		private void formAddNewTimingObject_Load(object sender, EventArgs e)
		{
			this.SuspendLayout();
			try
			{
				List<classXYZZoneUsage> xyzzoneslist = classXYZZoneUsage.BuildFreeZonesXYZZonesUsageList(mDocSettings);
				checkedListBoxXYZZones.DataSource = xyzzoneslist;
			}
			finally
			{
				this.ResumeLayout();
			}
		}

		private void radioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonContour.Checked)
			{
				mNewTimingObjectType = typeof(bpEDCalcContourLine);
			}
			else if (radioButtonInfiniteCross.Checked)
			{
				mNewTimingObjectType = typeof(bpEDCalcInfiniteCross);
			}
			else if (radioButtonEgg.Checked)
			{
				mNewTimingObjectType = typeof(bpEDCalcEgg);
			}
			else
			{
				// Any state not matched above falls to the incremental arrows type. The handler
				// fires for both the button being cleared and the one being set, and each call
				// reads the current state.
				mNewTimingObjectType = typeof(bpEDCalcIncrementalTimingArrows);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			bool error = false;

			if (checkedListBoxXYZZones.CheckedItems.Count > 0)
			{
				mSelectedXYZZonesUsage.Clear();
				foreach (object item in checkedListBoxXYZZones.CheckedItems)
				{
					if (item is classXYZZoneUsage)
					{
						mSelectedXYZZonesUsage.Add(item as classXYZZoneUsage);
					}
				}
				error = true;
			}

			// With nothing checked, DialogResult.None cancels the close that the OK button's own
			// DialogResult would cause, so the dialog stays open after the message.
			if (!error)
			{
				DialogResult = DialogResult.None;
				MessageBox.Show(Resources.ErrorMustHaveXYZComboSelected);
			}

		}

		public List<classXYZZoneUsage> SelectedXYZZonesUsage
		{
			get
			{
				return mSelectedXYZZonesUsage;
			}
			set
			{
				mSelectedXYZZonesUsage = value;
			}
		}

		public Type NewTimingObjectType
		{
			get
			{
				return mNewTimingObjectType;
			}
			set
			{
				mNewTimingObjectType = value;
			}
		}

	}
}
