using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Lists the document's XY/Z zone usages, all checked, for the firing playback. After OK the
    /// checked ones are in SelectedTimingObjects, and AllTimingObjects tells whether none was left out.
    /// </summary>
    public partial class formSelectTimingObjectsForPlayback : Form
    {
        private bpDocumentSettings mDocSettings = null;
        private List<classXYZZoneUsage> mSelectedTimingObjects = new List<classXYZZoneUsage>();
        private bool mAllTimingObjects = true;

        public formSelectTimingObjectsForPlayback(bpDocumentSettings docSettings)
        {
            InitializeComponent();
            mDocSettings = docSettings;
        }

        public bool AllTimingObjects
        {
            get { return mAllTimingObjects; }
        }

        public List<classXYZZoneUsage> SelectedTimingObjects
        {
            get { return mSelectedTimingObjects; }
        }

        private void formSelectTimingObjectsForPlayback_Load(object sender, EventArgs e)
        {
            checkedListBoxTimingObjects.Items.AddRange(classXYZZoneUsage.BuildMasterXYZZonesUsageList(mDocSettings).ToArray());
            for (int i = 0; i < checkedListBoxTimingObjects.Items.Count; i++)
            {
                checkedListBoxTimingObjects.SetItemChecked(i, true);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (checkedListBoxTimingObjects.CheckedItems.Count > 0)
            {
                mSelectedTimingObjects.Clear();
                foreach (classXYZZoneUsage xyzZoneUsage in checkedListBoxTimingObjects.CheckedItems)
                {
                    mSelectedTimingObjects.Add(xyzZoneUsage);
                }
                mAllTimingObjects = (mSelectedTimingObjects.Count == checkedListBoxTimingObjects.Items.Count);
                DialogResult = DialogResult.OK;
            }
            else
            {
                // Keeps the dialog open, as the OK button would otherwise close it.
                DialogResult = DialogResult.None;
                MessageBox.Show(Properties.Resources.SelTimingObjectsForPlaybackMustShow);
            }
        }
    }
}
