/*
 * Lets the user choose which drawing layers of the active document are visible and which are
 * editable. When the form loads, formLayers_Load copies each flag from
 * Globals.ActiveDocumentSettings.DocumentSettings into a check box. buttonOK_Click writes the
 * flags back, then updates and redraws the document. Cancel writes nothing, so the settings keep
 * their earlier values. Both handlers read the same global settings object, so an active document
 * must exist before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using BLASTPlanSystem;

namespace BLASTPlanSystem.Forms
{
	/// <summary>
	/// Summary description for formLayers.
	/// </summary>
	public class formLayers : System.Windows.Forms.Form
	{
        private System.Data.DataSet dataSetLayers;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxHoles;
		private System.Windows.Forms.CheckBox checkBoxHoleTies;
		private System.Windows.Forms.CheckBox checkBoxHoleText;
		private System.Windows.Forms.CheckBox checkBoxHoleTimingSurface;
		private System.Windows.Forms.CheckBox checkBox3DAxisIndicator;
		private System.Windows.Forms.CheckBox checkBoxBench;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxHoleTracks;
		private System.Windows.Forms.CheckBox checkBoxHoleTiesShowProductDataForAll;
		private System.Windows.Forms.CheckBox checkBoxImportedObjects;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBoxImportedObjectsEdit;
		private System.Windows.Forms.CheckBox checkBoxHoleTiesEdit;
		private System.Windows.Forms.CheckBox checkBoxHolesEdit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxHoleTimingHole;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public formLayers()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs once, on the Load event wired in InitializeComponent, before the user sees the
		/// form, so every box starts from the document's current value rather than its designer
		/// default.
		/// </summary>
		private void formLayers_Load(object sender, System.EventArgs e)
		{
			checkBoxHoles.Checked = Globals.ActiveDocumentSettings.DocumentSettings.HolesVisible;
			checkBoxHoleTracks.Checked = Globals.ActiveDocumentSettings.DocumentSettings.HoleTracksVisible;
			checkBoxHoleTies.Checked = Globals.ActiveDocumentSettings.DocumentSettings.HoleTiesVisible;
			checkBoxHoleText.Checked = Globals.ActiveDocumentSettings.DocumentSettings.HoleTextVisible;
			checkBoxHoleTimingSurface.Checked = Globals.ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleSurface;
			this.checkBoxHoleTimingHole.Checked = Globals.ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleHole;
			checkBoxBench.Checked = Globals.ActiveDocumentSettings.DocumentSettings.BenchVisible;
			checkBox3DAxisIndicator.Checked = Globals.ActiveDocumentSettings.DocumentSettings.ShowUCSAxis;
			checkBoxHoleTiesShowProductDataForAll.Checked = Globals.ActiveDocumentSettings.DocumentSettings.ShowAllHoleTieProductText;
			checkBoxImportedObjects.Checked = Globals.ActiveDocumentSettings.DocumentSettings.ImportedObjectsVisible;
			checkBoxHolesEdit.Checked = Globals.ActiveDocumentSettings.DocumentSettings.HolesEditable;
			checkBoxHoleTiesEdit.Checked = Globals.ActiveDocumentSettings.DocumentSettings.HoleTiesEditable;
			checkBoxImportedObjectsEdit.Checked = Globals.ActiveDocumentSettings.DocumentSettings.ImportedObjectsEditable;
			
			//Check if in playback mode
			if(Globals.ActiveDocumentSettings.DocumentSettings.Playback.InMode)
			{
				checkBoxHoleTracks.Enabled = false;
			}

			// For SurfaceElectronic documents the ties boxes get different captions from the
			// resources, and the surface-timing box is hidden. The hidden box still holds the
			// value loaded above, so OK writes HoleTimingVisibleSurface back unchanged.
			if(Globals.ActiveDocumentSettings.DocumentSettings.DocumentType == global::BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceElectronic)
			{
				checkBoxHoleTies.Text = Properties.Resources.LayersWireUpText;
				checkBoxHoleTiesShowProductDataForAll.Text = Properties.Resources.LayersWireUpShowSequenceText;

				checkBoxHoleTimingSurface.Visible = false;
			}
		}

		/// <summary>
		/// buttonOK has DialogResult.OK, so this handler runs and then the form closes with OK. The
		/// settings are written directly into the document here, and the caller doesn't need to
		/// copy anything after ShowDialog.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Globals.ActiveDocumentSettings.DocumentSettings.HolesVisible = checkBoxHoles.Checked;
			// This uses the same playback test as in formLayers_Load. While in playback mode the
			// disabled box keeps its loaded value, and this guard leaves the stored flag
			// unchanged.
			if(!Globals.ActiveDocumentSettings.DocumentSettings.Playback.InMode)
			{
				Globals.ActiveDocumentSettings.DocumentSettings.HoleTracksVisible = checkBoxHoleTracks.Checked;
			}
			
			Globals.ActiveDocumentSettings.DocumentSettings.HoleTiesVisible = checkBoxHoleTies.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.HoleTextVisible = checkBoxHoleText.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleSurface = checkBoxHoleTimingSurface.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.HoleTimingVisibleHole = checkBoxHoleTimingHole.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.BenchVisible = checkBoxBench.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.ShowUCSAxis = checkBox3DAxisIndicator.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.ShowAllHoleTieProductText = checkBoxHoleTiesShowProductDataForAll.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.ImportedObjectsVisible = checkBoxImportedObjects.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.HolesEditable = checkBoxHolesEdit.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.HoleTiesEditable = checkBoxHoleTiesEdit.Checked;
			Globals.ActiveDocumentSettings.DocumentSettings.ImportedObjectsEditable = checkBoxImportedObjectsEdit.Checked;
			// Update comes before Redraw so the new visibility and edit flags are applied to the
			// document before it is painted. Without these two calls the drawing would keep
			// showing the old layer state until something else redraws it.
			Globals.ActiveDocumentSettings.DocumentSettings.Document.Update();
			Globals.ActiveDocumentSettings.DocumentSettings.Document.Redraw(true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a call with disposing true releases the designer's components container. The
			// base class always runs, so the controls are released in both cases.
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formLayers));
			this.dataSetLayers = new System.Data.DataSet();
			this.dataTable1 = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxHoles = new System.Windows.Forms.CheckBox();
			this.checkBoxHoleTies = new System.Windows.Forms.CheckBox();
			this.checkBoxHoleText = new System.Windows.Forms.CheckBox();
			this.checkBoxHoleTimingSurface = new System.Windows.Forms.CheckBox();
			this.checkBox3DAxisIndicator = new System.Windows.Forms.CheckBox();
			this.checkBoxBench = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxHoleTracks = new System.Windows.Forms.CheckBox();
			this.checkBoxHoleTiesShowProductDataForAll = new System.Windows.Forms.CheckBox();
			this.checkBoxImportedObjects = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxHoleTimingHole = new System.Windows.Forms.CheckBox();
			this.checkBoxImportedObjectsEdit = new System.Windows.Forms.CheckBox();
			this.checkBoxHoleTiesEdit = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxHolesEdit = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.dataSetLayers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataSetLayers
			// 
			this.dataSetLayers.DataSetName = "NewDataSet";
			this.dataSetLayers.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
			// 
			// dataTable1
			// 
			this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4});
			this.dataTable1.TableName = "Layers";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "LayerType";
			this.dataColumn1.DataType = typeof(int);
			this.dataColumn1.DefaultValue = 0;
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "LayerName";
			this.dataColumn2.DefaultValue = "\"\"";
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "Locked";
			this.dataColumn3.DataType = typeof(bool);
			this.dataColumn3.DefaultValue = false;
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "Visible";
			this.dataColumn4.DataType = typeof(bool);
			this.dataColumn4.DefaultValue = false;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;

			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

			this.buttonCancel.Name = "buttonCancel";
			// 
			// checkBoxHoles
			// 
			resources.ApplyResources(this.checkBoxHoles, "checkBoxHoles");
			this.checkBoxHoles.Name = "checkBoxHoles";
			this.checkBoxHoles.UseVisualStyleBackColor = true;
			// 
			// checkBoxHoleTies
			// 
			resources.ApplyResources(this.checkBoxHoleTies, "checkBoxHoleTies");
			this.checkBoxHoleTies.Name = "checkBoxHoleTies";
			this.checkBoxHoleTies.UseVisualStyleBackColor = true;
			// 
			// checkBoxHoleText
			// 
			resources.ApplyResources(this.checkBoxHoleText, "checkBoxHoleText");
			this.checkBoxHoleText.Name = "checkBoxHoleText";
			this.checkBoxHoleText.UseVisualStyleBackColor = true;
			// 
			// checkBoxHoleTimingSurface
			// 
			resources.ApplyResources(this.checkBoxHoleTimingSurface, "checkBoxHoleTimingSurface");
			this.checkBoxHoleTimingSurface.Name = "checkBoxHoleTimingSurface";
			this.checkBoxHoleTimingSurface.UseVisualStyleBackColor = true;
			// 
			// checkBox3DAxisIndicator
			// 
			resources.ApplyResources(this.checkBox3DAxisIndicator, "checkBox3DAxisIndicator");
			this.checkBox3DAxisIndicator.Name = "checkBox3DAxisIndicator";
			this.checkBox3DAxisIndicator.UseVisualStyleBackColor = true;
			// 
			// checkBoxBench
			// 
			resources.ApplyResources(this.checkBoxBench, "checkBoxBench");
			this.checkBoxBench.Name = "checkBoxBench";
			this.checkBoxBench.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// checkBoxHoleTracks
			// 
			resources.ApplyResources(this.checkBoxHoleTracks, "checkBoxHoleTracks");
			this.checkBoxHoleTracks.Name = "checkBoxHoleTracks";
			this.checkBoxHoleTracks.UseVisualStyleBackColor = true;
			// 
			// checkBoxHoleTiesShowProductDataForAll
			// 
			resources.ApplyResources(this.checkBoxHoleTiesShowProductDataForAll, "checkBoxHoleTiesShowProductDataForAll");
			this.checkBoxHoleTiesShowProductDataForAll.Name = "checkBoxHoleTiesShowProductDataForAll";
			this.checkBoxHoleTiesShowProductDataForAll.UseVisualStyleBackColor = true;
			// 
			// checkBoxImportedObjects
			// 
			resources.ApplyResources(this.checkBoxImportedObjects, "checkBoxImportedObjects");
			this.checkBoxImportedObjects.Name = "checkBoxImportedObjects";
			this.checkBoxImportedObjects.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkBoxHoleTimingHole);
			this.groupBox1.Controls.Add(this.checkBoxImportedObjectsEdit);
			this.groupBox1.Controls.Add(this.checkBoxHoleTimingSurface);
			this.groupBox1.Controls.Add(this.checkBoxHoleTiesEdit);
			this.groupBox1.Controls.Add(this.checkBoxImportedObjects);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.checkBoxHolesEdit);
			this.groupBox1.Controls.Add(this.checkBoxHoles);
			this.groupBox1.Controls.Add(this.checkBoxHoleTiesShowProductDataForAll);
			this.groupBox1.Controls.Add(this.checkBoxHoleTies);
			this.groupBox1.Controls.Add(this.checkBoxHoleTracks);
			this.groupBox1.Controls.Add(this.checkBoxHoleText);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.checkBox3DAxisIndicator);
			this.groupBox1.Controls.Add(this.checkBoxBench);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// checkBoxHoleTimingHole
			// 
			resources.ApplyResources(this.checkBoxHoleTimingHole, "checkBoxHoleTimingHole");
			this.checkBoxHoleTimingHole.Name = "checkBoxHoleTimingHole";
			this.checkBoxHoleTimingHole.UseVisualStyleBackColor = true;
			// 
			// checkBoxImportedObjectsEdit
			// 
			resources.ApplyResources(this.checkBoxImportedObjectsEdit, "checkBoxImportedObjectsEdit");
			this.checkBoxImportedObjectsEdit.Name = "checkBoxImportedObjectsEdit";
			this.checkBoxImportedObjectsEdit.UseVisualStyleBackColor = true;
			// 
			// checkBoxHoleTiesEdit
			// 
			resources.ApplyResources(this.checkBoxHoleTiesEdit, "checkBoxHoleTiesEdit");
			this.checkBoxHoleTiesEdit.Name = "checkBoxHoleTiesEdit";
			this.checkBoxHoleTiesEdit.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// checkBoxHolesEdit
			// 
			resources.ApplyResources(this.checkBoxHolesEdit, "checkBoxHolesEdit");
			this.checkBoxHolesEdit.Name = "checkBoxHolesEdit";
			this.checkBoxHolesEdit.UseVisualStyleBackColor = true;
			// 
			// formLayers
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "formLayers";
			this.Load += new System.EventHandler(this.formLayers_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataSetLayers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
