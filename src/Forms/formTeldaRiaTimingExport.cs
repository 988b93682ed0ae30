using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using BLASTPlanSystem.Analysis;
using VectorDraw.Generics;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// The main serial comes class. All the communications and serial port events are handled by this class.
    /// Processing is split into three "phases"
    ///  - Initial setup
    ///  - Overall Communications - deals with the serial communications
    ///  - Data Packet Processing - represents the state when a data transmission is about the be processed
    ///  or has been received.
    /// </summary>
    public class formTeldaRiaTimingExport : Form
    {
        private enum eCurrentCommmunicationsStatus
        {
            WaitingStart,
            DoingComms,
        }

        [Flags]
        private enum eCurrentCommandType
        {
            None = 0,
            PlanTransfer = 0x1,
            DetonatorTransfer = 0x2,
            HoleDescriptorTransfer = 0x4,
        }

        private enum eCurrentCommandStatus
        {
            None,
            Start,
            InProgress,
            Finalise,
        }

        private enum eRxCommsAckState
        {
            GotAck,
            GotNack,
            CommandTimeout,
        }

        private enum eRxCommsMode
        {
            AwaitingCommand,
            AwaitingAckNack,
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer timerWaitForAck;
        private System.IO.Ports.SerialPort serialPortComms;
        private Label label2;
        private Label labelNumberOfPU;
        private System.Windows.Forms.Timer timerCompletion;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox textBoxCommsStatus;
        private Button buttonStartComms;
        private Button buttonStopComms;
        private Button buttonClose;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private ComboBox comboBoxCommsPort;
        private ProgressBar pbProgress;
        private Label lblStatus;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;

        const byte DBP_CHAR_SYNC = 0x16;
        const byte DBP_CHAR_ACK = 0x6;
        const byte DBP_CHAR_NACK = 0x15;
        const byte DBP_CHAR_DEM_PLAN_TIR = (byte)'S';
        const byte DBP_CHAR_DEM_DETONATORS = (byte)'V';
        const byte DBP_CHAR_DEM_HOLE_DESCRIPTORS = (byte)'X';
        const byte DBP_CHAR_ACK_PLAN_TIR = (byte)'T';
        const byte DBP_CHAR_NACK_PLAN_TIR = (byte)'U';
        const byte DBP_CHAR_TRANSFER_DETONATORS = (byte)'W';
        const byte DBP_CHAR_ACK_HOLE_DESCRIPTORS = (byte)'Y';
        const byte DBP_CHAR_NACK_HOLE_DESCRIPTORS = (byte)'`';
        const byte DBP_CHAR_TRANSFER_HOLE_DESCRIPTORS = (byte)'a';

        const int DBP_MAX_COMMAND_RETRIES = 3;

        const int DBP_SYNC_COUNT = 1;
        const int DBP_COMMAND_COUNT = 1;
        const int DBP_LENGTH_COUNT = 2;
        const int DBP_CHECKSUM_COUNT = 2;

        const int DBP_MAX_DETS_HOLES_TO_TRANSFER_PER_PACKET = 20;

        private byte[] mAckPacket = new byte[1] { DBP_CHAR_ACK };
        private byte[] mNackPacket = new byte[1] { DBP_CHAR_NACK };

        VectorDraw.Professional.vdObjects.vdDocument mDoc = null;

        eRxCommsMode mRxCommsMode = eRxCommsMode.AwaitingCommand;

        int mCommandRetryCount = 0;
        bool mIgnoreCancelTimer = false;

        byte[] mCurrentRxPacket = new byte[0];
        eCurrentCommandType mCurrentCommandType = eCurrentCommandType.None;
        eCurrentCommandStatus mCurrentCommandStatus = eCurrentCommandStatus.None;

        eCurrentCommandType mLastCommandType = eCurrentCommandType.None;
        eCurrentCommandStatus mLastCommandStatus = eCurrentCommandStatus.None;
        eCurrentCommandType mProgress = eCurrentCommandType.None;

        int mCurrentHookupSequenceIndex = 0;
        int mCurrentHookupNumber = 0;

        byte[] mCurrentCommandPacket = null;
        eCurrentCommmunicationsStatus mCurrentCommunicationsStatus = eCurrentCommmunicationsStatus.WaitingStart;
        HookupSequenceContainer mSequences;
        IList<DetonatorInfo> mDetonators;

        public formTeldaRiaTimingExport(VectorDraw.Professional.vdObjects.vdDocument doc)
        {
            InitializeComponent();

            mDoc = doc;
            mSequences = Globals.bpDocumentSettings.GetDocumentSettingsObject(mDoc).HookupSequences;
            mDetonators = mSequences.GetDetonators();

            //populate our combo box with all available (i.e. enumarable) ports
            comboBoxCommsPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());

            if (comboBoxCommsPort.Items.Count > 0)
            {
                comboBoxCommsPort.SelectedIndex = 0;
                if (Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName != string.Empty)
                {
                    int indx = comboBoxCommsPort.Items.IndexOf(Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName);
                    if (indx >= 0)
                        comboBoxCommsPort.SelectedIndex = indx;
                }
            }
            else
            {
                comboBoxCommsPort.SelectedIndex = -1;
            }
            comboBoxCommsPort_SelectedIndexChanged(this, new EventArgs());

            ClearCommsStatus();

            labelNumberOfPU.Text = mSequences.WiringPathCount.ToString();
        }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formTeldaRiaTimingExport));
            this.serialPortComms = new System.IO.Ports.SerialPort(this.components);
            this.timerWaitForAck = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.labelNumberOfPU = new System.Windows.Forms.Label();
            this.timerCompletion = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonStartComms = new System.Windows.Forms.Button();
            this.buttonStopComms = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.textBoxCommsStatus = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCommsPort = new System.Windows.Forms.ComboBox();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.ultraExpandableGroupBoxPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPortComms
            // 
            this.serialPortComms.BaudRate = 4800;
            this.serialPortComms.Handshake = System.IO.Ports.Handshake.RequestToSend;
            // 
            // timerWaitForAck
            // 
            this.timerWaitForAck.Interval = 3000;
            this.timerWaitForAck.Tick += new System.EventHandler(this.timerWaitForAck_Tick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelNumberOfPU
            // 
            resources.ApplyResources(this.labelNumberOfPU, "labelNumberOfPU");
            this.labelNumberOfPU.Name = "labelNumberOfPU";
            // 
            // timerCompletion
            // 
            this.timerCompletion.Interval = 1000;
            this.timerCompletion.Tick += new System.EventHandler(this.timerCompletion_Tick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonStartComms, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonStopComms, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonClose, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.ultraExpandableGroupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbProgress, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 3);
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
            // ultraExpandableGroupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.ultraExpandableGroupBox1, 2);
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            resources.ApplyResources(this.ultraExpandableGroupBox1, "ultraExpandableGroupBox1");
            this.ultraExpandableGroupBox1.Expanded = false;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(450, 248);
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
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxCommsPort, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelNumberOfPU, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 2);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // formTeldaRiaTimingExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formTeldaRiaTimingExport";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formTeldaRiaTimingExport_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ProcessSerialDataFromBuffer()
        {
            if (mCurrentCommunicationsStatus == eCurrentCommmunicationsStatus.DoingComms)
            {
                //if we are waiting for a command from the controller
                //we grab whatever's in the buffer at the time and 
                //pass it on to the "current command" buffer
                //we then attempt to process that buffer
                if (mRxCommsMode == eRxCommsMode.AwaitingCommand)
                {
                    int bytesTORead = 0;
                    try
                    {
                        bytesTORead = serialPortComms.BytesToRead;
                    }
                    catch (Exception exp)
                    {
                        CommsExceptionTrapStop(exp);
                        return;
                    }

                    if (bytesTORead > 0)
                    {
                        byte[] rxPacket = new byte[bytesTORead];
                        try
                        {
                            serialPortComms.Read(rxPacket, 0, bytesTORead);
                        }
                        catch (Exception exp)
                        {
                            CommsExceptionTrapStop(exp);
                            return;
                        }
                        if (mShowCommsDebug)
                        {
                            foreach (byte b in rxPacket)
                            {
                                AddCommsStatus("Serial Waiting Cmd Got Byte : " + b.ToString("X2"));
                            }
                        }
                        AddRawTrace(rxPacket, false);

                        //append to current buffer
                        Array.Resize<byte>(ref mCurrentRxPacket, mCurrentRxPacket.Length + bytesTORead);
                        rxPacket.CopyTo(mCurrentRxPacket, mCurrentRxPacket.Length - bytesTORead);

                        ProcessIncomingPacketData();
                    }
                }
                else
                {
                    //if we are waiting for a acknowledgement for our last command
                    //grab the first byte, check if its an ACK or NACK
                    //if its an ACK we continue on and do the next command
                    //if its NACK or timeout then we check if we have exceeded our retry count
                    //if not we re-send the current command
                    //if so then we stop doing the whole thing & return to waiting mode

                    //we dont check for sync bytes etc in the acknowledgement phase
                    //because the protocol doesnt require it
                    try
                    {
                        while (serialPortComms.BytesToRead > 0)
                        {
                            int b = -1;
                            try
                            {
                                b = serialPortComms.ReadByte();
                            }
                            catch (Exception exp)
                            {
                                CommsExceptionTrapStop(exp);
                                return;
                            }

                            if (b >= 0)
                            {
                                if (mShowCommsDebug)
                                    AddCommsStatus("Serial Waiting Ack Got Byte : " + b.ToString("X2"));
                                AddRawTrace(new byte[] { (byte)( 0xFF & b) }, false);
                                if (b == DBP_CHAR_ACK)
                                {
                                    ProcessCommandWaitingAcknowledgeState(eRxCommsAckState.GotAck);
                                    ProcessSerialDataFromBuffer();
                                    break;
                                }
                                else if (b == DBP_CHAR_NACK)
                                {
                                    ProcessCommandWaitingAcknowledgeState(eRxCommsAckState.GotNack);
                                    ProcessSerialDataFromBuffer();
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        CommsExceptionTrapStop(exp);
                        return;
                    }
                }
            }
        }

        private void CommsExceptionTrapStop(Exception ex)
        {
            AddCommsStatus("Communications error: " + ex.Message);
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpCommunicationError + ex.Message);

            pbProgress.Style = ProgressBarStyle.Continuous;
            pbProgress.Value = 0;

            if (mTraceFile != null)
            {
                mTraceFile.WriteLine(DateTime.Now.ToString("yyyyMMddHHmmss") + "Comm Port Exception Error");
                mTraceFile.WriteLine(ex.GetType().Name + ":" + ex.Message);
                mTraceFile.WriteLine(ex.StackTrace);
            }
            StopComms();
        }

        private void ProcessIncomingPacketData()
        {
            //search for SYNC bytes
            int syncIndex = 0;
            int discardedBytes = 0;
            for (; syncIndex < mCurrentRxPacket.Length; syncIndex++)
            { 
                if (mCurrentRxPacket[syncIndex] == DBP_CHAR_SYNC)
                    break;
                discardedBytes++;
            }
            //if we have bytes in our buffer that arent "valid" 
            //just chuck them out since they're not part of a packet
            if (discardedBytes > 0)
            {
                if (discardedBytes < mCurrentRxPacket.Length)
                {
                    byte[] newRxPacket = new byte[mCurrentRxPacket.Length - discardedBytes];
                    Array.Copy(mCurrentRxPacket, discardedBytes, newRxPacket, 0, mCurrentRxPacket.Length - discardedBytes);
                    mCurrentRxPacket = newRxPacket;
                }
                else
                {
                    Array.Resize<byte>(ref mCurrentRxPacket, 0);
                }
            }

            if (mCurrentRxPacket.Length > 0)
            { 
                //at the very least have we got enough data to get past the expected header and checksum
                if (mCurrentRxPacket.Length >= DBP_SYNC_COUNT + DBP_COMMAND_COUNT + DBP_LENGTH_COUNT + DBP_CHECKSUM_COUNT)
                {
                    //header length should be:
                    //SYNC | COMMAND | DATALENGTH
                    //1      1         2
                    // 4 Bytes
                    ushort dataLength = BytesToUInt16(mCurrentRxPacket[2], mCurrentRxPacket[3]);

                    //we wait until the entire packet has been received
                    if (mCurrentRxPacket.Length >= (DBP_SYNC_COUNT + DBP_COMMAND_COUNT + DBP_LENGTH_COUNT + DBP_CHECKSUM_COUNT) + dataLength)
                    {
                        //each "data" command has a check sum validation included in it
                        if (ValidatePacketChecksum(mCurrentRxPacket, dataLength))
                        {
                            //if we have processed some data (so we either have and entire packet
                            //or a part of a larger one, we should remove that part we processed (or attempted to
                            //process) from the current buffer
                            byte[] singlePacket = new byte[(DBP_SYNC_COUNT + DBP_COMMAND_COUNT + DBP_LENGTH_COUNT) + dataLength + DBP_CHECKSUM_COUNT];
                            Array.Copy(mCurrentRxPacket, singlePacket, singlePacket.Length);
                            if (singlePacket.Length < mCurrentRxPacket.Length)
                            {
                                byte[] newRxPacket = new byte[mCurrentRxPacket.Length - singlePacket.Length];
                                Array.Copy(mCurrentRxPacket, singlePacket.Length, newRxPacket, 0, mCurrentRxPacket.Length - singlePacket.Length);
                                mCurrentRxPacket = newRxPacket;
                            }
                            else
                            {
                                Array.Resize<byte>(ref mCurrentRxPacket, 0);
                            }
                            SendCommandAck();
                            ProcessDataPacket(singlePacket);

                            Application.DoEvents();
                            ProcessSerialDataFromBuffer();
                        }
                        else
                        {
                            if (mCurrentRxPacket[(int)DBP_SYNC_COUNT]
                                == DBP_CHAR_DEM_PLAN_TIR 
                                || mCurrentRxPacket[(int)DBP_SYNC_COUNT] == DBP_CHAR_DEM_DETONATORS 
                                || mCurrentRxPacket[(int)DBP_SYNC_COUNT] == DBP_CHAR_DEM_HOLE_DESCRIPTORS)
                            {
                                //initial request commands only can throw away the packet
                                int discardedPacketLength = DBP_SYNC_COUNT + DBP_COMMAND_COUNT + DBP_LENGTH_COUNT + DBP_CHECKSUM_COUNT + dataLength;

                                if (discardedPacketLength < mCurrentRxPacket.Length)
                                {
                                    byte[] newRxPacket = new byte[mCurrentRxPacket.Length - discardedPacketLength];
                                    Array.Copy(mCurrentRxPacket, discardedPacketLength, newRxPacket, 0, mCurrentRxPacket.Length - discardedPacketLength);
                                    mCurrentRxPacket = newRxPacket;
                                }
                                else
                                {
                                    Array.Resize<byte>(ref mCurrentRxPacket, 0);
                                }
                                SendCommandNack();
                            }
                            else
                            {
                                //if we get this far we have some data that is invalid
                                //discard it by removing the first byte in our buffer
                                //and calling ourselves to process the next "start" of packet

                                byte[] newRxPacket = new byte[mCurrentRxPacket.Length - 1];
                                Array.Copy(mCurrentRxPacket, 1, newRxPacket, 0, mCurrentRxPacket.Length - 1);
                                mCurrentRxPacket = newRxPacket;

                                ProcessIncomingPacketData();
                            }
                        }
                    }
                }
            }
        }

        private void ProcessDataPacket(byte[] dataPacket)
        {
            //anything that came in here means there was a 
            //"hang" and so we should kill off the timer thats'
            //waiting for the daisy chain completion checks
            timerCompletion.Enabled = false;
            switch (dataPacket[(int)DBP_SYNC_COUNT])
            {
                case DBP_CHAR_DEM_PLAN_TIR:
                    //they have requested the "Plan Established" message
                    //make a note of the fact that we got this request 
                    //and then call our recursive command processing
                    //which is common to the initial entry into our 
                    //commands and any returns from processing things
                    //in response to a command acknowledge packet
                    mCurrentCommandType = eCurrentCommandType.PlanTransfer;
                    mCurrentCommandStatus = eCurrentCommandStatus.Start;
                    AddCommsStatus("Plan Transfer Request from BM");
                    UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpDBSendPlan);

                    ProcessNextCommand(false);
                    break;
                case DBP_CHAR_DEM_DETONATORS:
                    //make a note of the fact that we got this request 
                    //and then call our recursive command processing
                    //which is common to the initial entry into our 
                    //commands and any returns from processing things
                    //in response to a command acknowledge packet
                    mCurrentCommandType = eCurrentCommandType.DetonatorTransfer;
                    mCurrentCommandStatus = eCurrentCommandStatus.Start;
                    AddCommsStatus("Detonator Transfer Request from BM");
                    UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpDBSendingDetonatorInfo);

                    ProcessNextCommand(false);
                    break;
                case DBP_CHAR_DEM_HOLE_DESCRIPTORS:
                    //make a note of the fact that we got this request 
                    //and then call our recursive command processing
                    //which is common to the initial entry into our 
                    //commands and any returns from processing things
                    //in response to a command acknowledge packet
                    mCurrentCommandType = eCurrentCommandType.HoleDescriptorTransfer;
                    mCurrentCommandStatus = eCurrentCommandStatus.Start;
                    UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpDBSendingHoleInfo);
                    AddCommsStatus("Hole Descriptor Transfer Request from BM");

                    ProcessNextCommand(false);
                    break;
                case DBP_CHAR_TRANSFER_DETONATORS:
                default:
                    //nothing special to do here since anything we get isnt' processed
                    break;
            }
        }

        /// <summary>
        /// This is the "central function" for our comms processing when we're all in "do comms" mode
        /// Each command "Type" is determined by an enum
        /// The commands and information is actually implemented on a "one per packet" basis where packets
        /// represent a fixed maximum in terms of number of detonator and hole information items that 
        /// we are going to transfer (e.g. currently defined DBP_MAX_DETS_HOLES_TO_TRANSFER_PER_PACKET = 20)
        /// We keep track of the various states and types using enums, and have functions for each type
        /// of command/data packet we're sending/receiving in response to the controllers actions.
        /// The main differentiators in commands are
        /// - have we received a complete request packet from the controller requesting us to send data?
        /// - have we got an acknowledgement from the controller that the last packet was successfully 
        ///   received OK?
        /// - data packets for two "commands" (detonators and holes) each have a finalise "started" by
        ///   the plan loader into which we return an empty data packet to indicate we have finished
        /// </summary>
        /// <param name="cancelWaitingCommands"></param>
        private void ProcessNextCommand(bool cancelWaitingCommands)
        {
            //each time we process the next command, we meed to knock off
            //any retry timeout processing (for acknowledgments and
            //preset the comms mode to awaiting command
            //our recursion process will then take care of the later steps
            mRxCommsMode = eRxCommsMode.AwaitingCommand;
            mCommandRetryCount = 0;
            AckTimerStop();
            if (!cancelWaitingCommands)
            {
                switch (mCurrentCommandType)
                {
                    case eCurrentCommandType.PlanTransfer:
                        ProcessPlanTransferCommand();
                        break;
                    case eCurrentCommandType.DetonatorTransfer:
                        ProcessDetonatorTransferCommand();
                        break;
                    case eCurrentCommandType.HoleDescriptorTransfer:
                        ProcessHoleDescriptorTransferCommand();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                AddCommsStatus("***** All Pending Commands Cancelled ******");
                mCurrentCommandType = eCurrentCommandType.None;
                mCurrentCommandStatus = eCurrentCommandStatus.None;
            }
        }

        private void ProcessPlanTransferCommand()
        {
            //this is a "one shot" command since we send all the plan info
            //in a single "start of plan transfer" packet
            //the packet carries the current date/time and the detonator count
            if (mCurrentCommandStatus == eCurrentCommandStatus.Start)
            {
                byte[] dataPacket = new byte[8];
                DateTime d = DateTime.Now;
                dataPacket[0] = (byte)d.Second;
                dataPacket[1] = (byte)d.Minute;
                dataPacket[2] = (byte)d.Hour;
                dataPacket[3] = (byte)d.Day;
                dataPacket[4] = (byte)d.Month;
                dataPacket[5] = (byte)(d.Year - 2000);
                UInt16ToBytes((ushort)mDetonators.Count, ref dataPacket[6], ref dataPacket[7]);

                mCurrentCommandPacket = CreateDataPacket(DBP_CHAR_ACK_PLAN_TIR, dataPacket);
                AddCommsStatus("Send Plan Transfer");
                SendCommandPacket();

                //due to the nature of this command being a "ack the request to send the plan"
                //if we get the ack (or command timeout) we dont come back through the 
                //acknowledgment process again so we can simply act as if we got OK here and 
                //reset the status  
                mCurrentCommandType = eCurrentCommandType.None;
                mCurrentCommandStatus = eCurrentCommandStatus.None;
            }
            else
            {
                //how did we get here??? go nowhere fast, but forget this command type
                //and move on to the next potential one...
                mCurrentCommandType = eCurrentCommandType.None;
                mCurrentCommandStatus = eCurrentCommandStatus.None;
            }
        }

        private void ProcessDetonatorTransferCommand()
        {
            if (mCurrentCommandStatus == eCurrentCommandStatus.Start)
            {
                mCurrentHookupSequenceIndex = 0;
                mCurrentHookupNumber = 0;
                if (GetNextDetonatorTransferPacketData(false))
                {
                    mCurrentCommandStatus = eCurrentCommandStatus.InProgress;
                }
                else
                {
                    mCurrentCommandStatus = eCurrentCommandStatus.Finalise;
                }

                AddCommsStatus("Send Detonator Transfer (First)");
                SendCommandPacket();

                //since we are now sending a command packet, be it the 
                //Start, In Progress or Finalise packet, we need to setup
                //our comms waiting timer to listen for an ACK or NAK back
                //from the plan loader
            }
            else if (mCurrentCommandStatus == eCurrentCommandStatus.InProgress)
            {
                //this isnt' the first packet, but were are in the process of
                //transferring the plan info to the plan loader, call our function that 
                //populates the packet, but if its the LAST packet to send
                //then we need to tag that command status as Finalise so that
                //the returned comamnd is handled correctly
                if (!GetNextDetonatorTransferPacketData(false))
                {
                    mCurrentCommandStatus = eCurrentCommandStatus.Finalise;
                }

                AddCommsStatus("Send Detonator Transfer (In Progress)");
                SendCommandPacket();

                //since we are now sending a command packet, be it the 
                //Start, In Progress or Finalise packet, we need to setup
                //our comms waiting timer to listen for an ACK or NAK back
                //from the plan loader
            }
            else
            {
                //this is the "finished" part of the command, were we send
                //an empty "finalise" packet to tell the plan loader
                //that its all done, and then we reset the command status
                GetNextDetonatorTransferPacketData(true);

                AddCommsStatus("Send Detonator Transfer (Final)");
                SendCommandPacket();

                mCurrentCommandType = eCurrentCommandType.None;
                mCurrentCommandStatus = eCurrentCommandStatus.None;
            }
        }

        private bool GetNextDetonatorTransferPacketData(bool finalise)
        {
            byte[] data = new byte[0];
            //if we arent' doing the final cleanup phase, we need to 
            //get a block of hole descriptors, NOTE: each hole descriptor
            //can be from a different hookup sequence.
            //Internally when we need to get the data for our packet
            //we are going to need to hold the "next" hook up sequence to
            //process, and the current "work in progress" hookup sequence
            //to determine if we might have a hole descriptor that potentially
            //requires a "next hookup" command as well
            if (!finalise)
            {
                int descriptorCountCurrentPacket = 0;
                for (int i = mCurrentHookupSequenceIndex; i < mDetonators.Count; i++)
                {
                    DetonatorInfo detInfo = mDetonators[i];
                    bool insertHookupSequenceNumber = false;

                    //the descriptor list command has a transfer upper limit so we do that first
                    if (descriptorCountCurrentPacket < DBP_MAX_DETS_HOLES_TO_TRANSFER_PER_PACKET)
                    {
                        //NOTE: we could almost do this off the detonator id but
                        //more "correct" to do the sequence thing if for some reason we
                        //let someone run across a rows moves operation or something that 
                        //changes the detId without updating the sequence

                        //so we need to put a "start of new hookup sequence" command
                        //whenever we finish a current hookup sequence, so we check
                        //to see if this descriptor comes from a "new" sequence
                        if (mCurrentHookupNumber != detInfo.Sequence.Number)
                        {
                            mCurrentHookupNumber = detInfo.Sequence.Number;
                            
                            //only add a "hookup seq" command where its not the "very 
                            //first hookup", i.e. hookup number = 1
                            //this is important since we always add teh first detonator
                            //transfer with a "sequence number" of 1
                            if (mCurrentHookupNumber > 1)
                            {
                                insertHookupSequenceNumber = true;
                            }
                        }

                        if (insertHookupSequenceNumber)
                        {
                            //we need to add a Hookup sequence descriptor here
                            Array.Resize<byte>(ref data, data.Length + 2);
                            UInt16ToBytes((ushort)(detInfo.Sequence.FirstDetonatorID | 0x8000), 
                                ref data[data.Length - 2], ref data[data.Length - 1]);
                        }

                        //now add the actual descriptor to the data block
                        Array.Resize<byte>(ref data, data.Length + 2);
                        UInt16ToBytes((ushort)detInfo.Delay, ref data[data.Length - 2], ref data[data.Length - 1]);

                        descriptorCountCurrentPacket++;
                        mCurrentHookupSequenceIndex++;
                    }
                    else
                    {
                        //quit out then
                        break;
                    }
                }
            }

            //call our create packet function to produce our data packet with the header
            //checksums etc and store it in our current command packet
            mCurrentCommandPacket = CreateDataPacket(DBP_CHAR_TRANSFER_DETONATORS, data);
            return mCurrentHookupSequenceIndex < mSequences.DetonatorCount;
        }

        private void ProcessHoleDescriptorTransferCommand()
        {
            if (mCurrentCommandStatus == eCurrentCommandStatus.Start)
            {
                mCurrentHookupSequenceIndex = 0;
                mCurrentHookupNumber = 0;
                if (GetNextHoleDescriptorTransferPacketData(false))
                {
                    mCurrentCommandStatus = eCurrentCommandStatus.InProgress;
                }
                else
                {
                    mCurrentCommandStatus = eCurrentCommandStatus.Finalise;
                }

                AddCommsStatus("Send Hole Descriptor Transfer (First)");
                SendCommandPacket();

                //since we are now sending a command packet, be it the 
                //Start, In Progress or Finalise packet, we need to setup
                //our comms waiting timer to listen for an ACK or NAK back
                //from the plan loader
            }
            else if (mCurrentCommandStatus == eCurrentCommandStatus.InProgress)
            {
                //this isnt' the first packet, but were are in the process of
                //transferring the plan info to the plan loader, call our function that 
                //populates the packet, but if its the LAST packet to send
                //then we need to tag that command status as Finalise so that
                //the returned comamnd is handled correctly
                if (!GetNextHoleDescriptorTransferPacketData(false))
                {
                    mCurrentCommandStatus = eCurrentCommandStatus.Finalise;
                }

                AddCommsStatus("Send Hole Descriptor Transfer (In Progress)");
                SendCommandPacket();

                //since we are now sending a command packet, be it the 
                //Start, In Progress or Finalise packet, we need to setup
                //our comms waiting timer to listen for an ACK or NAK back
                //from the plan loader
            }
            else
            {
                //this is the "finished" part of the command, were we send
                //an empty "finalise" packet to tell the plan loader
                //that its all done, and then we reset the command status
                GetNextHoleDescriptorTransferPacketData(true);

                AddCommsStatus("Send Hole Descriptor Transfer (Final)");
                SendCommandPacket();

                mCurrentCommandType = eCurrentCommandType.None;
                mCurrentCommandStatus = eCurrentCommandStatus.None;
            }
        }

        private bool GetNextHoleDescriptorTransferPacketData(bool finalise)
        {
            byte[] data = new byte[0];
            //if we arent' doing the final cleanup phase, we need to 
            //get a block of hole descriptors, NOTE: each hole descriptor
            //can be from a different hookup sequence.
            //Internally when we need to get the data for our packet
            //we are going to need to hold the "next" hook up sequence to
            //process, and the current "work in progress" hookup sequence
            //to determine if we might have a hole descriptor that potentially
            //requires a "next hookup" command as well
            if (!finalise)
            {
                int descriptorCountCurrentPacket = 0;
                for (int i = mCurrentHookupSequenceIndex; i < mDetonators.Count; i++)
                {
                    DetonatorInfo detInfo = mDetonators[i];
                    bool insertHookupSequenceNumber = false;

                    //the descriptor list command has a transfer upper limit so we do that first
                    if (descriptorCountCurrentPacket < DBP_MAX_DETS_HOLES_TO_TRANSFER_PER_PACKET)
                    {
                        //NOTE: we could almost do this off the detonator id but
                        //more "correct" to do the sequence thing if for some reason we
                        //let someone run across a rows moves operation or something that 
                        //changes the detId without updating the sequence

                        //so we need to put a "start of new hookup sequence" command
                        //whenever we finish a current hookup sequence, so we check
                        //to see if this descriptor comes from a "new" sequence
                        if (mCurrentHookupNumber != detInfo.Sequence.Number)
                        {
                            mCurrentHookupNumber = detInfo.Sequence.Number;
                            if (mCurrentHookupNumber > 1)
                            {
                                insertHookupSequenceNumber = true;
                            }
                        }

                        if (insertHookupSequenceNumber)
                        {   //we need to add a Hookup sequence descriptor here
                            Array.Resize<byte>(ref data, data.Length + 2);
                            UInt16ToBytes((ushort)(detInfo.Sequence.FirstDetonatorID | 0x8000), 
                                ref data[data.Length - 2], ref data[data.Length - 1]);
                        }

                        //now add the actual descriptor to the data block
                        Array.Resize<byte>(ref data, data.Length + 5);
                        //the hole id is a "string"
                        string sHId = detInfo.Hole.HoleId.Trim();
                        //need to make sure its exactly 5 so we need to pad if its less
                        //and truncate if its more
                        if (sHId.Length < 5)
                        {
                            while (sHId.Length < 5)
                                sHId = " " + sHId; //this might be incorrect but we'll keep with the crazyness
                        }
                        else
                        {
                            if (sHId.Length > 5)
                                sHId = sHId.Substring(0, 5);
                        }

                        int pos = data.Length - 5;
                        for (int j = 0; j < sHId.Length; j++)
                        {
                            data[pos] = (byte)sHId[j];
                            pos++;
                        }

                        descriptorCountCurrentPacket++;
                        mCurrentHookupSequenceIndex++;
                    }
                    else
                    {
                        //quit out then
                        break;
                    }
                }
            }

            //call our create packet function to produce our data packet with the header
            //checksums etc and store it in our current command packet
            mCurrentCommandPacket = CreateDataPacket(DBP_CHAR_TRANSFER_HOLE_DESCRIPTORS, data);
            return mCurrentHookupSequenceIndex < mDetonators.Count;
        }

        private byte[] CreateDataPacket(byte command, byte[] data)
        {
            byte[] dataPkt = new byte[4 + data.Length + 2];

            dataPkt[0] = DBP_CHAR_SYNC;
            dataPkt[1] = command;

            //data length
            UInt16ToBytes((ushort)data.Length, ref dataPkt[2], ref dataPkt[3]);

            //if we have data, copy it into the packet
            if (data.Length > 0)
            {
                data.CopyTo(dataPkt, 4);
            }

            UInt16ToBytes(GeneratePacketChecksum(dataPkt, 1, dataPkt.Length - 1 - 2), ref dataPkt[dataPkt.Length - 2], ref dataPkt[dataPkt.Length - 1]);
            return dataPkt;
        }
 
        /// <summary>
        /// This function is called when the current command packet has been acknowledged by the controller
        /// </summary>
        private void ProcessCommandWaitingAcknowledgeState(eRxCommsAckState ackState)
        {
            if (ackState == eRxCommsAckState.GotAck)
            {
                //add to our return string that we got an ACK, e.g. if mLastCommandStatus = InProgress
                //and mLastCommandType = DetonatorTransfer, we are transmitting transmitting a packet of
                //detonator data and we have received a affirmative ACK that the packet data 
                //was received correctly by the controller and so we can move on
                AddCommsStatus(string.Format("Got ACK for {0}({1})", mLastCommandType.ToString(), mLastCommandStatus.ToString()));

                //depending on whats going when we get an ack, we have different results possible:
                // - our current Status is "Finalise" which means we received an ACK foe a previous 
                //   full packet of data but now we have finished the whole lot, record "progress" 
                //   i.e. that Detonator and Hole Desciptors have been transferred
                // - our "Last Command Type" was a PlanTransfer, since even with only one command
                //   we Ack the TIR command prior to doing the work of transmitting data, we dont
                //   want this last command to launch an "End of Comms" until the packets themselves
                //   are Acked so we record our progress that "plan transfer" is done.
                // - if our status is anything else, then we still have more processsing to do so
                //   we just move on, e.g. we have finished transferring a full packet, but still
                //   havent finished the whole process...

                if (mLastCommandStatus == eCurrentCommandStatus.Finalise
                    || mLastCommandType == eCurrentCommandType.PlanTransfer)
                {
                    mProgress |= mLastCommandType;
                    AddCommsStatus("Progress: " + mProgress.ToString());
                    if ((mProgress & eCurrentCommandType.HoleDescriptorTransfer)
                        == eCurrentCommandType.HoleDescriptorTransfer)
                    {
                        timerCompletion.Enabled = true;
                    }
                    pbProgress.Style = ProgressBarStyle.Continuous;
                }

                IncrementProgress();

                ProcessNextCommand(false);
            }
            else if (ackState == eRxCommsAckState.GotNack)
            {
                AddCommsStatus("Got NAK");
                mCommandRetryCount++; //NOTE: this is delegated from the next command function reset
                if (mCommandRetryCount >= DBP_MAX_COMMAND_RETRIES)
                {
                    AddCommsStatus("NAK Retry Count Exceeded - Giving Up");
                    ProcessNextCommand(true);
                }
                else
                {
                    AddCommsStatus("NAK Resending Packet (Retry Count : " + mCommandRetryCount.ToString() + ")");
                    SendCommandPacket();
                }
            }
            else
            {
                AddCommsStatus("Got TIMEOUT");
                mCommandRetryCount++;
                if (mCommandRetryCount >= DBP_MAX_COMMAND_RETRIES)
                {
                    AddCommsStatus("TIMEOUT Retry Count Exceeded - Giving Up");
                    ProcessNextCommand(true);
                }
                else
                {
                    AddCommsStatus("TIMEOUT Resending Packet (Retry Count : " + mCommandRetryCount.ToString() + ")");
                    SendCommandPacket();
                }
            }
        }

        private void SendCommandPacket()
        {
            //prior to senbding our packet, we stop our timer since
            //we dont know if we're doing this for a "normal" retry
            //or the ack has taken a while to come back and we've just
            //cancelled the timer and hit this function
            AckTimerStop();
            if (mCurrentCommandPacket != null && mCurrentCommandPacket.Length > 0)
            {
                mRxCommsMode = eRxCommsMode.AwaitingAckNack;
                WriteToSerial(mCurrentCommandPacket, 0, mCurrentCommandPacket.Length, true);                
            }

            //keep track of the last packet types being sent in case we need to re-send etc
            //as we get the acks back
            mLastCommandType = mCurrentCommandType;
            mLastCommandStatus = mCurrentCommandStatus;

            //now setup our packet waiting processing
            //setting up "expected data length"
            //awaiting an acknowledge/nack/timeout
            AckTimerStart();
        }

        private void SendCommandAck()
        {
            AddCommsStatus("Send ACK");
            WriteToSerial(mAckPacket, 0, mAckPacket.Length, true);
        }

        private void SendCommandNack()
        {
            AddCommsStatus("Send NAK");
            WriteToSerial(mNackPacket, 0, mNackPacket.Length, true);
        }

        private void WriteToSerial(byte[] array, int offset, int length, bool xlateToAscii)
        {
            Application.DoEvents();
            
            //flush out the serial buffers prior to each write
            //since any writes that happen NOW are a result of a 
            //command we've received and Serial.Write() doesnt internally flush the 
            //incoming buffer so we would end up picking it up while waiting for
            //our ack (we're not doing back and forth "comms" here)
            if (mCurrentCommunicationsStatus == eCurrentCommmunicationsStatus.DoingComms)
            {
                try
                {
                    while (serialPortComms.BytesToRead > 0)
                        serialPortComms.DiscardInBuffer();
                }
                catch { }
                mCurrentRxPacket = new byte[0];
            }

            //we DONT use string.write since we want to be able to use the 
            //serial to ASCII translation so that we can handle sync bytes
            //and make sure that we arent' affected by in band data
            //that has to be readable over the serial link
            //for single chars serial write is fine
            for (int index = 0; index < length; index++)
            {
                try
                {
                    while (!serialPortComms.CtsHolding
                            && mCurrentCommunicationsStatus == eCurrentCommmunicationsStatus.DoingComms)
                    {
                        Application.DoEvents();
                    }
                }
                catch { }
                if (mCurrentCommunicationsStatus == eCurrentCommmunicationsStatus.DoingComms)
                {
                    if (xlateToAscii)
                    {
                        String hexValue = array[index].ToString("X2");

                        try
                        {
                            serialPortComms.Write(hexValue);
                        }
                        catch (Exception exp)
                        {
                            CommsExceptionTrapStop(exp);
                            return;
                        }
                        System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                        AddRawTrace(ascii.GetBytes(hexValue), true);
                    }
                    else
                    {
                        try
                        {
                            serialPortComms.Write(array, index, 1);
                        }
                        catch (Exception exp)
                        {
                            CommsExceptionTrapStop(exp);
                            return;
                        }
                        AddRawTrace(array, true);
                    }
                    if (mShowCommsDebug)
                        AddCommsStatus("Serial Send Byte : " + array[index].ToString("X2"));
                }
            }
        }

        private void AckTimerStop()
        {
            mIgnoreCancelTimer = true;
            timerWaitForAck.Enabled = false;
            Application.DoEvents();
            mIgnoreCancelTimer = false;
        }

        private void AckTimerStart()
        {
            mIgnoreCancelTimer = true;
            timerWaitForAck.Enabled = false;
            Application.DoEvents();
            mIgnoreCancelTimer = false;
            timerWaitForAck.Enabled = true;
        }

        /// <summary>
        /// For our acks we wai to a defined 3 seconds
        /// In the (mostly unrealistic case) that we got an ack but it "took" a while to get back, 
        /// we clear out the timer first, then tell it to ignore the resets - so a timeout can really
        /// only happen if there's nothing outstanding
        /// since we are in laymans terms "sending a packetof info" and awaiting an ack we expect a 
        /// response within a certain period of time
        /// we need to mitigate the the situation where we have a "lost" ack or timeout processing though
        /// </summary>
        private void timerWaitForAck_Tick(object sender, EventArgs e)
        {            
            if (!mIgnoreCancelTimer)
            {
                AckTimerStop();
                ProcessCommandWaitingAcknowledgeState(eRxCommsAckState.CommandTimeout);
            }
        }

        private bool ValidatePacketChecksum(byte[] packetData, ushort dataLength)
        {
            bool validatedOK = false;
            byte[] checksumBytes = new byte[2];
            Array.Copy(packetData, 4 + dataLength - 1, checksumBytes, 0, 2);
            ushort dataPacketChecksum = BytesToUInt16(packetData[(4 + dataLength)], packetData[(4 + dataLength + 1)]);
            ushort calculatedChecksum = GeneratePacketChecksum(packetData, 1, 3 + dataLength);
            if (dataPacketChecksum == calculatedChecksum)
                validatedOK = true;

            return validatedOK;
        }

        private ushort GeneratePacketChecksum(byte[] packetData, int offsetStart, int len)
        {
            uint sum = 0;

            if (packetData != null)
            {
                for (int i = offsetStart; i < packetData.Length && i < offsetStart + len; i++)
                    sum += (uint)packetData[i];
            }

            return (ushort)(sum & 0xFFFF);
        }

        private ushort BytesToUInt16(byte MSBbyte, byte LSBbyte)
        {
            ushort val = MSBbyte;
            val &= 0x00FF;
            val <<= 8;
            val &= 0xff00;
            val |= LSBbyte;
            return val;
        }

        private void UInt16ToBytes(ushort num, ref byte MSBByte, ref byte LSBByte)
        {
            MSBByte = (byte)((num & 0xff00) >> 8);
            LSBByte = (byte)(num & 0xff);
        }

        private void ClearCommsStatus()
        {
            textBoxCommsStatus.Clear();
            //3 for plan TIR and final "detonators complete" + "holes complete"
            pbProgress.Maximum = 
                (int)Math.Ceiling(mSequences.DetonatorCount / 20d) 
                + (int)Math.Ceiling(mSequences.DetonatorCount / 20d) 
                + 3;
            pbProgress.Value = 0;
        }

        private void UpdateStatus(string txt)
        {
            lblStatus.Text = txt;
        }

        private void IncrementProgress()
        {
            pbProgress.Value += 1;
        }

        private void AddCommsStatus(string newStatus)
        {
            if (mTraceFile != null)
            {
                mTraceFile.Write(DateTime.Now.ToString("yyyyMMddHHmmss") + ":" + newStatus + "\r\n");
            }
            textBoxCommsStatus.Text += newStatus + "\r\n";
            textBoxCommsStatus.SelectionStart = textBoxCommsStatus.Text.Length;
            textBoxCommsStatus.ScrollToCaret();
            Application.DoEvents();
        }

        private void AddRawTrace(byte[] RawData, bool isWrite)
        {
            if (mTraceFile != null)
            {
                if (isWrite)
                {
                    mTraceFile.Write(DateTime.Now.ToString("yyyyMMddHHmmss") + ":" + "Write:");
                }
                else
                {
                    mTraceFile.Write(DateTime.Now.ToString("yyyyMMddHHmmss") + ":" + "Read:");
                }
                foreach (byte D in RawData)
                {
                    mTraceFile.Write("<" + D.ToString("X2") + ">");
                }
                mTraceFile.Write("\r\n");
            }
        }

        private bool mShowCommsDebug = true;
        private StreamWriter mTraceFile = null;

        private void buttonStartComms_Click(object sender, EventArgs e)
        {
            if (mCurrentCommunicationsStatus == eCurrentCommmunicationsStatus.WaitingStart)
            {
                ClearCommsStatus();

                mCurrentCommunicationsStatus = eCurrentCommmunicationsStatus.DoingComms;

                Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName = serialPortComms.PortName;

                //comms status init (redundant but idiot proof)
                mRxCommsMode = eRxCommsMode.AwaitingCommand;
                mCommandRetryCount = 0;
                mCurrentRxPacket = new byte[0];
                mCurrentCommandType = eCurrentCommandType.None;
                mCurrentCommandStatus = eCurrentCommandStatus.None;
                mCurrentHookupSequenceIndex = 0;
                mCurrentHookupNumber = 0;

                mProgress = eCurrentCommandType.None;

                string traceFilename = Path.GetFileNameWithoutExtension(mDoc.FileName) 
                    + "-" + DateTime.Now.ToString("yyyyMMddHHmmss");
                //if we dont already have a filename since we been "launched from in here"
                //create a temp file to record comms with
                if (string.IsNullOrEmpty(Path.GetDirectoryName(mDoc.FileName)))
                {
                    traceFilename = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + traceFilename;
                }
                else
                {
                    traceFilename = Path.GetDirectoryName(mDoc.FileName) + @"\" + traceFilename;
                }
    
                string baseFilename = traceFilename;
                traceFilename = baseFilename + ".log";

                try
                {
                    if (mTraceFile == null)
                    {
                        mTraceFile = new StreamWriter(traceFilename, false);
                    }
                    serialPortComms.Open();
                }
                catch (Exception exp)
                {
                    CommsExceptionTrapStop(exp);
                    return;
                }
                comboBoxCommsPort.Enabled = false;
                buttonStartComms.Enabled = false;
                buttonStopComms.Enabled = true;
                AddCommsStatus(string.Format("Awaiting initiation from blasting machine on {0}...",
                    serialPortComms.PortName));
                UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpDBStartDownload);

                pbProgress.Style = ProgressBarStyle.Marquee;

                do
                {
                    ProcessSerialDataFromBuffer();
                    //when we're doing comments to the external device, give some processing time to other apps since this could take a while...
                    Thread.Sleep(1);
                    System.Windows.Forms.Application.DoEvents();
                }
                while (mCurrentCommunicationsStatus == eCurrentCommmunicationsStatus.DoingComms);
            }
        }

        private void buttonStopComms_Click(object sender, EventArgs e)
        {
            AddCommsStatus("\r\nDownload Cancelled.");
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpDownloadCancelled);

            pbProgress.Style = ProgressBarStyle.Continuous;
            pbProgress.Value = 0;

            StopComms();
        }

        private void comboBoxCommsPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCommsPort.SelectedIndex < 0)
            {
                buttonStartComms.Enabled = false;
            }
            else
            {
                buttonStartComms.Enabled = true;
                serialPortComms.PortName = (string)comboBoxCommsPort.Items[comboBoxCommsPort.SelectedIndex];
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void formTeldaRiaTimingExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopComms();
        }

        private void timerCompletion_Tick(object sender, EventArgs e)
        {
            AddCommsStatus("\r\nDownload Complete.");
            UpdateStatus(BLASTPlanSystem.Properties.Resources.ExpDownloadComplete);
            pbProgress.Value = pbProgress.Maximum;
            StopComms();
        }

        private void StopComms()
        {
            if (mCurrentCommunicationsStatus != eCurrentCommmunicationsStatus.WaitingStart)
            {
                AckTimerStop();

                //comms port reinit
                mCurrentCommunicationsStatus = eCurrentCommmunicationsStatus.WaitingStart;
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

                //comms status init (redundant but idiot proof)
                mRxCommsMode = eRxCommsMode.AwaitingCommand;
                mCommandRetryCount = 0;
                mCurrentRxPacket = new byte[0];
                mCurrentCommandType = eCurrentCommandType.None;
                mCurrentCommandStatus = eCurrentCommandStatus.None;
                mCurrentHookupSequenceIndex = 0;
                mCurrentHookupNumber = 0;

                mProgress = eCurrentCommandType.None;
            }

            comboBoxCommsPort.Enabled = true;
            buttonStartComms.Enabled = true;
            buttonStopComms.Enabled = false;
            timerCompletion.Enabled = false;
        }
    }
}
