/*
 * Shows a dialog that lists zone-usage entries built from the document settings, with all of them
 * checked on load. Pressing OK copies the checked entries into SelectedTimingObjects, and the
 * dialog refuses to close while none are checked. A check change does not rebuild the list at
 * once. It starts a 50 ms timer, and the timer's tick rebuilds the items from the master list in
 * master order. The rebuild keeps every checked entry plus any unchecked entry that shares a ZZone
 * with a checked one, then rechecks the earlier selection. The ItemCheck handler is detached
 * during the rebuild so that the code's own check changes do not re-arm the timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Datasets;

namespace BLASTPlanSystem.Forms
{
    public class formSelectXYZZonesToShowForContoursAndRelief : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private bpDocumentSettings mDocSettings = null;

        /// <summary>
        /// Starts empty and is filled only when OK succeeds, so callers should read it only after
        /// an OK result.
        /// </summary>
        private List<classXYZZoneUsage> mSelectedTimingObjects = new List<classXYZZoneUsage>();
        /// <summary>
        /// Built once in Load and never changed afterwards; every rebuild in the tick draws its
        /// items and their order from this list.
        /// </summary>
        private List<classXYZZoneUsage> mMasterXYZZonesList = null;

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckedListBox checkedListBoxTimingObjects;
        private System.Windows.Forms.Timer timerRefreshObjects;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSelectXYZZonesToShowForContoursAndRelief));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkedListBoxTimingObjects = new System.Windows.Forms.CheckedListBox();
            this.timerRefreshObjects = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkedListBoxTimingObjects
            // 
            resources.ApplyResources(this.checkedListBoxTimingObjects, "checkedListBoxTimingObjects");
            this.checkedListBoxTimingObjects.CheckOnClick = true;
            this.checkedListBoxTimingObjects.FormattingEnabled = true;
            this.checkedListBoxTimingObjects.Name = "checkedListBoxTimingObjects";
            this.checkedListBoxTimingObjects.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxTimingObjects_ItemCheck);
            // 
            // timerRefreshObjects
            // 
            this.timerRefreshObjects.Interval = 50;
            this.timerRefreshObjects.Tick += new System.EventHandler(this.timerRefreshObjects_Tick);
            // 
            // formSelectXYZZonesToShowForContoursAndRelief
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkedListBoxTimingObjects);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formSelectXYZZonesToShowForContoursAndRelief";
            this.Load += new System.EventHandler(this.formSelectZTimingZone_Load);
            this.ResumeLayout(false);

        }
        #region "Properties"
            public List<classXYZZoneUsage> SelectedTimingObjects
            {
                get { return mSelectedTimingObjects; }
                set { mSelectedTimingObjects = value; }
            }
        #endregion

        public formSelectXYZZonesToShowForContoursAndRelief(bpDocumentSettings docSettings)
        {
            InitializeComponent();
            mDocSettings = docSettings;
        }

        private void formSelectZTimingZone_Load(object sender, EventArgs e)
        {
            // The settings passed to the constructor must already be set, because the master list
            // is built only here.
            mMasterXYZZonesList = classXYZZoneUsage.BuildMasterXYZZonesUsageList(mDocSettings);
            checkedListBoxTimingObjects.Items.AddRange(mMasterXYZZonesList.ToArray());
            for (int i = 0; i < mMasterXYZZonesList.Count; i++)
            {
                // Each SetItemChecked call raises ItemCheck and arms the timer, so one tick
                // follows the load. With everything checked, that tick re-adds every entry and
                // rechecks them all.
                checkedListBoxTimingObjects.SetItemChecked(i, true);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing checked, setting DialogResult back to None overrides the OK button's
            // own result, so the dialog stays open after the message.
            if (checkedListBoxTimingObjects.CheckedItems.Count > 0)
            {
                // Clearing first means pressing OK again replaces the selection instead of
                // appending duplicates.
                mSelectedTimingObjects.Clear();
                foreach (classXYZZoneUsage xyzzuse in checkedListBoxTimingObjects.CheckedItems)
                {
                    mSelectedTimingObjects.Add(xyzzuse);
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.None;
                MessageBox.Show(BLASTPlanSystem.Properties.Resources.SelXYZContourReliefMustSelect);
            }
        }

        // cut down on processing by doing this timer thing. Normally list of items in the list will not exceed about 20 so not
        // too bad anyway.
        private void checkedListBoxTimingObjects_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new check state is applied, so reading the checks here
            // would see the old state. Arming the timer defers the rebuild until the change has
            // landed, and several quick clicks inside 50 ms lead to a single tick.
            checkedListBoxTimingObjects.ItemCheck -= checkedListBoxTimingObjects_ItemCheck;
            try
            {
                this.timerRefreshObjects.Enabled = true;
            }
            finally
            {
                checkedListBoxTimingObjects.ItemCheck += checkedListBoxTimingObjects_ItemCheck;
            }
        }
        // for when checks are changed
        // we can't add items to the X, add items for existing checks to Y unless the checked item is a Y
        // and then remove items from the list of X that don't have a Y anymore
        // first we record anything that is already checked then clear all checked items
        // then we add the Y's that are checked and the corresponding X's if they are included in the tab order
        // then we recheck the ones that were previously checked
        private void timerRefreshObjects_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes each burst of changes produce one tick rather than a
            // repeating one.
            this.timerRefreshObjects.Enabled = false;
            // Detaching the handler stops the unchecking, clearing and rechecking below from
            // re-arming the timer.
            checkedListBoxTimingObjects.ItemCheck -= checkedListBoxTimingObjects_ItemCheck;
            try
            {
                List<classXYZZoneUsage> thePreviouslyChecked = new List<classXYZZoneUsage>();
                for (int check = 0; check < this.checkedListBoxTimingObjects.Items.Count; check++)
                {
                    if (checkedListBoxTimingObjects.GetItemChecked(check))
                        thePreviouslyChecked.Add((classXYZZoneUsage)checkedListBoxTimingObjects.Items[check]);
                }

                for (int check = 0; check < this.checkedListBoxTimingObjects.Items.Count; check++)
                {
                    checkedListBoxTimingObjects.SetItemChecked(check, false);
                }
                // Example: the master list holds A (ZZone 1), B (ZZone 1) and C (ZZone 2), and
                // only A is checked. Then ySelected is [1], the rebuilt list is A and B with C
                // dropped, and A alone is rechecked. If nothing is checked, the full master list
                // is restored.
                if (thePreviouslyChecked.Count > 0)
                {
                    List<int> ySelected = new List<int>();
                    foreach (classXYZZoneUsage xuse in thePreviouslyChecked)
                    {
                        ySelected.Add(xuse.ZZone);
                    }
                    checkedListBoxTimingObjects.Items.Clear();
                    foreach (classXYZZoneUsage m in this.mMasterXYZZonesList)
                    {
                        if (thePreviouslyChecked.Contains(m))
                        {
                            checkedListBoxTimingObjects.Items.Add(m);
                        }
                        else
                        {
                            if (ySelected.Contains(m.ZZone)) checkedListBoxTimingObjects.Items.Add(m);
                        }
                    }
                }
                else
                {
                    checkedListBoxTimingObjects.Items.Clear();
                    checkedListBoxTimingObjects.Items.AddRange(mMasterXYZZonesList.ToArray());
                }

                // Entries are found again by IndexOf on the rebuilt items, and any entry that
                // cannot be found is skipped rather than indexed.
                foreach (object o in thePreviouslyChecked)
                {
                    int loc = checkedListBoxTimingObjects.Items.IndexOf(o);
                    if (loc < 0) continue;
                    checkedListBoxTimingObjects.SetItemChecked(loc, true);
                }
            }
            finally
            {
                checkedListBoxTimingObjects.ItemCheck += checkedListBoxTimingObjects_ItemCheck;
            }
        }
    }
}
