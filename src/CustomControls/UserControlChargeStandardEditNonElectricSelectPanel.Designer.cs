namespace BLASTPlanSystem.CustomControls
{
	partial class UserControlChargeStandardEditNonElectricSelectPanel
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlChargeStandardEditNonElectricSelectPanel));
			this.groupBoxPrimerProduct = new System.Windows.Forms.GroupBox();
			this.buttonSelectProduct = new System.Windows.Forms.Button();
			this.labelPrimerProduct = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxDeck = new System.Windows.Forms.GroupBox();
			this.comboBoxDeck = new System.Windows.Forms.ComboBox();
			this.panelDetonatorDrag = new System.Windows.Forms.Panel();
			this.labelPrimerDrag = new System.Windows.Forms.Label();
			this.labelDeckDrag = new System.Windows.Forms.Label();
			this.panelDeckDrag = new System.Windows.Forms.Panel();
			this.buttonPFCalc = new System.Windows.Forms.Button();
			this.groupBoxPrimerProduct.SuspendLayout();
			this.groupBoxDeck.SuspendLayout();
			this.panelDetonatorDrag.SuspendLayout();
			this.panelDeckDrag.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxPrimerProduct
			// 
			resources.ApplyResources(this.groupBoxPrimerProduct, "groupBoxPrimerProduct");
			this.groupBoxPrimerProduct.Controls.Add(this.buttonSelectProduct);
			this.groupBoxPrimerProduct.Controls.Add(this.labelPrimerProduct);
			this.groupBoxPrimerProduct.Name = "groupBoxPrimerProduct";
			this.groupBoxPrimerProduct.TabStop = false;
			// 
			// buttonSelectProduct
			// 
			resources.ApplyResources(this.buttonSelectProduct, "buttonSelectProduct");
			this.buttonSelectProduct.Name = "buttonSelectProduct";
			this.buttonSelectProduct.UseVisualStyleBackColor = true;
			this.buttonSelectProduct.Click += new System.EventHandler(this.buttonSelectProduct_Click);
			// 
			// labelPrimerProduct
			// 
			resources.ApplyResources(this.labelPrimerProduct, "labelPrimerProduct");
			this.labelPrimerProduct.Name = "labelPrimerProduct";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBoxDeck
			// 
			resources.ApplyResources(this.groupBoxDeck, "groupBoxDeck");
			this.groupBoxDeck.Controls.Add(this.comboBoxDeck);
			this.groupBoxDeck.Name = "groupBoxDeck";
			this.groupBoxDeck.TabStop = false;
			// 
			// comboBoxDeck
			// 
			resources.ApplyResources(this.comboBoxDeck, "comboBoxDeck");
			this.comboBoxDeck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDeck.FormattingEnabled = true;
			this.comboBoxDeck.Name = "comboBoxDeck";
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
			// labelDeckDrag
			// 
			resources.ApplyResources(this.labelDeckDrag, "labelDeckDrag");
			this.labelDeckDrag.Name = "labelDeckDrag";
			this.labelDeckDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDeckDrag_MouseMove);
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
			// buttonPFCalc
			// 
			resources.ApplyResources(this.buttonPFCalc, "buttonPFCalc");
			this.buttonPFCalc.Name = "buttonPFCalc";
			this.buttonPFCalc.UseVisualStyleBackColor = true;
			this.buttonPFCalc.Click += new System.EventHandler(this.buttonPFCalc_Click);
			// 
			// UserControlChargeStandardEditNonElectricSelectPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonPFCalc);
			this.Controls.Add(this.panelDetonatorDrag);
			this.Controls.Add(this.panelDeckDrag);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBoxDeck);
			this.Controls.Add(this.groupBoxPrimerProduct);
			this.Name = "UserControlChargeStandardEditNonElectricSelectPanel";
			this.Load += new System.EventHandler(this.UserControlChargeStandardEditNonElectricSelectPanel_Load);
			this.groupBoxPrimerProduct.ResumeLayout(false);
			this.groupBoxPrimerProduct.PerformLayout();
			this.groupBoxDeck.ResumeLayout(false);
			this.panelDetonatorDrag.ResumeLayout(false);
			this.panelDetonatorDrag.PerformLayout();
			this.panelDeckDrag.ResumeLayout(false);
			this.panelDeckDrag.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox groupBoxPrimerProduct;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBoxDeck;
		private System.Windows.Forms.ComboBox comboBoxDeck;
		private System.Windows.Forms.Panel panelDetonatorDrag;
		private System.Windows.Forms.Label labelPrimerDrag;
		private System.Windows.Forms.Label labelDeckDrag;
		private System.Windows.Forms.Panel panelDeckDrag;
		private System.Windows.Forms.Label labelPrimerProduct;
		private System.Windows.Forms.Button buttonSelectProduct;
		private System.Windows.Forms.Button buttonPFCalc;
	}
}
