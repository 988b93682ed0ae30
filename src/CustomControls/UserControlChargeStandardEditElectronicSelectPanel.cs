/*
 * A panel for choosing deck type, timing zone and primer delay, read back through properties that
 * return the combo indexes and the editor value. The deck choices come from the eDeckType names
 * added in the constructor. The timing-zone choices come from the ZTimingZone rows whenever
 * ChargeStandardDataSet is assigned. Three coloured panels and their labels start a drag carrying
 * a drag-type value when the mouse moves over them with the left button held; the drop target
 * decides what the drop does. The powder-factor button only raises PowderFactorViewRequest.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BLASTPlanSystem.Datasets;

using BLASTPlanSystem.ChargeStandard;

namespace BLASTPlanSystem.CustomControls
{
    public class UserControlChargeStandardEditElectronicSelectPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private DSChargeStandard mChargeStandardDataSet = null;

        private System.Windows.Forms.ComboBox comboBoxDeck;
        private System.Windows.Forms.GroupBox groupBoxDeck;
        private System.Windows.Forms.GroupBox groupBoxTimingZone;
        private System.Windows.Forms.ComboBox comboBoxTimingZone;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelDeckDrag;
        private System.Windows.Forms.Label labelDeckDrag;
        private System.Windows.Forms.Panel panelDetonatorDrag;
        private System.Windows.Forms.Label labelPrimerDrag;
        private System.Windows.Forms.Panel panelTimingZoneDrag;
        private System.Windows.Forms.Label labelTimingZoneDrag;
        private System.Windows.Forms.GroupBox groupBoxPrimerOffsetTiming;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorPrimerTiming;
        private System.Windows.Forms.Button buttonPFCalc;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlChargeStandardEditElectronicSelectPanel));
            this.comboBoxDeck = new System.Windows.Forms.ComboBox();
            this.groupBoxDeck = new System.Windows.Forms.GroupBox();
            this.groupBoxTimingZone = new System.Windows.Forms.GroupBox();
            this.comboBoxTimingZone = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelDeckDrag = new System.Windows.Forms.Panel();
            this.labelDeckDrag = new System.Windows.Forms.Label();
            this.panelDetonatorDrag = new System.Windows.Forms.Panel();
            this.labelPrimerDrag = new System.Windows.Forms.Label();
            this.panelTimingZoneDrag = new System.Windows.Forms.Panel();
            this.labelTimingZoneDrag = new System.Windows.Forms.Label();
            this.groupBoxPrimerOffsetTiming = new System.Windows.Forms.GroupBox();
            this.ultraNumericEditorPrimerTiming = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.buttonPFCalc = new System.Windows.Forms.Button();
            this.groupBoxDeck.SuspendLayout();
            this.groupBoxTimingZone.SuspendLayout();
            this.panelDeckDrag.SuspendLayout();
            this.panelDetonatorDrag.SuspendLayout();
            this.panelTimingZoneDrag.SuspendLayout();
            this.groupBoxPrimerOffsetTiming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorPrimerTiming)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxDeck
            // 
            resources.ApplyResources(this.comboBoxDeck, "comboBoxDeck");
            this.comboBoxDeck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeck.FormattingEnabled = true;
            this.comboBoxDeck.Name = "comboBoxDeck";
            // 
            // groupBoxDeck
            // 
            resources.ApplyResources(this.groupBoxDeck, "groupBoxDeck");
            this.groupBoxDeck.Controls.Add(this.comboBoxDeck);
            this.groupBoxDeck.Name = "groupBoxDeck";
            this.groupBoxDeck.TabStop = false;
            // 
            // groupBoxTimingZone
            // 
            resources.ApplyResources(this.groupBoxTimingZone, "groupBoxTimingZone");
            this.groupBoxTimingZone.Controls.Add(this.comboBoxTimingZone);
            this.groupBoxTimingZone.Name = "groupBoxTimingZone";
            this.groupBoxTimingZone.TabStop = false;
            // 
            // comboBoxTimingZone
            // 
            resources.ApplyResources(this.comboBoxTimingZone, "comboBoxTimingZone");
            this.comboBoxTimingZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimingZone.FormattingEnabled = true;
            this.comboBoxTimingZone.Name = "comboBoxTimingZone";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelDeckDrag
            // 
            resources.ApplyResources(this.panelDeckDrag, "panelDeckDrag");
            this.panelDeckDrag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelDeckDrag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDeckDrag.Controls.Add(this.labelDeckDrag);
            this.panelDeckDrag.Name = "panelDeckDrag";
            this.panelDeckDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDeckDrag_MouseMove);
            // 
            // labelDeckDrag
            // 
            resources.ApplyResources(this.labelDeckDrag, "labelDeckDrag");
            this.labelDeckDrag.Name = "labelDeckDrag";
            this.labelDeckDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDeckDrag_MouseMove);
            // 
            // panelDetonatorDrag
            // 
            resources.ApplyResources(this.panelDetonatorDrag, "panelDetonatorDrag");
            this.panelDetonatorDrag.BackColor = System.Drawing.Color.OrangeRed;
            this.panelDetonatorDrag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDetonatorDrag.Controls.Add(this.labelPrimerDrag);
            this.panelDetonatorDrag.Name = "panelDetonatorDrag";
            this.panelDetonatorDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelPrimerDrag_MouseMove);
            // 
            // labelPrimerDrag
            // 
            resources.ApplyResources(this.labelPrimerDrag, "labelPrimerDrag");
            this.labelPrimerDrag.Name = "labelPrimerDrag";
            this.labelPrimerDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelPrimerDrag_MouseMove);
            // 
            // panelTimingZoneDrag
            // 
            resources.ApplyResources(this.panelTimingZoneDrag, "panelTimingZoneDrag");
            this.panelTimingZoneDrag.BackColor = System.Drawing.Color.Gold;
            this.panelTimingZoneDrag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTimingZoneDrag.Controls.Add(this.labelTimingZoneDrag);
            this.panelTimingZoneDrag.Name = "panelTimingZoneDrag";
            this.panelTimingZoneDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTimingZoneDrag_MouseMove);
            // 
            // labelTimingZoneDrag
            // 
            resources.ApplyResources(this.labelTimingZoneDrag, "labelTimingZoneDrag");
            this.labelTimingZoneDrag.Name = "labelTimingZoneDrag";
            this.labelTimingZoneDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTimingZoneDrag_MouseMove);
            // 
            // groupBoxPrimerOffsetTiming
            // 
            resources.ApplyResources(this.groupBoxPrimerOffsetTiming, "groupBoxPrimerOffsetTiming");
            this.groupBoxPrimerOffsetTiming.Controls.Add(this.ultraNumericEditorPrimerTiming);
            this.groupBoxPrimerOffsetTiming.Name = "groupBoxPrimerOffsetTiming";
            this.groupBoxPrimerOffsetTiming.TabStop = false;
            // 
            // ultraNumericEditorPrimerTiming
            // 
            resources.ApplyResources(this.ultraNumericEditorPrimerTiming, "ultraNumericEditorPrimerTiming");
            this.ultraNumericEditorPrimerTiming.FormatString = "###0";
            this.ultraNumericEditorPrimerTiming.MaxValue = 1000;
            this.ultraNumericEditorPrimerTiming.MinValue = 0;
            this.ultraNumericEditorPrimerTiming.Name = "ultraNumericEditorPrimerTiming";
            this.ultraNumericEditorPrimerTiming.PromptChar = ' ';
            this.ultraNumericEditorPrimerTiming.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorPrimerTiming.Click += new System.EventHandler(this.ultraNumericEditorPrimerTiming_ClickOrEnter);
            this.ultraNumericEditorPrimerTiming.Enter += new System.EventHandler(this.ultraNumericEditorPrimerTiming_ClickOrEnter);
            // 
            // buttonPFCalc
            // 
            resources.ApplyResources(this.buttonPFCalc, "buttonPFCalc");
            this.buttonPFCalc.Name = "buttonPFCalc";
            this.buttonPFCalc.UseVisualStyleBackColor = true;
            this.buttonPFCalc.Click += new System.EventHandler(this.buttonPFCalc_Click);
            // 
            // UserControlChargeStandardEditElectronicSelectPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonPFCalc);
            this.Controls.Add(this.groupBoxPrimerOffsetTiming);
            this.Controls.Add(this.panelTimingZoneDrag);
            this.Controls.Add(this.panelDetonatorDrag);
            this.Controls.Add(this.panelDeckDrag);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxTimingZone);
            this.Controls.Add(this.groupBoxDeck);
            this.Name = "UserControlChargeStandardEditElectronicSelectPanel";
            this.groupBoxDeck.ResumeLayout(false);
            this.groupBoxTimingZone.ResumeLayout(false);
            this.panelDeckDrag.ResumeLayout(false);
            this.panelDeckDrag.PerformLayout();
            this.panelDetonatorDrag.ResumeLayout(false);
            this.panelDetonatorDrag.PerformLayout();
            this.panelTimingZoneDrag.ResumeLayout(false);
            this.panelTimingZoneDrag.PerformLayout();
            this.groupBoxPrimerOffsetTiming.ResumeLayout(false);
            this.groupBoxPrimerOffsetTiming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorPrimerTiming)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public DSChargeStandard ChargeStandardDataSet
        {
            get { return mChargeStandardDataSet; }
            set
            {
                // Names are added in row order, so a combo index equals a row position. Assigning
                // null leaves the previous items in place, and a table with no rows would make the
                // SelectedIndex = 0 line fail.
                mChargeStandardDataSet = value;
                if (mChargeStandardDataSet != null)
                {
                    this.comboBoxTimingZone.Items.Clear();
                    for (int i = 0; i < mChargeStandardDataSet.ZTimingZone.Rows.Count; i++)
                    {
                        this.comboBoxTimingZone.Items.Add(((DSChargeStandard.ZTimingZoneRow)mChargeStandardDataSet.ZTimingZone.Rows[i]).ZTimingZoneName);
                    }
                    this.comboBoxTimingZone.SelectedIndex = 0;
                }
            }
        }
        public ChargeStandardGlobals.eDeckType DeckTypeSelected
        {
            // Casts the combo index straight to the enum, relying on the items being the eDeckType
            // names exactly as the constructor added them.
            get { return (ChargeStandardGlobals.eDeckType)this.comboBoxDeck.SelectedIndex; }
        }
        public long TimingZoneSelected
        {
            // Returns a position in the ZTimingZone rows, not a stored id, and returns -1 if
            // nothing is selected.
            get { return (long)this.comboBoxTimingZone.SelectedIndex; }
        }
        public Int32 PrimerTiming
        {
            // The editor keeps the value between 0 and 1000 and shows it as a whole number.
            get { return (Int32)this.ultraNumericEditorPrimerTiming.Value; }
        }
        public event EventHandler PowderFactorViewRequest;

        public UserControlChargeStandardEditElectronicSelectPanel()
        {
            InitializeComponent();
            this.comboBoxDeck.Items.Clear();
            string[] a = Enum.GetNames(typeof(ChargeStandardGlobals.eDeckType));
            for (int i = 0; i < a.Length; i++) this.comboBoxDeck.Items.Add(a[i]);
            this.comboBoxDeck.SelectedIndex = 0;
        }

        private void panelDeckDrag_MouseMove(object sender, MouseEventArgs e)
        {
            // Control.MouseButtons reads the live button state, so merely passing over the panel
            // starts nothing. DoDragDrop does not return until the drop completes or is cancelled.
            if (Control.MouseButtons == MouseButtons.Left)
            {
                // Begin dragging.
                this.DoDragDrop(UserControlChargeStandardEdit.eChargeDragType.Deck, DragDropEffects.Copy);
            }
        }

        private void panelTimingZoneDrag_MouseMove(object sender, MouseEventArgs e)
        {
            // Unlike the deck and primer drags, this one offers only Link, so a drop target must
            // allow Link to accept it.
            if (Control.MouseButtons == MouseButtons.Left)
            {
                // Begin dragging.
                this.DoDragDrop(UserControlChargeStandardEdit.eChargeDragType.TimingZone, DragDropEffects.Link);
            }
        }

        private void panelPrimerDrag_MouseMove(object sender, MouseEventArgs e)
        {
            if (Control.MouseButtons == MouseButtons.Left)
            {
                // Begin dragging.
                this.DoDragDrop(UserControlChargeStandardEdit.eChargeDragType.Primer, DragDropEffects.Copy);
            }
        }

        private void ultraNumericEditorPrimerTiming_ClickOrEnter(object sender, EventArgs e)
        {
            // Selecting the whole value on click or focus lets typed digits replace it instead of
            // being inserted into it.
            this.ultraNumericEditorPrimerTiming.SelectAll();
        }

        private void buttonPFCalc_Click(object sender, EventArgs e)
        {
            // With no subscribers, clicking the button does nothing.
            if (PowderFactorViewRequest != null) this.PowderFactorViewRequest(this, new System.EventArgs());    // Display powder factor view.
        }
    }
}
