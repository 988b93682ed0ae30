using System.Windows.Forms;
using BLASTPlanControls;
using VectorDraw.Professional.vdObjects;


namespace BLASTPlanSystem.Forms
{
    partial class formReliefColourTable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formReliefColourTable));
            VectorDraw.Professional.vdObjects.vdColorExpandableConverter vdColorExpandableConverter = new VectorDraw.Professional.vdObjects.vdColorExpandableConverter();
            VectorDraw.Professional.vdObjects.vdColorEditor vdColorEditor = new VectorDraw.Professional.vdObjects.vdColorEditor();
            VectorDraw.Professional.vdObjects.vdColorExpandableConverter vdColorExpandableConverter2 = new VectorDraw.Professional.vdObjects.vdColorExpandableConverter();
            VectorDraw.Professional.vdObjects.vdColorEditor vdColorEditor2 = new VectorDraw.Professional.vdObjects.vdColorEditor();
            this.flowLayoutPanelColourIndexes = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxReliefColours = new System.Windows.Forms.GroupBox();
            this.comboBoxColourSetType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelCustomFixedColour = new System.Windows.Forms.Label();
            this.comboBoxVdColorCustomGradientStart = new ComboBoxVdColor(this.components);
            this.comboBoxVdColorCustomGradientEnd = new ComboBoxVdColor(this.components);
            this.labelCustomGradientStart = new System.Windows.Forms.Label();
            this.labelCustomGradientEnd = new System.Windows.Forms.Label();
            this.groupBoxReliefColours.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelColourIndexes
            // 
            resources.ApplyResources(this.flowLayoutPanelColourIndexes, "flowLayoutPanelColourIndexes");
            this.flowLayoutPanelColourIndexes.Name = "flowLayoutPanelColourIndexes";
            // 
            // groupBoxReliefColours
            // 
            resources.ApplyResources(this.groupBoxReliefColours, "groupBoxReliefColours");
            this.groupBoxReliefColours.Controls.Add(this.flowLayoutPanelColourIndexes);
            this.groupBoxReliefColours.Name = "groupBoxReliefColours";
            this.groupBoxReliefColours.TabStop = false;
            // 
            // comboBoxColourSetType
            // 
            resources.ApplyResources(this.comboBoxColourSetType, "comboBoxColourSetType");
            this.comboBoxColourSetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColourSetType.FormattingEnabled = true;
            this.comboBoxColourSetType.Name = "comboBoxColourSetType";
            this.comboBoxColourSetType.SelectedIndexChanged += new System.EventHandler(this.comboBoxColourSetType_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelCustomFixedColour
            // 
            resources.ApplyResources(this.labelCustomFixedColour, "labelCustomFixedColour");
            this.labelCustomFixedColour.Name = "labelCustomFixedColour";
            // 
            // comboBoxVdColorCustomGradientStart
            // 
            resources.ApplyResources(this.comboBoxVdColorCustomGradientStart, "comboBoxVdColorCustomGradientStart");
            this.comboBoxVdColorCustomGradientStart.Converter = vdColorExpandableConverter;
            this.comboBoxVdColorCustomGradientStart.EditedType = typeof(VectorDraw.Professional.vdObjects.vdColor);
            this.comboBoxVdColorCustomGradientStart.Editor = vdColorEditor;
            this.comboBoxVdColorCustomGradientStart.Name = "comboBoxVdColorCustomGradientStart";
            this.comboBoxVdColorCustomGradientStart.ValueChanged += new System.EventHandler(this.comboBoxVdColorCustomGradientStart_ValueChanged);
            // 
            // comboBoxVdColorCustomGradientEnd
            // 
            resources.ApplyResources(this.comboBoxVdColorCustomGradientEnd, "comboBoxVdColorCustomGradientEnd");
            this.comboBoxVdColorCustomGradientEnd.Converter = vdColorExpandableConverter2;
            this.comboBoxVdColorCustomGradientEnd.EditedType = typeof(VectorDraw.Professional.vdObjects.vdColor);
            this.comboBoxVdColorCustomGradientEnd.Editor = vdColorEditor2;
            this.comboBoxVdColorCustomGradientEnd.Name = "comboBoxVdColorCustomGradientEnd";
            this.comboBoxVdColorCustomGradientEnd.ValueChanged += new System.EventHandler(this.comboBoxVdColorCustomGradientEnd_ValueChanged);
            // 
            // labelCustomGradientStart
            // 
            resources.ApplyResources(this.labelCustomGradientStart, "labelCustomGradientStart");
            this.labelCustomGradientStart.Name = "labelCustomGradientStart";
            // 
            // labelCustomGradientEnd
            // 
            resources.ApplyResources(this.labelCustomGradientEnd, "labelCustomGradientEnd");
            this.labelCustomGradientEnd.Name = "labelCustomGradientEnd";
            // 
            // formReliefColourTable
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelCustomGradientEnd);
            this.Controls.Add(this.labelCustomGradientStart);
            this.Controls.Add(this.comboBoxVdColorCustomGradientEnd);
            this.Controls.Add(this.comboBoxVdColorCustomGradientStart);
            this.Controls.Add(this.labelCustomFixedColour);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxColourSetType);
            this.Controls.Add(this.groupBoxReliefColours);
            this.DockAreas = ((BLASTPlanControls.Docking.DockAreas)(BLASTPlanControls.Docking.DockAreas.Float));
            this.Name = "formReliefColourTable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TabText = "Índice de Color de Esperas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formReliefColourTable_FormClosing);
            this.groupBoxReliefColours.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelColourIndexes;
        private System.Windows.Forms.GroupBox groupBoxReliefColours;
        private System.Windows.Forms.ComboBox comboBoxColourSetType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelCustomFixedColour;
        private ComboBoxVdColor comboBoxVdColorCustomGradientStart;
        private ComboBoxVdColor comboBoxVdColorCustomGradientEnd;
        private System.Windows.Forms.Label labelCustomGradientStart;
        private System.Windows.Forms.Label labelCustomGradientEnd;
    }
}
