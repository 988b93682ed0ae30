namespace BLASTPlanSystem.Forms
{
    partial class formZenneViaTimingExport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formZenneViaTimingExport));
            this.comboBoxCommsPort = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.serialPortComms = new System.IO.Ports.SerialPort(this.components);
            this.buttonStartComms = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxCommsStatus = new System.Windows.Forms.TextBox();
            this.buttonStopComms = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.clbBranches = new System.Windows.Forms.CheckedListBox();
            this.btnToggleAll = new System.Windows.Forms.Button();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxCommsPort
            // 
            resources.ApplyResources(this.comboBoxCommsPort, "comboBoxCommsPort");
            this.comboBoxCommsPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommsPort.FormattingEnabled = true;
            this.comboBoxCommsPort.Name = "comboBoxCommsPort";
            this.comboBoxCommsPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommsPort_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // serialPortComms
            // 
            this.serialPortComms.BaudRate = 19200;
            this.serialPortComms.Handshake = System.IO.Ports.Handshake.XOnXOff;
            this.serialPortComms.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.serialPortComms_ErrorReceived);
            // 
            // buttonStartComms
            // 
            resources.ApplyResources(this.buttonStartComms, "buttonStartComms");
            this.buttonStartComms.Name = "buttonStartComms";
            this.buttonStartComms.UseVisualStyleBackColor = true;
            this.buttonStartComms.Click += new System.EventHandler(this.buttonStartComms_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.tableLayoutPanel1.SetColumnSpan(this.buttonClose, 2);
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBoxCommsStatus
            // 
            this.textBoxCommsStatus.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBoxCommsStatus, "textBoxCommsStatus");
            this.textBoxCommsStatus.Name = "textBoxCommsStatus";
            this.textBoxCommsStatus.ReadOnly = true;
            // 
            // buttonStopComms
            // 
            resources.ApplyResources(this.buttonStopComms, "buttonStopComms");
            this.buttonStopComms.Name = "buttonStopComms";
            this.buttonStopComms.UseVisualStyleBackColor = true;
            this.buttonStopComms.Click += new System.EventHandler(this.buttonStopComms_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonStartComms, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonStopComms, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonClose, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbProgress, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.ultraExpandableGroupBox1, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxCommsPort, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.clbBranches, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnToggleAll, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 3);
            // 
            // clbBranches
            // 
            resources.ApplyResources(this.clbBranches, "clbBranches");
            this.clbBranches.FormattingEnabled = true;
            this.clbBranches.Name = "clbBranches";
            this.tableLayoutPanel2.SetRowSpan(this.clbBranches, 2);
            // 
            // btnToggleAll
            // 
            resources.ApplyResources(this.btnToggleAll, "btnToggleAll");
            this.btnToggleAll.Name = "btnToggleAll";
            this.btnToggleAll.UseVisualStyleBackColor = true;
            this.btnToggleAll.Click += new System.EventHandler(this.btnToggleAll_Click);
            // 
            // pbProgress
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pbProgress, 2);
            resources.ApplyResources(this.pbProgress, "pbProgress");
            this.pbProgress.Name = "pbProgress";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.tableLayoutPanel1.SetColumnSpan(this.lblStatus, 2);
            this.lblStatus.Name = "lblStatus";
            // 
            // ultraExpandableGroupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.ultraExpandableGroupBox1, 2);
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            resources.ApplyResources(this.ultraExpandableGroupBox1, "ultraExpandableGroupBox1");
            this.ultraExpandableGroupBox1.Expanded = false;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(450, 233);
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.textBoxCommsStatus);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // formZenneViaTimingExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formZenneViaTimingExport";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formZenneViaTimingExport_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxCommsPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonStartComms;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox textBoxCommsStatus;
        private System.IO.Ports.SerialPort serialPortComms;
        private System.Windows.Forms.Button buttonStopComms;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckedListBox clbBranches;
        private System.Windows.Forms.Button btnToggleAll;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblStatus;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;

    }
}
