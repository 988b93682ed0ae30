/*
 * Fills a checked list with the document's timing calculation objects when the form loads, and
 * copies the checked ones into a list the caller reads after OK. The settings passed to the
 * constructor are read only at Load, and OK with nothing checked keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem.Forms
{
    public class formSelectTimingObjectsToShow : Form
    {
        private Button buttonOK;
        private Button buttonCancel;
        private CheckedListBox checkedListBoxTimingObjects;
        private System.ComponentModel.IContainer components = null;

        private bpDocumentSettings mDocSettings = null;
        /// <summary>
        /// Starts empty, so a caller reading it after Cancel gets an empty list unless the setter
        /// replaced it.
        /// </summary>
        private List<object> mSelectedTimingObjects = new List<object>();

        public formSelectTimingObjectsToShow(bpDocumentSettings docSettings)
        {
            InitializeComponent();
            mDocSettings = docSettings;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formSelectTimingObjectsToShow));
            buttonOK = new Button();
            buttonCancel = new Button();
            checkedListBoxTimingObjects = new CheckedListBox();
            SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // checkedListBoxTimingObjects
            // 
            resources.ApplyResources(checkedListBoxTimingObjects, "checkedListBoxTimingObjects");
            checkedListBoxTimingObjects.CheckOnClick = true;
            checkedListBoxTimingObjects.FormattingEnabled = true;
            checkedListBoxTimingObjects.Name = "checkedListBoxTimingObjects";
            // 
            // formSelectTimingObjectsToShow
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(checkedListBoxTimingObjects);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "formSelectTimingObjectsToShow";
            Load += new EventHandler(formSelectZTimingZone_Load);
            ResumeLayout(false);
        }

        private void formSelectZTimingZone_Load(object sender, EventArgs e)
        {
            // The objects themselves become items, so the list shows their ToString text and
            // CheckedItems returns the same instances.
            checkedListBoxTimingObjects.Items.AddRange(mDocSettings.ElectronicTimingCalculate.TimingCalculationObjects.ToArray());
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if(checkedListBoxTimingObjects.CheckedItems.Count > 0)
            {
                // Cleared first so earlier contents are dropped.
                mSelectedTimingObjects.Clear();
                foreach(object theObject in checkedListBoxTimingObjects.CheckedItems)
                {
                    mSelectedTimingObjects.Add(theObject);
                }
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The OK button's DialogResult would otherwise close the form after Click, so
                // setting None keeps the dialog open.
                DialogResult = DialogResult.None;
                MessageBox.Show(Resources.SelTimingObjectsToShowMustSelect);
            }
        }

        public List<object> SelectedTimingObjects { get { return mSelectedTimingObjects; } set { mSelectedTimingObjects = value; } }
    }
}
