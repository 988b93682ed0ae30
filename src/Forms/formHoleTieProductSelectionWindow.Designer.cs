namespace BLASTPlanSystem.Forms
{
    partial class formHoleTieProductSelectionWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formHoleTieProductSelectionWindow));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.componentProductButton1 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.componentProductButton2 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.componentProductButton3 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.componentProductButton4 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.componentProductButton5 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.componentProductButton6 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.componentProductButton7 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.componentProductButton8 = new BLASTPlanSystem.CustomControls.componentProductButton(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.componentProductButton1);
            this.flowLayoutPanel1.Controls.Add(this.componentProductButton2);
            this.flowLayoutPanel1.Controls.Add(this.componentProductButton3);
            this.flowLayoutPanel1.Controls.Add(this.componentProductButton4);
            this.flowLayoutPanel1.Controls.Add(this.componentProductButton5);
            this.flowLayoutPanel1.Controls.Add(this.componentProductButton6);
            this.flowLayoutPanel1.Controls.Add(this.componentProductButton7);
            this.flowLayoutPanel1.Controls.Add(this.componentProductButton8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.toolTip1.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
            // 
            // componentProductButton1
            // 
            resources.ApplyResources(this.componentProductButton1, "componentProductButton1");
            this.componentProductButton1.AllowDrop = true;
            this.componentProductButton1.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton1.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton1.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton1.Name = "componentProductButton1";
            this.componentProductButton1.PassedProductDataset = null;
            this.componentProductButton1.ProductId = "";
            this.componentProductButton1.ProductRangeId = "";
            this.componentProductButton1.ProductTypeId = "";
            this.toolTip1.SetToolTip(this.componentProductButton1, resources.GetString("componentProductButton1.ToolTip"));
            this.componentProductButton1.UsePassedDataset = false;
            this.componentProductButton1.UseVisualStyleBackColor = false;
            this.componentProductButton1.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragDrop);
            this.componentProductButton1.DragOver += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragOver);
            this.componentProductButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductSelectionControl_MouseDown);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.toolTip1.SetToolTip(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.ToolTip"));
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // clearToolStripMenuItem
            // 
            resources.ApplyResources(this.clearToolStripMenuItem, "clearToolStripMenuItem");
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // componentProductButton2
            // 
            resources.ApplyResources(this.componentProductButton2, "componentProductButton2");
            this.componentProductButton2.AllowDrop = true;
            this.componentProductButton2.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton2.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton2.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton2.Name = "componentProductButton2";
            this.componentProductButton2.PassedProductDataset = null;
            this.componentProductButton2.ProductId = "";
            this.componentProductButton2.ProductRangeId = "";
            this.componentProductButton2.ProductTypeId = "";
            this.toolTip1.SetToolTip(this.componentProductButton2, resources.GetString("componentProductButton2.ToolTip"));
            this.componentProductButton2.UsePassedDataset = false;
            this.componentProductButton2.UseVisualStyleBackColor = false;
            this.componentProductButton2.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragDrop);
            this.componentProductButton2.DragOver += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragOver);
            this.componentProductButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductSelectionControl_MouseDown);
            // 
            // componentProductButton3
            // 
            resources.ApplyResources(this.componentProductButton3, "componentProductButton3");
            this.componentProductButton3.AllowDrop = true;
            this.componentProductButton3.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton3.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton3.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton3.Name = "componentProductButton3";
            this.componentProductButton3.PassedProductDataset = null;
            this.componentProductButton3.ProductId = "";
            this.componentProductButton3.ProductRangeId = "";
            this.componentProductButton3.ProductTypeId = "";
            this.toolTip1.SetToolTip(this.componentProductButton3, resources.GetString("componentProductButton3.ToolTip"));
            this.componentProductButton3.UsePassedDataset = false;
            this.componentProductButton3.UseVisualStyleBackColor = false;
            this.componentProductButton3.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragDrop);
            this.componentProductButton3.DragOver += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragOver);
            this.componentProductButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductSelectionControl_MouseDown);
            // 
            // componentProductButton4
            // 
            resources.ApplyResources(this.componentProductButton4, "componentProductButton4");
            this.componentProductButton4.AllowDrop = true;
            this.componentProductButton4.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton4.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton4.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton4.Name = "componentProductButton4";
            this.componentProductButton4.PassedProductDataset = null;
            this.componentProductButton4.ProductId = "";
            this.componentProductButton4.ProductRangeId = "";
            this.componentProductButton4.ProductTypeId = "";
            this.toolTip1.SetToolTip(this.componentProductButton4, resources.GetString("componentProductButton4.ToolTip"));
            this.componentProductButton4.UsePassedDataset = false;
            this.componentProductButton4.UseVisualStyleBackColor = false;
            this.componentProductButton4.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragDrop);
            this.componentProductButton4.DragOver += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragOver);
            this.componentProductButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductSelectionControl_MouseDown);
            // 
            // componentProductButton5
            // 
            resources.ApplyResources(this.componentProductButton5, "componentProductButton5");
            this.componentProductButton5.AllowDrop = true;
            this.componentProductButton5.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton5.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton5.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton5.Name = "componentProductButton5";
            this.componentProductButton5.PassedProductDataset = null;
            this.componentProductButton5.ProductId = "";
            this.componentProductButton5.ProductRangeId = "";
            this.componentProductButton5.ProductTypeId = "";
            this.toolTip1.SetToolTip(this.componentProductButton5, resources.GetString("componentProductButton5.ToolTip"));
            this.componentProductButton5.UsePassedDataset = false;
            this.componentProductButton5.UseVisualStyleBackColor = false;
            this.componentProductButton5.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragDrop);
            this.componentProductButton5.DragOver += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragOver);
            this.componentProductButton5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductSelectionControl_MouseDown);
            // 
            // componentProductButton6
            // 
            resources.ApplyResources(this.componentProductButton6, "componentProductButton6");
            this.componentProductButton6.AllowDrop = true;
            this.componentProductButton6.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton6.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton6.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton6.Name = "componentProductButton6";
            this.componentProductButton6.PassedProductDataset = null;
            this.componentProductButton6.ProductId = "";
            this.componentProductButton6.ProductRangeId = "";
            this.componentProductButton6.ProductTypeId = "";
            this.toolTip1.SetToolTip(this.componentProductButton6, resources.GetString("componentProductButton6.ToolTip"));
            this.componentProductButton6.UsePassedDataset = false;
            this.componentProductButton6.UseVisualStyleBackColor = false;
            this.componentProductButton6.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragDrop);
            this.componentProductButton6.DragOver += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragOver);
            this.componentProductButton6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductSelectionControl_MouseDown);
            // 
            // componentProductButton7
            // 
            resources.ApplyResources(this.componentProductButton7, "componentProductButton7");
            this.componentProductButton7.AllowDrop = true;
            this.componentProductButton7.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton7.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton7.ForeColor = System.Drawing.Color.White;
            this.componentProductButton7.Name = "componentProductButton7";
            this.componentProductButton7.PassedProductDataset = null;
            this.componentProductButton7.ProductId = "";
            this.componentProductButton7.ProductRangeId = "";
            this.componentProductButton7.ProductTypeId = "";
            this.toolTip1.SetToolTip(this.componentProductButton7, resources.GetString("componentProductButton7.ToolTip"));
            this.componentProductButton7.UsePassedDataset = false;
            this.componentProductButton7.UseVisualStyleBackColor = false;
            this.componentProductButton7.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragDrop);
            this.componentProductButton7.DragOver += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragOver);
            this.componentProductButton7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductSelectionControl_MouseDown);
            // 
            // componentProductButton8
            // 
            resources.ApplyResources(this.componentProductButton8, "componentProductButton8");
            this.componentProductButton8.AllowDrop = true;
            this.componentProductButton8.BackColor = System.Drawing.SystemColors.Control;
            this.componentProductButton8.ContextMenuStrip = this.contextMenuStrip1;
            this.componentProductButton8.ForeColor = System.Drawing.Color.Black;
            this.componentProductButton8.Name = "componentProductButton8";
            this.componentProductButton8.PassedProductDataset = null;
            this.componentProductButton8.ProductId = "";
            this.componentProductButton8.ProductRangeId = "";
            this.componentProductButton8.ProductTypeId = "";
            this.toolTip1.SetToolTip(this.componentProductButton8, resources.GetString("componentProductButton8.ToolTip"));
            this.componentProductButton8.UsePassedDataset = false;
            this.componentProductButton8.UseVisualStyleBackColor = false;
            this.componentProductButton8.DragDrop += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragDrop);
            this.componentProductButton8.DragOver += new System.Windows.Forms.DragEventHandler(this.ProductSelectionControl_DragOver);
            this.componentProductButton8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProductSelectionControl_MouseDown);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // formHoleTieProductSelectionWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.flowLayoutPanel1);
            this.DockAreas = BLASTPlanControls.Docking.DockAreas.Float | BLASTPlanControls.Docking.DockAreas.DockLeft;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.HideOnClose = true;
            this.Name = "formHoleTieProductSelectionWindow";
            this.TabText = "Tie Product Selection";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.TopMost = true;
            this.EnabledChanged += new System.EventHandler(this.formHoleTieProductSelectionWindow_EnabledChanged);
            this.VisibleChanged += new System.EventHandler(this.formHoleTieProductSelectionWindow_VisibleChanged);
            this.Click += new System.EventHandler(this.ProductButton_Click);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton1;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton2;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton3;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton4;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton5;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton6;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton7;
        private BLASTPlanSystem.CustomControls.componentProductButton componentProductButton8;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
    }
}
