/*
 * Sends the detonator timing of one hookup sequence to a logger over a serial port as a binary
 * record with a CRC, then asks the logger to verify it. The Start button opens a trace log and the
 * port and sends ESC R. A 0x53 reply starts the record transfer, followed by a two-second wait,
 * and then ESC C asks for verification, where a first reply byte of '0' means success. mState
 * carries this handshake between the button, serial-port and timer handlers, and timerWaitForAck
 * both times out unanswered requests and polls for replies. Every path that ends a session goes
 * through StopComms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

using BLASTPlanSystem.Analysis;
using VectorDraw.Professional.vdObjects;

namespace BLASTPlanSystem.Forms
{
    public class formGalmevoTimingExport : Form
    {
        private IContainer components = null;

        // CONSTANTS
        private const int RETRY_MAX  = 3;
        /// <summary>
        /// Write splits anything of this size or more into chunks of at most this many bytes, and
        /// SendDetonatorData sizes the progress bar by the number of chunks.
        /// </summary>
        private     const     int PACKETSIZE = 50;        // reduce risk of windows buffer overflow

        // Controls
        private System.Windows.Forms.Timer timerWaitForAck;
        /// <summary>
        /// InitializeComponent sets this port to XOn/XOff handshaking. Its PortName follows the
        /// port combo box, and it is open only between a successful StartComms and StopComms.
        /// </summary>
        private System.IO.Ports.SerialPort serialPortComms;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonStartComms;
        private System.Windows.Forms.Button buttonStopComms;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxCommsPort;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblStatus;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private System.Windows.Forms.TextBox textBoxCommsStatus;
        private System.Windows.Forms.ComboBox cbBranches;

        // Member variables
        private vdDocument mDoc = null;
        /// <summary>
        /// The branch list is filled from these sequences, and CreateMode3Record reads the
        /// detonators of the sequence whose number is mLoggerID.
        /// </summary>
        private HookupSequenceContainer mSequences;

        /// <summary>
        /// Number of the selected hookup sequence, set when Start is clicked. It picks the sequence
        /// and is also sent as the logger ID byte of the record.
        /// </summary>
        private int     mLoggerID = 1;
        /// <summary>
        /// StopComms is the only place that sets Idle. The Send methods test the state after each
        /// write to notice that the write failed or the session was stopped.
        /// </summary>
        private CommsState mState = CommsState.Idle;
        /// <summary>
        /// Counts timeouts for the current request. It is reset when Start is clicked and again
        /// before verification, so each request gets its own retries.
        /// </summary>
        private int     mRetryCount = 0;
        /// <summary>
        /// Null outside a session, and AddCommsStatus skips the file while it is null.
        /// </summary>
        private StreamWriter    mTraceFile = null;

        /// <summary>
        /// The normal order is Idle, Start, WaitingAck, SendingDetData, DetDataSent, WaitingVerify,
        /// then back to Idle through StopComms. On a retry the timer moves WaitingAck back to
        /// Start, or WaitingVerify back to DetDataSent, before resending.
        /// </summary>
        private enum CommsState
        {
            Idle,
            Start,
            WaitingAck,
            SendingDetData,
            DetDataSent,
            WaitingVerify
        }

        public formGalmevoTimingExport(vdDocument doc)
            : base()
        {
            InitializeComponent();

            mDoc = doc;
            mSequences = Globals.bpDocumentSettings.GetDocumentSettingsObject(mDoc).HookupSequences;

            //comms port config
            comboBoxCommsPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            // Preselects the first port, then switches to the last used port if it is still
            // listed; a saved name that is no longer present leaves the first port selected.
            if (comboBoxCommsPort.Items.Count > 0)
            {
                comboBoxCommsPort.SelectedIndex = 0;
                if (Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName != String.Empty)
                {
                    int idx = comboBoxCommsPort.Items.IndexOf(Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName);
                    if (idx >= 0)
                    {
                        comboBoxCommsPort.SelectedIndex = idx;
                    }
                }
            }
            else
            {
                comboBoxCommsPort.SelectedIndex = -1;
            }
            // Called directly so the Start button state and PortName are set even when the
            // selection did not change, such as when there are no ports.
            this.comboBoxCommsPort_SelectedIndexChanged(this, new System.EventArgs());
            
            ClearCommsStatus();

            // Get the hookup sequences in the currently open BlastPlan file
            foreach (HookupSequence hookup in this.mSequences)
            {
                // Numbers are stored boxed; the Start handler unboxes the selected one as int.
                this.cbBranches.Items.Add(hookup.Number);
            }

            // Default select the first sequence, if there is one
            if (this.cbBranches.Items.Count > 0)
            {
                this.cbBranches.SelectedIndex = 0;
            }
        }
        #region Private members
        /// <summary>
        /// Sends ESC R and, unless the write failed or the session was stopped, waits up to one
        /// second for the 0x53 acknowledgement. A timeout lets the timer resend up to RETRY_MAX
        /// times.
        /// </summary>
        private void SendTransferRequest()
        {
            AddCommsStatus("Sending transfer request (ESC R)");
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpORStartingDataTransfer);
            Write(new byte[] { 0x1B, 0x52 });
            if (mState == CommsState.Idle)
            {
                return;
            }
            mState = CommsState.WaitingAck;
            timerWaitForAck.Enabled = true;
            timerWaitForAck.Interval = 1000;
        }

        /// <summary>
        /// Sends ESC C and waits one second for the logger's result byte. DataReceived treats a
        /// first byte of '0' as success and anything else as an error code.
        /// </summary>
        private void SendVerificationRequest()
        {
            AddCommsStatus("Sending verification request (ESC C)");
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpORVerifyingData);
            Write(new byte[] { 0x1B, 0x43 });
            if (mState == CommsState.Idle)
            {
                return;
            }
            mState = CommsState.WaitingVerify;
            timerWaitForAck.Enabled = true;
            timerWaitForAck.Interval = 1000;
        }

        /// <summary>
        /// Runs through BeginInvoke once the acknowledgement arrives. After a 250 ms pause it sends
        /// the whole record, then gives the logger two seconds before the timer asks for
        /// verification.
        /// </summary>
        private void SendDetonatorData()
        {
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpORTransferringDetonatorData);
            AddCommsStatus("ACK received beginning transfer");
            System.Threading.Thread.Sleep(250);
            mState = CommsState.SendingDetData;
            byte[] data = CreateMode3Record();

            // Set up progress bar
            pbProgress.Maximum = (int)Math.Ceiling((double)data.Length / PACKETSIZE) + 2;
            Write(data);
            // Write stops the session on an exception, and AddCommsStatus pumps messages so a Stop
            // click can be handled mid-send. Either one leaves the state Idle, and returning here
            // keeps the timer from being restarted.
            if (mState != CommsState.SendingDetData)
            {
                return;
            }
            mState = CommsState.DetDataSent;
            timerWaitForAck.Enabled = true;
            timerWaitForAck.Interval = 2000;
        }

        /// <summary>
        /// Builds the mode 3 record: a 37-byte header, then 9 bytes per detonator starting at
        /// offset 37, then a two-byte checksum. Multi-byte numbers are stored low byte first.
        /// </summary>
        private byte[] CreateMode3Record()
        {
            IList<DetonatorInfo> detonators = mSequences.GetSequence(mLoggerID).GetDetonators() ;

            // Header (37) + nominal detonator data (9) * number of detonators + checksum (2)
            byte[] data = new byte[37 + detonators.Count * 9 + 2];
            data[0] = 0x01;         // Soh
            data[1] = (byte)mLoggerID;  // Logger ID
            data[2] = 0x03;         // Mode 3
            data[3] = 0x00;         // reserved
            data[4] = (byte)detonators.Count;

            // BlastID (32 bytes) Optional - set to spaces
            for (int j = 0; j < 32; j++)
            {
                // 32 is the ASCII space.
                data[5 + j] = 32;
            }

            // Fill in the detonator data
            for (int i = 0; i < detonators.Count; i++)
            {
                // Hole Label (4 bytes)
                byte[] b = Encoding.ASCII.GetBytes((detonators[i].RowName != null && detonators[i].ColumnNumber.HasValue) ? detonators[i].RowName : "");
                if (b.Length > 4)
                {
                    b = new byte[0];
                }
                data[37 + i * 9] = ((b.Length >= 1) ? b[0] : (byte)32);
                data[38 + i * 9] = ((b.Length >= 2) ? b[1] : (byte)32);
                data[39 + i * 9] = ((b.Length >= 3) ? b[2] : (byte)32);
                data[40 + i * 9] = ((b.Length >= 4) ? b[3] : (byte)32);

                // HoleNumber is the default, and a ColumnNumber from 1 to 9999 replaces it. Column
                // 12 is written as 0x0C 0x00, and 300 as 0x2C 0x01.
                UInt16 holeno = (UInt16)detonators[i].HoleNumber;
                if (detonators[i].ColumnNumber != null && (detonators[i].ColumnNumber ?? 0) >= 1 && (detonators[i].ColumnNumber ?? 10000) <= 9999)
                    holeno = (UInt16)detonators[i].ColumnNumber;
                data[41 + i * 9] = (byte)(holeno & 0xFF);            // Hole Number
                data[42 + i * 9] = (byte)((holeno >> 8) & 0xFF);

                // SEnsitivity (1 byte)
                data[43 + i * 9] = (byte)(detonators[i].DeckNumber & 0xFF);

                // Nominal Response time (2)
                data[44 + i * 9] = (byte)(detonators[i].Delay & 0xFF);
                data[45 + i * 9] = (byte)((detonators[i].Delay >> 8) & 0xFF);
            }

            // Calculate the checksum
            UInt16 checksum = CalculateChecksum(data, 0, data.Length - 2);

            // The checksum covers every byte before these two, header and detonator data alike.
            data[37 + detonators.Count * 9] = (byte)(checksum & 0xFF);
            data[38 + detonators.Count * 9] = (byte)((checksum >> 8) & 0xFF);

            return data;
        }

        /// <summary>
        /// CRC-16 with polynomial 0x1021 and a zero start, feeding each byte in high bit first. The
        /// byte is XORed into the top of sum, then each of eight shifts XORs in the polynomial when
        /// the bit shifted out is set.
        /// </summary>
        private UInt16 CalculateChecksum(byte[] data, int offset, int length)
        {
            UInt16 sum = 0;
            // length acts as an exclusive end index rather than a count; the only caller passes
            // offset 0, where the two agree.
            for (int i = offset; i < length; i++)
            {
                sum = (UInt16)(sum ^ ((UInt16)data[i] << 8));
                for (int j = 0; j < 8; j++)
                {
                    if ((sum & 0x8000) != 0)
                        sum = (UInt16)((sum << 1) ^ 0x1021);
                    else
                        sum <<= 1;
                }
            }
            return sum;
        }

        /// <summary>
        /// Sends data on the open port, logging each piece in hex first. Data shorter than
        /// PACKETSIZE goes in one call with no progress step. Anything longer is cut into
        /// PACKETSIZE chunks with a progress step after each, so 129 bytes go as 50, 50 and 29.
        /// Exceptions are not rethrown: they stop the session, which callers detect through mState.
        /// </summary>
        private void Write(byte[] data)
        {
            try
            {
                if (data.Length < PACKETSIZE)
                {
                    LogTxData(data, 0, data.Length);
                    serialPortComms.Write(data, 0, data.Length);
                }
                else
                {
                    for (int j = 0; j < data.Length; j += PACKETSIZE)
                    {
                        LogTxData(data, j, Math.Min(data.Length - j, PACKETSIZE));
                        serialPortComms.Write(data, j, Math.Min(data.Length - j, PACKETSIZE));
                        IncrementProgress(); 
                    }
                }
            }
            catch (Exception x)
            {
                CommsExceptionTrapStop(x);
            }
        }

        /// <summary>
        /// starts the comms.  Returns false if there was a problem
        /// </summary>
        private bool StartComms()
        {
            // A session that is already running is left alone and reported as failure.
            if (mState == CommsState.Idle)
            {
                // create the file
                String pathfile = System.IO.Path.GetFileNameWithoutExtension(mDoc.FileName) + "-" + DateTime.Now.ToString("yyyyMMddHHmmss") + "-";
                // The trace log is named after the drawing plus a sortable timestamp, as
                // name-<yyyyMMddHHmmss>-.log, and sits beside the drawing. An unsaved drawing has
                // no directory, so the Personal folder is used instead.
                if (String.IsNullOrEmpty(System.IO.Path.GetDirectoryName(mDoc.FileName)))
                {
                    // This drawing has never been saved, so use the user's documents folder
                    pathfile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\" + pathfile;
                }
                else
                {
                    pathfile = System.IO.Path.GetDirectoryName(mDoc.FileName) + @"\" + pathfile;
                }
                String traceFile = pathfile + ".log";

                //open port
                try
                {
                    // The log is opened before the port, so a port failure can still be written to
                    // it by CommsExceptionTrapStop before StopComms closes it.
                    if (mTraceFile == null)
                    {
                        mTraceFile = new StreamWriter(traceFile, false);
                    }
                    serialPortComms.Open();
                }
                catch(Exception ex)
                {
                    CommsExceptionTrapStop(ex);
                    return false;
                }
                mState = CommsState.Start;
                return true;
            }
            return false;
        }

        /// <summary>
        /// called when the stop button is clicked
        /// </summary>
        private void StopComms()
        {
            // Can run from any state, including Idle. The timer goes off first so no later tick
            // resends or counts a retry, and errors from Close are ignored so the controls are
            // still re-enabled.
            timerWaitForAck.Enabled = false;
            if (serialPortComms.IsOpen)
                try
                {
                    serialPortComms.Close();
                }
                catch { }

            if (mTraceFile != null)
            {
                mTraceFile.Flush();
                mTraceFile.Close();
                mTraceFile = null;
            }
            mState = CommsState.Idle;
            comboBoxCommsPort.Enabled = true;
            this.cbBranches.Enabled = true;
            buttonStartComms.Enabled = true;
            buttonStopComms.Enabled = false;
        }

        /// <summary>
        /// Sets the progress maximum from the document's detonator count as a starting value; a
        /// transfer later replaces it.
        /// </summary>
        private   void  ClearCommsStatus()
        {
            textBoxCommsStatus.Clear();
            pbProgress.Maximum = mSequences.DetonatorCount;
            ClearProgress();
        }

        private delegate void UpdateStatusDelegate(String text);
        /// <summary>
        /// Uses Invoke rather than BeginInvoke, so the label is set before a caller on another
        /// thread continues.
        /// </summary>
        private void  UpdateStatus(String txt)
        {
            if (this.lblStatus.InvokeRequired)
            {
                lblStatus.Invoke(new UpdateStatusDelegate(UpdateStatus), new object[] { txt }); 
                return;
            }

            lblStatus.Text = txt;
        }

        /// <summary>
        /// The Maximum set in SendDetonatorData matches the number of calls made in one transfer; a
        /// Value past Maximum would throw.
        /// </summary>
        private void IncrementProgress()
        {
            if (pbProgress.InvokeRequired)
            {
                pbProgress.Invoke(new MethodInvoker(IncrementProgress)); 
            }
            else
            {
                pbProgress.Value += 1;
            }
        }

        private void ClearProgress()
        {
            if (pbProgress.InvokeRequired)
            {
                pbProgress.Invoke(new MethodInvoker(ClearProgress));
            }
            else
            {
                pbProgress.Value = 0;
            }
        }

        /// <summary>
        /// Formats bytes idx through idx + length - 1 as two-digit hex, so the transfer request
        /// logs as "Tx: 1B 52 ".
        /// </summary>
        private void LogTxData(byte[] data, int idx, int length)
        {
            StringBuilder    buf = new StringBuilder("Tx: ");
            for (int i = idx; i < idx + length; i++)
            {
                buf.AppendFormat("{0:X2} ", data[i]);
            }
            AddCommsStatus(buf.ToString());
        }
        
        /// <summary>
        /// Writes the line to the trace log while a session is open, and to the status box every
        /// time. DoEvents keeps the form painting during the blocking writes of a transfer, and it
        /// also lets button clicks run in the middle of Write or SendDetonatorData.
        /// </summary>
        private   void  AddCommsStatus(String  newStatus)
        {
            if (mTraceFile != null)
            {
                // Simple date time to string should generate a text that sorts correctly, but for Americans it would be MM/DD/YYYY, so force year first
                mTraceFile.Write(DateTime.Now.ToString("yyyyMMddHHmmss") + ":" + newStatus + "\r\n");
            }
            textBoxCommsStatus.Text += newStatus + "\r\n";
            textBoxCommsStatus.SelectionStart = textBoxCommsStatus.Text.Length;
            textBoxCommsStatus.ScrollToCaret();
            Application.DoEvents();
        }
        #endregion

        #region UI
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The port uses XOn/XOff handshaking, the timer starts at one
        /// second, and Close carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formGalmevoTimingExport));
            this.serialPortComms = new System.IO.Ports.SerialPort(this.components);
            this.timerWaitForAck = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStartComms = new System.Windows.Forms.Button();
            this.buttonStopComms = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cbBranches = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxCommsPort = new System.Windows.Forms.ComboBox();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.textBoxCommsStatus = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPortComms
            // 
            this.serialPortComms.Handshake = System.IO.Ports.Handshake.XOnXOff;
            this.serialPortComms.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.serialPortComms_ErrorReceived);
            this.serialPortComms.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPortComms_DataReceived);
            // 
            // timerWaitForAck
            // 
            this.timerWaitForAck.Interval = 1000;
            this.timerWaitForAck.Tick += new System.EventHandler(this.timerWaitForAck_Tick);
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
            // buttonStartComms
            // 
            resources.ApplyResources(this.buttonStartComms, "buttonStartComms");
            this.buttonStartComms.Name = "buttonStartComms";
            this.buttonStartComms.UseVisualStyleBackColor = true;
            this.buttonStartComms.Click += new System.EventHandler(this.buttonStartComms_Click);
            // 
            // buttonStopComms
            // 
            resources.ApplyResources(this.buttonStopComms, "buttonStopComms");
            this.buttonStopComms.Name = "buttonStopComms";
            this.buttonStopComms.UseVisualStyleBackColor = true;
            this.buttonStopComms.Click += new System.EventHandler(this.buttonStopComms_Click);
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
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cbBranches, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxCommsPort, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 3);
            // 
            // cbBranches
            // 
            resources.ApplyResources(this.cbBranches, "cbBranches");
            this.cbBranches.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBranches.FormattingEnabled = true;
            this.cbBranches.Name = "cbBranches";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxCommsPort
            // 
            resources.ApplyResources(this.comboBoxCommsPort, "comboBoxCommsPort");
            this.comboBoxCommsPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommsPort.FormattingEnabled = true;
            this.comboBoxCommsPort.Name = "comboBoxCommsPort";
            this.comboBoxCommsPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxCommsPort_SelectedIndexChanged);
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
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(450, 214);
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Controls.Add(this.textBoxCommsStatus);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // textBoxCommsStatus
            // 
            this.textBoxCommsStatus.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBoxCommsStatus, "textBoxCommsStatus");
            this.textBoxCommsStatus.Name = "textBoxCommsStatus";
            this.textBoxCommsStatus.ReadOnly = true;
            // 
            // formGalmevoTimingExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formGalmevoTimingExport";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formGalmevoTimingExport_FormClosing);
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

        #region Control Event handlers

        /// <summary>
        /// Ends a session after an exception. It reports the error in the status box and label, and
        /// writes the type, message and stack trace to the trace log while the log is still open.
        /// It then calls StopComms, which closes the log.
        /// </summary>
        private void CommsExceptionTrapStop(Exception ex)
        {
            AddCommsStatus("Communications error: " + ex.Message);
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpCommunicationError + ex.Message);
            ClearProgress();
            if (mTraceFile != null)
            {
                mTraceFile.WriteLine(DateTime.Now.ToString("yyyyMMddHHmmss") + "Comm Port Exception Error");
                mTraceFile.WriteLine(ex.GetType().Name + ":" + ex.Message);
                mTraceFile.WriteLine(ex.StackTrace);
            }

            StopComms();
        }

        /// <summary>
        /// With no port selected, Start stays disabled; otherwise the selected name becomes the
        /// port to open.
        /// </summary>
        private void comboBoxCommsPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCommsPort.SelectedIndex < 0)
            {
                buttonStartComms.Enabled = false;
            }
            else
            {
                buttonStartComms.Enabled = true;
                this.serialPortComms.PortName = (String)comboBoxCommsPort.Items[comboBoxCommsPort.SelectedIndex];
            }
        }

        /// <summary>
        /// The port name is saved as the last used one as soon as the prompt is accepted, even if
        /// no branch is selected or the port fails to open. The controls stay locked until
        /// StopComms re-enables them.
        /// </summary>
        private void buttonStartComms_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(BLASTPlanSystem.Properties.Resources.ExpORStartPrompt,
                                BLASTPlanSystem.Properties.Resources.ExpGalmevoLogger,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                ClearCommsStatus();
                Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName = serialPortComms.PortName;
                if (this.cbBranches.SelectedItem != null && StartComms())
                {
                    comboBoxCommsPort.Enabled = false;
                    this.cbBranches.Enabled = false;
                    buttonStartComms.Enabled = false;
                    buttonStopComms.Enabled = true;
                    // This is needed because when we set the max to 4 and "ClearProgress" the internal progress bar
                    // counter starts at zero, but the min value is set to 4! So a future increment of the bar by one
                    // causes an exception because the count jumps from zero to five (i.e. exceeds the max of four).
                    this.pbProgress.Maximum = 100;      // Clear the progress bar
                    ClearProgress();
                    // Read after StartComms succeeds. CreateMode3Record uses it later, when the
                    // acknowledgement arrives.
                    this.mLoggerID = (int)this.cbBranches.SelectedItem;
                    mRetryCount = 0;
                    SendTransferRequest();
                }
            }
        }

        private void buttonStopComms_Click(object sender, EventArgs e)
        {
            StopComms();
            ClearProgress();
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpDownloadCancelled);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closing the form ends any session and releases the port and the log.
        /// </summary>
        private void formGalmevoTimingExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopComms();
        }

        /// <summary>
        /// SerialPort raises this on a worker thread, and BeginInvoke reposts it to the form's
        /// thread without blocking the port. The session is stopped before the message box, so the
        /// port is already closed while the box is shown.
        /// </summary>
        private void serialPortComms_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SerialErrorReceivedEventHandler(serialPortComms_ErrorReceived), new object[] { sender, e });
                return;
            }
            StopComms();
            ClearProgress();
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpCommunicationError + BLASTPlanSystem.Properties.Resources.ExpCheckConnections);
            AddCommsStatus("Communications error: " + e.EventType.ToString() + "\r\nPlease check your connections and try again.");
            MessageBox.Show(this, BLASTPlanSystem.Properties.Resources.ExpAPCommsError,
                            BLASTPlanSystem.Properties.Resources.ExpGalmevoLogger,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void serialPortComms_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SerialDataReceivedEventHandler(serialPortComms_DataReceived), new object[] { sender, e });
                return;
            }
            // A queued call can run after StopComms has closed the port, so nothing is read then.
            if (!serialPortComms.IsOpen)
            {
                return;
            }

            // All waiting bytes are read at once and logged, but only the first byte of each read
            // is inspected.
            int size = serialPortComms.BytesToRead;
            if (size == 0)
            {
                return;
            }
            byte[] data = new byte[size];
            serialPortComms.Read(data, 0, size);

            StringBuilder buf = new StringBuilder("Rx: ");
            foreach (byte b in data)
            {
                buf.AppendFormat("{0:X2} ", b);
            }
            AddCommsStatus(buf.ToString());

            // 0x53 while WaitingAck is the acknowledgement. The record is sent through BeginInvoke
            // so it starts after this handler returns, and the timer is already off so no timeout
            // interferes meanwhile. Replies in other states, or a byte other than 0x53 while
            // waiting for the acknowledgement, are only logged.
            if (data[0] == 0x53 && mState == CommsState.WaitingAck)
            {
                timerWaitForAck.Enabled = false;
                IncrementProgress(); 
                BeginInvoke(new MethodInvoker(SendDetonatorData));
            }
            else
            {
                if (mState == CommsState.WaitingVerify)
                {
                    timerWaitForAck.Enabled = false;
                    // '0' is the ASCII character, byte 0x30. Any other first byte is reported as a
                    // hex code, so 0x31 logs as "error code 0x31".
                    if (data[0] == '0')
                    {
                        IncrementProgress(); 
                        AddCommsStatus("\r\nDownload complete.");
                        UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpDownloadComplete);
                    }
                    else
                    {
                        AddCommsStatus(String.Format("Download failed with error code 0x{0:X2}", data[0]));
                        UpdateStatus(string.Format(BLASTPlanSystem.Properties.Resources.ExpORDownloadFailed, data[0]));  
                        
                        ClearProgress();
                    }
                    // Either result ends the session.
                    StopComms();
                }
            }
        }

        private void timerWaitForAck_Tick(object sender, EventArgs e)
        {
            // Besides handling timeouts, each tick collects replies that DataReceived did not
            // deliver. A tick that finds bytes does only that, so the timeout work waits for the
            // next tick.
            if (serialPortComms.IsOpen && serialPortComms.BytesToRead > 0)
            {   // Mono never raises DataReceived: take the reply here, on the form's thread
                serialPortComms_DataReceived(serialPortComms, null);
                return;
            }
            // DetDataSent is not a failure. The two-second wait after the record ends here, and
            // verification starts with a fresh retry count.
            if (mState == CommsState.DetDataSent)
            {
                // Timeout waiting for verification
                timerWaitForAck.Enabled = false;
                mRetryCount = 0;
                SendVerificationRequest();
            }
            else
            {
                // The count rises before the test, so the fourth timeout of a request aborts: the
                // first send plus three retries.
                mRetryCount++;
                AddCommsStatus(String.Format("Wait for acknowledgement has timed out - try {0}", mRetryCount));
                if (mRetryCount > RETRY_MAX)
                {
                    AddCommsStatus("Retry count exceeded - aborting...");
                    UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpCommunicationError + BLASTPlanSystem.Properties.Resources.ExpCheckConnections);
                    ClearProgress();
                    // The trace log is closed after StopComms, so the last message reaches only
                    // the status box.
                    StopComms();
                    AddCommsStatus("Check connections before trying again.");
                }
                else
                {
                    AddCommsStatus("Retrying...");
                    // The state goes back to what it was before the request, and the Send method
                    // moves it forward again and restarts the timer.
                    if (mState == CommsState.WaitingAck)
                    {
                        mState = CommsState.Start;
                        SendTransferRequest();
                    }
                    else if (mState == CommsState.WaitingVerify)
                    {
                        mState = CommsState.DetDataSent;
                        SendVerificationRequest();
                    }
                }
            }
        }
        #endregion
    }
}
