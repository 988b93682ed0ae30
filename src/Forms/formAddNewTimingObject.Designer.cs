namespace BLASTPlanSystem.Forms
{
	partial class formAddNewTimingObject
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAddNewTimingObject));
			this.radioButtonInfiniteCross = new System.Windows.Forms.RadioButton();
			this.radioButtonContour = new System.Windows.Forms.RadioButton();
			this.groupBoxTimingZones = new System.Windows.Forms.GroupBox();
			this.checkedListBoxXYZZones = new System.Windows.Forms.CheckedListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxTimingObjectType = new System.Windows.Forms.GroupBox();
			this.radioButtonEgg = new System.Windows.Forms.RadioButton();
			this.radioButtonIncrementalArrows = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBoxTimingZones.SuspendLayout();
			this.groupBoxTimingObjectType.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioButtonInfiniteCross
			// 
			resources.ApplyResources(this.radioButtonInfiniteCross, "radioButtonInfiniteCross");
			this.radioButtonInfiniteCross.Name = "radioButtonInfiniteCross";
			this.radioButtonInfiniteCross.UseVisualStyleBackColor = true;
			this.radioButtonInfiniteCross.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonContour
			// 
			resources.ApplyResources(this.radioButtonContour, "radioButtonContour");
			this.radioButtonContour.Checked = true;
			this.radioButtonContour.Name = "radioButtonContour";
			this.radioButtonContour.TabStop = true;
			this.radioButtonContour.UseVisualStyleBackColor = true;
			this.radioButtonContour.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// groupBoxTimingZones
			// 
			this.groupBoxTimingZones.Controls.Add(this.panel1);
			resources.ApplyResources(this.groupBoxTimingZones, "groupBoxTimingZones");
			this.groupBoxTimingZones.Name = "groupBoxTimingZones";
			this.groupBoxTimingZones.TabStop = false;
			// 
			// checkedListBoxXYZZones
			// 
			this.checkedListBoxXYZZones.CheckOnClick = true;
			resources.ApplyResources(this.checkedListBoxXYZZones, "checkedListBoxXYZZones");
			this.checkedListBoxXYZZones.FormattingEnabled = true;
			this.checkedListBoxXYZZones.Name = "checkedListBoxXYZZones";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBoxTimingObjectType
			// 
			this.groupBoxTimingObjectType.Controls.Add(this.radioButtonEgg);
			this.groupBoxTimingObjectType.Controls.Add(this.radioButtonIncrementalArrows);
			this.groupBoxTimingObjectType.Controls.Add(this.radioButtonInfiniteCross);
			this.groupBoxTimingObjectType.Controls.Add(this.radioButtonContour);
			resources.ApplyResources(this.groupBoxTimingObjectType, "groupBoxTimingObjectType");
			this.groupBoxTimingObjectType.Name = "groupBoxTimingObjectType";
			this.groupBoxTimingObjectType.TabStop = false;
			// 
			// radioButtonEgg
			// 
			resources.ApplyResources(this.radioButtonEgg, "radioButtonEgg");
			this.radioButtonEgg.Name = "radioButtonEgg";
			this.radioButtonEgg.UseVisualStyleBackColor = true;
			this.radioButtonEgg.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonIncrementalArrows
			// 
			resources.ApplyResources(this.radioButtonIncrementalArrows, "radioButtonIncrementalArrows");
			this.radioButtonIncrementalArrows.Name = "radioButtonIncrementalArrows";
			this.radioButtonIncrementalArrows.UseVisualStyleBackColor = true;
			this.radioButtonIncrementalArrows.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.checkedListBoxXYZZones);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// formAddNewTimingObject
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxTimingZones);
			this.Controls.Add(this.groupBoxTimingObjectType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "formAddNewTimingObject";
			this.Load += new System.EventHandler(this.formAddNewTimingObject_Load);
			this.groupBoxTimingZones.ResumeLayout(false);
			this.groupBoxTimingObjectType.ResumeLayout(false);
			this.groupBoxTimingObjectType.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.RadioButton radioButtonInfiniteCross;
		private System.Windows.Forms.RadioButton radioButtonContour;
		private System.Windows.Forms.GroupBox groupBoxTimingZones;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBoxTimingObjectType;
		private System.Windows.Forms.RadioButton radioButtonIncrementalArrows;
		private System.Windows.Forms.RadioButton radioButtonEgg;
		private System.Windows.Forms.CheckedListBox checkedListBoxXYZZones;
		private System.Windows.Forms.Panel panel1;
	}
}
