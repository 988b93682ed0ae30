/*
 * A modal dialog that edits one document's settings object: measurement units, default hole drop
 * type, two relief values, and a blaster or system type for the document's electronic detonator
 * type. The constructor fetches the settings and fills the three hardware combo boxes. The Load
 * handler then copies the settings into the controls and shows at most one hardware group. OK
 * writes the values back and checks the new hardware type against the hookup sequences inside an
 * undo group. If that check fails, the change is rolled back and the dialog stays open.
 */
using System;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
	/// <summary>
	/// Summary description for formAdvancedDocumentSettings.
	/// </summary>
	public class formAdvancedDocumentSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBoxDropType;
		/// <summary>
		/// Document whose undo history wraps each hardware type change made on OK.
		/// </summary>
		private VectorDraw.Professional.vdObjects.vdDocument mDoc = null;
		private System.Windows.Forms.RadioButton radioButtonDropAngle;
		private System.Windows.Forms.RadioButton radioButtonDropDip;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ComboBox comboBoxDefaultMeasurementUnits;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorReliefPercentageBatchFactor;
		private System.Windows.Forms.Label label4;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditorReliefStepsMilliseconds;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Settings object for mDoc; it is read in LoadDetailsFromDocument and written in
		/// SaveDetailsToDocument.
		/// </summary>
		private BLASTPlanSystem.Globals.bpDocumentSettings mDocSettings = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.GroupBox gbGalmevoBlasterModel;
		private System.Windows.Forms.FlowLayoutPanel flGalmevoHardware;
		private System.Windows.Forms.ComboBox cbGalmevoBlaster;
		private System.Windows.Forms.GroupBox gbQuaronexBlasterModel;
		private System.Windows.Forms.FlowLayoutPanel flQuaronexHardware;
		private System.Windows.Forms.ComboBox cbQuaronexConfiguration;
		private System.Windows.Forms.GroupBox gbDBSystemType;
		private System.Windows.Forms.FlowLayoutPanel flDBSystemType;
		private System.Windows.Forms.ComboBox cbDBSystemType;


		public formAdvancedDocumentSettings(VectorDraw.Professional.vdObjects.vdDocument doc)
		{
			mDoc = doc;
			// Fetched before the controls exist; nothing reads it until the Load event runs
			// LoadDetailsFromDocument.
			mDocSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(mDoc);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The lists are filled here, before Load, so that LoadDetailsFromDocument can select
            // by index. The enum value cast to int is used as the index, so each names array must
            // keep the order of its enum.
            cbGalmevoBlaster.Items.AddRange(BLASTPlanSystem.Globals.GlobalDefines.GALMEVO_BLASTER_NAMES);
            cbQuaronexConfiguration.Items.AddRange(BLASTPlanSystem.Globals.GlobalDefines.QUARONEX_BLASTER_NAMES);
            cbDBSystemType.Items.AddRange(BLASTPlanSystem.Globals.GlobalDefines.DB_SYSTEM_NAMES);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAdvancedDocumentSettings));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxDefaultMeasurementUnits = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxDropType = new System.Windows.Forms.GroupBox();
            this.radioButtonDropAngle = new System.Windows.Forms.RadioButton();
            this.radioButtonDropDip = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.ultraNumericEditorReliefPercentageBatchFactor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label14 = new System.Windows.Forms.Label();
            this.ultraNumericEditorReliefStepsMilliseconds = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbDBSystemType = new System.Windows.Forms.GroupBox();
            this.flDBSystemType = new System.Windows.Forms.FlowLayoutPanel();
            this.cbDBSystemType = new System.Windows.Forms.ComboBox();
            this.gbQuaronexBlasterModel = new System.Windows.Forms.GroupBox();
            this.flQuaronexHardware = new System.Windows.Forms.FlowLayoutPanel();
            this.cbQuaronexConfiguration = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gbGalmevoBlasterModel = new System.Windows.Forms.GroupBox();
            this.flGalmevoHardware = new System.Windows.Forms.FlowLayoutPanel();
            this.cbGalmevoBlaster = new System.Windows.Forms.ComboBox();
            this.groupBoxDropType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorReliefPercentageBatchFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorReliefStepsMilliseconds)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbDBSystemType.SuspendLayout();
            this.flDBSystemType.SuspendLayout();
            this.gbQuaronexBlasterModel.SuspendLayout();
            this.flQuaronexHardware.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gbGalmevoBlasterModel.SuspendLayout();
            this.flGalmevoHardware.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboBoxDefaultMeasurementUnits
            // 
            this.comboBoxDefaultMeasurementUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultMeasurementUnits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDefaultMeasurementUnits, "comboBoxDefaultMeasurementUnits");
            this.comboBoxDefaultMeasurementUnits.Name = "comboBoxDefaultMeasurementUnits";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBoxDropType
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.groupBoxDropType, 2);
            this.groupBoxDropType.Controls.Add(this.radioButtonDropAngle);
            this.groupBoxDropType.Controls.Add(this.radioButtonDropDip);
            this.groupBoxDropType.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.groupBoxDropType, "groupBoxDropType");
            this.groupBoxDropType.Name = "groupBoxDropType";
            this.groupBoxDropType.TabStop = false;
            // 
            // radioButtonDropAngle
            // 
            resources.ApplyResources(this.radioButtonDropAngle, "radioButtonDropAngle");
            this.radioButtonDropAngle.BackColor = System.Drawing.Color.White;
            this.radioButtonDropAngle.Name = "radioButtonDropAngle";
            this.radioButtonDropAngle.UseVisualStyleBackColor = false;
            // 
            // radioButtonDropDip
            // 
            resources.ApplyResources(this.radioButtonDropDip, "radioButtonDropDip");
            this.radioButtonDropDip.BackColor = System.Drawing.Color.White;
            this.radioButtonDropDip.Checked = true;
            this.radioButtonDropDip.Name = "radioButtonDropDip";
            this.radioButtonDropDip.TabStop = true;
            this.radioButtonDropDip.UseVisualStyleBackColor = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BLASTPlanSystem.Properties.Resources.BitmapDipOrAngle;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tableLayoutPanel3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.ultraNumericEditorReliefPercentageBatchFactor, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label14, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.ultraNumericEditorReliefStepsMilliseconds, 1, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ultraNumericEditorReliefPercentageBatchFactor
            // 
            resources.ApplyResources(this.ultraNumericEditorReliefPercentageBatchFactor, "ultraNumericEditorReliefPercentageBatchFactor");
            this.ultraNumericEditorReliefPercentageBatchFactor.FormatString = "##0.0";
            this.ultraNumericEditorReliefPercentageBatchFactor.MaxValue = 99.9D;
            this.ultraNumericEditorReliefPercentageBatchFactor.MinValue = 0.1D;
            this.ultraNumericEditorReliefPercentageBatchFactor.Name = "ultraNumericEditorReliefPercentageBatchFactor";
            this.ultraNumericEditorReliefPercentageBatchFactor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.ultraNumericEditorReliefPercentageBatchFactor.PromptChar = ' ';
            this.ultraNumericEditorReliefPercentageBatchFactor.Click += new System.EventHandler(this.NumericEditorClick_ClickOrEnter);
            this.ultraNumericEditorReliefPercentageBatchFactor.Enter += new System.EventHandler(this.NumericEditorClick_ClickOrEnter);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // ultraNumericEditorReliefStepsMilliseconds
            // 
            resources.ApplyResources(this.ultraNumericEditorReliefStepsMilliseconds, "ultraNumericEditorReliefStepsMilliseconds");
            this.ultraNumericEditorReliefStepsMilliseconds.FormatString = "####0";
            this.ultraNumericEditorReliefStepsMilliseconds.MaxValue = 1000;
            this.ultraNumericEditorReliefStepsMilliseconds.MinValue = 1;
            this.ultraNumericEditorReliefStepsMilliseconds.Name = "ultraNumericEditorReliefStepsMilliseconds";
            this.ultraNumericEditorReliefStepsMilliseconds.PromptChar = ' ';
            this.ultraNumericEditorReliefStepsMilliseconds.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorReliefStepsMilliseconds.Value = 1;
            this.ultraNumericEditorReliefStepsMilliseconds.Click += new System.EventHandler(this.NumericEditorClick_ClickOrEnter);
            this.ultraNumericEditorReliefStepsMilliseconds.Enter += new System.EventHandler(this.NumericEditorClick_ClickOrEnter);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gbDBSystemType, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.gbQuaronexBlasterModel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.gbGalmevoBlasterModel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gbDBSystemType
            // 
            resources.ApplyResources(this.gbDBSystemType, "gbDBSystemType");
            this.gbDBSystemType.Controls.Add(this.flDBSystemType);
            this.gbDBSystemType.Name = "gbDBSystemType";
            this.gbDBSystemType.TabStop = false;
            // 
            // flDBSystemType
            // 
            resources.ApplyResources(this.flDBSystemType, "flDBSystemType");
            this.flDBSystemType.Controls.Add(this.cbDBSystemType);
            this.flDBSystemType.Name = "flDBSystemType";
            // 
            // cbDBSystemType
            // 
            resources.ApplyResources(this.cbDBSystemType, "cbDBSystemType");
            this.cbDBSystemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDBSystemType.FormattingEnabled = true;
            this.cbDBSystemType.Name = "cbDBSystemType";
            // 
            // gbQuaronexBlasterModel
            // 
            resources.ApplyResources(this.gbQuaronexBlasterModel, "gbQuaronexBlasterModel");
            this.gbQuaronexBlasterModel.Controls.Add(this.flQuaronexHardware);
            this.gbQuaronexBlasterModel.Name = "gbQuaronexBlasterModel";
            this.gbQuaronexBlasterModel.TabStop = false;
            // 
            // flQuaronexHardware
            // 
            resources.ApplyResources(this.flQuaronexHardware, "flQuaronexHardware");
            this.flQuaronexHardware.Controls.Add(this.cbQuaronexConfiguration);
            this.flQuaronexHardware.Name = "flQuaronexHardware";
            // 
            // cbQuaronexConfiguration
            // 
            resources.ApplyResources(this.cbQuaronexConfiguration, "cbQuaronexConfiguration");
            this.cbQuaronexConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQuaronexConfiguration.FormattingEnabled = true;
            this.cbQuaronexConfiguration.Name = "cbQuaronexConfiguration";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.groupBoxDropType, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxDefaultMeasurementUnits, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.buttonOK);
            this.flowLayoutPanel1.Controls.Add(this.buttonCancel);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // gbGalmevoBlasterModel
            // 
            resources.ApplyResources(this.gbGalmevoBlasterModel, "gbGalmevoBlasterModel");
            this.gbGalmevoBlasterModel.Controls.Add(this.flGalmevoHardware);
            this.gbGalmevoBlasterModel.Name = "gbGalmevoBlasterModel";
            this.gbGalmevoBlasterModel.TabStop = false;
            // 
            // flGalmevoHardware
            // 
            resources.ApplyResources(this.flGalmevoHardware, "flGalmevoHardware");
            this.flGalmevoHardware.Controls.Add(this.cbGalmevoBlaster);
            this.flGalmevoHardware.Name = "flGalmevoHardware";
            // 
            // cbGalmevoBlaster
            // 
            resources.ApplyResources(this.cbGalmevoBlaster, "cbGalmevoBlaster");
            this.cbGalmevoBlaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGalmevoBlaster.FormattingEnabled = true;
            this.cbGalmevoBlaster.Name = "cbGalmevoBlaster";
            // 
            // formAdvancedDocumentSettings
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formAdvancedDocumentSettings";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.formAdvancedDocumentSettings_Load);
            this.groupBoxDropType.ResumeLayout(false);
            this.groupBoxDropType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorReliefPercentageBatchFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorReliefStepsMilliseconds)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbDBSystemType.ResumeLayout(false);
            this.gbDBSystemType.PerformLayout();
            this.flDBSystemType.ResumeLayout(false);
            this.gbQuaronexBlasterModel.ResumeLayout(false);
            this.gbQuaronexBlasterModel.PerformLayout();
            this.flQuaronexHardware.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.gbGalmevoBlasterModel.ResumeLayout(false);
            this.gbGalmevoBlasterModel.PerformLayout();
            this.flGalmevoHardware.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Copies the settings into the controls. At design time the settings are not touched, so
		/// the designer can open the form.
		/// </summary>
		private void LoadDetailsFromDocument()
		{
			if(!DesignMode)
			{
				// Clearing first means the two unit entries are never duplicated, even if this
				// runs again.
				comboBoxDefaultMeasurementUnits.Items.Clear();
				comboBoxDefaultMeasurementUnits.Items.Add(BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText);
				comboBoxDefaultMeasurementUnits.Items.Add(BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText);
				// Index 0 is metric and index 1 is imperial. SaveDetailsToDocument maps index 0 to
				// Metres and any other index to Feet, so this relies on Metres casting to 0.
				comboBoxDefaultMeasurementUnits.SelectedIndex = (int)mDocSettings.MeasurementUnits;

				// Any drop type other than Dip is shown as Angle. SaveDetailsToDocument likewise
				// writes Angle whenever Dip is unchecked.
				if(mDocSettings.DefaultHoleDropType == BLASTPlanSystem.DrawingObjects.eHoleDropType.Dip)
				{
					radioButtonDropDip.Checked = true;
					radioButtonDropAngle.Checked = false;
				}
				else
				{
					radioButtonDropDip.Checked = false;
					radioButtonDropAngle.Checked = true;
				}

				ultraNumericEditorReliefPercentageBatchFactor.Value = (double)mDocSettings.ReliefPercentageBatchFactor;
				ultraNumericEditorReliefStepsMilliseconds.Value = mDocSettings.ReliefMillisecondStep;

                // All three hardware combos are set, even though Load hides the ones that don't
                // apply. Only the visible one is saved on OK.
                cbGalmevoBlaster.SelectedIndex = (int)mDocSettings.GalmevoBlasterType;
                cbQuaronexConfiguration.SelectedIndex = (int)mDocSettings.QuaronexBlasterType;
                cbDBSystemType.SelectedIndex = (int)mDocSettings.DBSystemType;
			}
		}
		/// <summary>
		/// Save the values back to the document settings
		/// </summary>
		private bool SaveDetailsToDocument()
		{
			// Starts true. It becomes false if a cast or assignment throws, or if hookup
			// validation rejects the hardware type.
			bool bResult = true;
			try
			{
				// Assignments happen one at a time. If a later cast throws, the settings already
				// written above it stay changed. For example, the units and drop type are kept
				// when the relief value cast fails.
				if(comboBoxDefaultMeasurementUnits.SelectedIndex == 0)
				{
					mDocSettings.MeasurementUnits = BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres;
				}
				else
				{
					mDocSettings.MeasurementUnits = BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Feet;
				}
				if(radioButtonDropDip.Checked)
				{
					mDocSettings.DefaultHoleDropType = BLASTPlanSystem.DrawingObjects.eHoleDropType.Dip;
				}
				else
				{
					mDocSettings.DefaultHoleDropType = BLASTPlanSystem.DrawingObjects.eHoleDropType.Angle;
				}
				mDocSettings.ReliefPercentageBatchFactor = (double)ultraNumericEditorReliefPercentageBatchFactor.Value;
				mDocSettings.ReliefMillisecondStep = (int)ultraNumericEditorReliefStepsMilliseconds.Value;

			}
			catch
			{
				bResult = false;
			}
			// in the event of an error, notify the user
			if(!bResult)
			{
				MessageBox.Show(this,BLASTPlanSystem.Properties.Resources.ErrorValuesIncorrect, BLASTPlanSystem.Properties.Resources.ErrorValuesIncorrect, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Returns before any hardware change, undo group or renumbering.
				return bResult;
			}

            // At most one branch runs, chosen by the same test Load uses to make a group visible.
            // So the value saved always comes from the combo the user could see.
            if (mDocSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic
                && mDocSettings.ElectronicDetonatorType == Globals.GlobalDefines.eElectronicDetonatorType.Galmevo)
            {
                Globals.GlobalDefines.eGalmevoBlaster prevGalmevoBlasterType;
                // Opens an undo group so that the type change and anything validation alters can
                // be reverted as one step.
                mDoc.UndoHistory.StoreUndoGroup(true, "ApplyNewGalmevoType");
                prevGalmevoBlasterType = mDocSettings.GalmevoBlasterType;
                mDocSettings.GalmevoBlasterType = (Globals.GlobalDefines.eGalmevoBlaster)cbGalmevoBlaster.SelectedIndex;
                // The check runs through Globals.ActiveDocumentSettings rather than mDocSettings.
                // An empty or null result means the new type is accepted.
                String strMsg = Globals.ActiveDocumentSettings.DocumentSettings.HookupSequences.ValidateHookupSequences(false);
                // The group is closed before the result is checked, so the Undo below reverts the
                // whole group.
                mDoc.UndoHistory.StoreUndoGroup(false);
                if (!String.IsNullOrEmpty(strMsg))
                {
                    MessageBox.Show(BLASTPlanSystem.Properties.Resources.ExpORBlastModelInsufficientMsg + strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After the undo, the previous type is also reassigned directly from the copy
                    // saved before the change.
                    mDoc.UndoHistory.Undo();
                    mDocSettings.GalmevoBlasterType = prevGalmevoBlasterType;
                    bResult = false;
                }
            }
            else if (mDocSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic
              && mDocSettings.ElectronicDetonatorType == Globals.GlobalDefines.eElectronicDetonatorType.Quaronex)
            {
                Globals.GlobalDefines.eQuaronexBlaster prevQuaronexBlasterType;
                // Same steps as the branch above, for the other detonator type and its combo.
                mDoc.UndoHistory.StoreUndoGroup(true, "ApplyNewQuaronexType");
                prevQuaronexBlasterType = mDocSettings.QuaronexBlasterType;
                mDocSettings.QuaronexBlasterType = (Globals.GlobalDefines.eQuaronexBlaster)cbQuaronexConfiguration.SelectedIndex;
                String strMsg = Globals.ActiveDocumentSettings.DocumentSettings.HookupSequences.ValidateHookupSequences(false);
                mDoc.UndoHistory.StoreUndoGroup(false);
                if (!String.IsNullOrEmpty(strMsg))
                {
                    MessageBox.Show(BLASTPlanSystem.Properties.Resources.ExpDNBlastModelInsufficientMsg + strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mDoc.UndoHistory.Undo();
                    mDocSettings.QuaronexBlasterType = prevQuaronexBlasterType;
                    bResult = false;
                }
            }
            else if (mDocSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic
              && mDocSettings.ElectronicDetonatorType == Globals.GlobalDefines.eElectronicDetonatorType.TeldaRia)
            {
                Globals.GlobalDefines.eDBSystemType prevDBSystemType;
                // Same steps again, using the DB system combo.
                mDoc.UndoHistory.StoreUndoGroup(true, "ApplyNewDBType");
                prevDBSystemType = mDocSettings.DBSystemType;
                mDocSettings.DBSystemType = (Globals.GlobalDefines.eDBSystemType)cbDBSystemType.SelectedIndex;
                String strMsg = Globals.ActiveDocumentSettings.DocumentSettings.HookupSequences.ValidateHookupSequences(false);
                mDoc.UndoHistory.StoreUndoGroup(false);
                if (!String.IsNullOrEmpty(strMsg))
                {
                    MessageBox.Show(BLASTPlanSystem.Properties.Resources.ExpDBBlastModelInsufficientMsg + strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mDoc.UndoHistory.Undo();
                    mDocSettings.DBSystemType = prevDBSystemType;
                    bResult = false;
                }
            }
			
			// Runs whenever the first block succeeded, including after a hardware type was
			// rejected and undone.
			Globals.ActiveDocumentSettings.DocumentSettings.HookupSequences.RenumberSequences();
			return bResult;
		}
		
		/// <summary>
		/// Because the button's DialogResult is OK, clicking it would close the dialog. Resetting
		/// DialogResult to None on failure keeps it open for correction. Cancel has no handler and
		/// closes without saving.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(!SaveDetailsToDocument())
			{
				this.DialogResult = DialogResult.None;
			}
		}


		/// <summary>
		/// Controls are filled first and visibility is set afterwards. If the document type is not
		/// SurfaceElectronic, all three hardware groups are hidden.
		/// </summary>
		private void formAdvancedDocumentSettings_Load(object sender, System.EventArgs e)
		{
			LoadDetailsFromDocument();
            
            this.gbGalmevoBlasterModel.Visible = mDocSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic
                && mDocSettings.ElectronicDetonatorType == Globals.GlobalDefines.eElectronicDetonatorType.Galmevo;

            this.gbQuaronexBlasterModel.Visible = mDocSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic
                && mDocSettings.ElectronicDetonatorType == Globals.GlobalDefines.eElectronicDetonatorType.Quaronex;

            this.gbDBSystemType.Visible = mDocSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic
                && mDocSettings.ElectronicDetonatorType == Globals.GlobalDefines.eElectronicDetonatorType.TeldaRia;
		}
		/// <summary>
		/// Wired to both Click and Enter on the two numeric editors. Selecting all the text means
		/// typing replaces the whole value instead of inserting into it.
		/// </summary>
		private void NumericEditorClick_ClickOrEnter(object sender, System.EventArgs e)
		{
			(sender as Infragistics.Win.UltraWinEditors.UltraNumericEditor).SelectAll();	
		}

	}
}
