/*
 * Shows the timing zones used in the document's settings as a checked list and hands the ticked
 * zone ids back to the caller. The constructor fetches the settings object for the given document.
 * Load fills the hidden zone table and the list in the same order, and the OK handler relies on
 * that shared order to turn checked list positions back into ids. Pressing OK with nothing ticked
 * keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Forms
{
    public partial class formSelectZTimingZonesForSurfaces : Form
    {
        private VectorDraw.Professional.vdObjects.vdDocument mDoc = null;
        private BLASTPlanSystem.Globals.bpDocumentSettings mDocSettings = null;
        
        /// <summary>
        /// Holds the result after OK; it is cleared and refilled each time OK is pressed, so a list
        /// passed in through the setter is overwritten, not merged.
        /// </summary>
        private List<int> mZTimingZonesToDisplay = new List<int>();

        public List<int> ZTimingZonesToDisplay
        {
            get { return mZTimingZonesToDisplay; }
            set { mZTimingZonesToDisplay = value; }
        }

        public formSelectZTimingZonesForSurfaces(VectorDraw.Professional.vdObjects.vdDocument doc)
        {
            InitializeComponent();
            mDoc = doc;
            mDocSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(mDoc);
        }

        /// <summary>
        /// Each zone becomes one table row and one list entry at the same index, shown as
        /// "id-name"; both are cleared first so a repeated load starts empty.
        /// </summary>
        private void formSelectZTimingZonesForSurfaces_Load(object sender, EventArgs e)
        {
            List<long> zList = classXYZZoneUsage.GetZZonesUsedList(mDocSettings);
            this.dataSetZZones.Clear();
            this.checkedListBoxZTimingZonesInUse.Items.Clear();
            DataRow dr;
            foreach (long l in zList)
            {
                dr = this.dataSetZZones.Tables[0].NewRow();
                dr[0] = l;
                dr[1] = mDocSettings.ChargeStandardLookup.GetZTimingZoneName(l);
                this.dataSetZZones.Tables[0].Rows.Add(dr);
                this.checkedListBoxZTimingZonesInUse.Items.Add(((long)dr[0]).ToString() + "-" + (string)dr[1]);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.mZTimingZonesToDisplay.Clear();
            for (int loop = 0; loop < this.checkedListBoxZTimingZonesInUse.Items.Count; loop++)
            {
                if (this.checkedListBoxZTimingZonesInUse.GetItemChecked(loop))
                {
                    // The row index equals the list index because Load added both together; the
                    // long id is narrowed to int for the result list.
                    this.mZTimingZonesToDisplay.Add((int)((long)this.dataSetZZones.Tables[0].Rows[loop][0]));
                }
            }
            if (!(this.mZTimingZonesToDisplay.Count > 0))
            {
                MessageBox.Show(Properties.Resources.SelZTimeZoneForSurfacesMustSelect);
                // The OK button's DialogResult would otherwise close the form; resetting it to
                // None keeps the dialog open so the user can tick a zone.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                // Mono closes a dialog as soon as the button's own DialogResult is set, so OK is set here.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
