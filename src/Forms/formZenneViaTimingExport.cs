/*
 * Sends detonator delay records for the checked branches over a serial port, echoing each line to
 * a status box and a timestamped trace file. The constructor fills the port list, preselects the
 * last used port and lists every hookup sequence number as a checked branch. Start asks for
 * confirmation, resets progress, opens the trace file and port through StartComms, locks the
 * inputs and runs SendDetonatorDelays on the UI thread. StopComms is the single shutdown path for
 * completion, Stop, errors and closing: it sets the cancel flag, closes the port and trace file,
 * and unlocks the inputs. Application.DoEvents inside the send loop lets a Stop click run
 * mid-send, and the loop checks mCancelComms before each detonator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Analysis;

namespace BLASTPlanSystem.Forms
{
    public partial class formZenneViaTimingExport : Form
    {
        private HookupSequenceContainer mSequences;

        private VectorDraw.Professional.vdObjects.vdDocument mDoc = null;

        /// <summary>
        /// Tracks the state btnToggleAll last applied, so a partial selection flips relative to it.
        /// </summary>
        private bool mAllBranchesOn = true;
        private bool mCancelComms = false;

        /// <summary>
        /// Trace log for one session; created by StartComms and flushed, closed and nulled by
        /// StopComms, so AddCommsStatus writes to it only while a session is open.
        /// </summary>
        private System.IO.StreamWriter mTraceFile = null;

        public formZenneViaTimingExport(vdDocument doc)
            : base()
        {
            InitializeComponent();

            mDoc = doc;

            mSequences = Globals.bpDocumentSettings.GetDocumentSettingsObject(mDoc).HookupSequences;

            // Get list of available comms ports
            comboBoxCommsPort.Items.AddRange(SerialPort.GetPortNames());
            // The port is preselected only if the remembered name is still among the ports found;
            // otherwise the first port stays selected.
            if (comboBoxCommsPort.Items.Count > 0)
            {
                comboBoxCommsPort.SelectedIndex = 0;
                if (Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName != String.Empty)
                {
                    int PrevPortIndex = comboBoxCommsPort.Items.IndexOf(Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName);
                    if (PrevPortIndex >= 0)
                    {
                        comboBoxCommsPort.SelectedIndex = PrevPortIndex;
                    }
                }
            }
            else
            {
                comboBoxCommsPort.SelectedIndex = -1;
            }
            // Called directly because setting SelectedIndex to -1 on an already empty list raises
            // no change event, and Start must still be disabled when no port exists.
            comboBoxCommsPort_SelectedIndexChanged(this, new EventArgs());
            ClearCommsStatus();

            foreach (HookupSequence hookupSq in mSequences)
            {
                // Items are the sequence numbers themselves, which SendDetonatorDelays later
                // matches through CheckedItems.Contains.
                clbBranches.Items.Add(hookupSq.Number, true);
            }
        }

        /// <summary>
        /// send detonators with delays to the ZenneVia detonator controlboard
        /// </summary>
        private void SendDetonatorDelays()
        {
            try
            {
                AddCommsStatus("Sending data for detonators");

                string lStr;
                foreach (HookupSequence hookupSq in mSequences)
                {
                    if (clbBranches.CheckedItems.Contains(hookupSq.Number))
                    {
                        AddCommsStatus(string.Format("\r\nSending branch {0} - {1} detonators...", hookupSq.Number, hookupSq.DetonatorCount));
                        UpdateStatus(string.Format(Properties.Resources.ExpAPSendDetBranchStatus, hookupSq.Number));

                        // Each detonator goes out as one carriage-return-terminated line of
                        // position, branch number, detonator number and delay; for example
                        // position 3, branch 2, detonator 5, delay 125 gives "3,2,5,125\r".
                        foreach (DetonatorInfo detInfo in hookupSq.GetDetonators())
                        {
                            // Set by StopComms when Stop or the port error handler runs during
                            // DoEvents; returning here skips the trailing blank line and final
                            // byte.
                            if (mCancelComms)
                                return;

                            lStr = string.Format("{0},{1},{2},{3}", detInfo.Position, hookupSq.Number, detInfo.Number, detInfo.Delay);
                            serialPortComms.Write(lStr + "\r");
                            AddCommsStatus(lStr);
                            IncrementProgress();
                            Application.DoEvents();
                        }
                    }
                }
                // After all branches, a bare carriage return and then the single byte 0x1A close
                // the transmission before the port is shut.
                serialPortComms.Write("\r");

                serialPortComms.Write(new byte[] { 0x1A }, 0, 1);
                AddCommsStatus("\r\nDownload complete.");
                UpdateStatus(Properties.Resources.ExpDownloadComplete);
                StopComms();
            }
            catch (Exception e)
            {
                CommsExceptionTrapStop(e);
            }
        }

        private bool StartComms()
        {
            // Open Trace Text File for recording all transmits and receives towards the detonators
            string tracefilename = System.IO.Path.GetFileNameWithoutExtension(mDoc.FileName) + "-" + DateTime.Now.ToString("yyyyMMddHHmmss") + "-";
            if (String.IsNullOrEmpty(System.IO.Path.GetDirectoryName(mDoc.FileName)))
            {
                tracefilename = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + tracefilename;
            }
            else
                tracefilename = System.IO.Path.GetDirectoryName(mDoc.FileName) + "\\" + tracefilename;

            string clientFileName = tracefilename + ".log";
            mCancelComms = false;

            try
            {
                // The writer is created with append false, so a name collision overwrites; if the
                // port then fails to open, the trap below still logs the error into this new file
                // before closing it.
                if (mTraceFile == null)
                {
                    mTraceFile = new System.IO.StreamWriter(clientFileName, false);
                }
                serialPortComms.Open();
            }
            catch (Exception e)
            {
                CommsExceptionTrapStop(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Safe to call when idle, as FormClosing and each error path do: it skips closing a closed
        /// port and a null trace file, and any exception from Close is swallowed.
        /// </summary>
        private void StopComms()
        {
            mCancelComms = true;
            if (serialPortComms.IsOpen)
            {
                try
                {
                    serialPortComms.Close();
                }
                catch
                {
                }
            }
            if (mTraceFile != null)
            {
                mTraceFile.Flush();
                mTraceFile.Close();
                mTraceFile = null;
            }

            comboBoxCommsPort.Enabled = true;
            clbBranches.Enabled = true;
            btnToggleAll.Enabled = true;
            buttonStartComms.Enabled = true;
            buttonStopComms.Enabled = false;
        }

        private void ClearCommsStatus()
        {
            textBoxCommsStatus.Clear();
            // The maximum counts detonators of every sequence, not just checked branches, so with
            // some branches unchecked the bar ends below full.
            pbProgress.Maximum = mSequences.DetonatorCount;
            pbProgress.Value = 0;
        }

        private void UpdateStatus(string txt)
        {
            lblStatus.Text = txt;
        }

        private void IncrementProgress()
        {
            pbProgress.Value++;
        }

        private void AddCommsStatus(string newStatus)
        {
            // Each trace entry is prefixed with a yyyyMMddHHmmss stamp and a colon.
            if (mTraceFile != null)
            {
                mTraceFile.Write(DateTime.Now.ToString("yyyyMMddHHmmss") + ":" + newStatus + "\r\n");
            }
            textBoxCommsStatus.Text += newStatus + "\r\n";
            textBoxCommsStatus.SelectionStart = textBoxCommsStatus.Text.Length;
            textBoxCommsStatus.ScrollToCaret();
            // Pumping messages here keeps the box repainting and lets the Stop button be handled
            // during the send loop.
            Application.DoEvents();
        }

        /// <summary>
        /// exception trap to stop sending if exceptions are encountered
        /// </summary>
        private void CommsExceptionTrapStop(Exception ex)
        {
            AddCommsStatus("Communications error: " + ex.Message);
            UpdateStatus(Properties.Resources.ExpCommunicationError + ex.Message);
            pbProgress.Value = 0;
            // The exception details go to the trace before StopComms, because StopComms closes and
            // nulls the trace file.
            if (mTraceFile != null)
            {
                mTraceFile.WriteLine(DateTime.Now.ToString("yyyyMMddHHmmss") + "Comm Port Exception Error");
                mTraceFile.WriteLine(ex.GetType().Name + ":" + ex.Message);
                mTraceFile.WriteLine(ex.StackTrace);
            }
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

        private void buttonStartComms_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.ExpAPStartPrompt, Properties.Resources.ExpZenneViaLogger, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                ClearCommsStatus();
                // The port name is remembered before the port is opened, so it is kept even if
                // opening fails.
                Globals.GlobalSettingsManager.GlobalSettings.LastUsedCommsPortName = serialPortComms.PortName;
                if (StartComms())
                {
                    comboBoxCommsPort.Enabled = false;
                    clbBranches.Enabled = false;
                    btnToggleAll.Enabled = false;
                    buttonStartComms.Enabled = false;
                    buttonStopComms.Enabled = true;
                    SendDetonatorDelays();
                }
            }
        }

        private void buttonStopComms_Click(object sender, EventArgs e)
        {
            StopComms();
            pbProgress.Value = 0;
            UpdateStatus(Properties.Resources.ExpDownloadCancelled);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void formZenneViaTimingExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            StopComms();
        }

        private void btnToggleAll_Click(object sender, EventArgs e)
        {
            // None checked turns everything on; a count equal to the sequence collection's
            // WiringPathCount turns everything off; any other count flips the last applied state,
            // e.g. 2 of 4 checked after a previous all-on unchecks all.
            var NumSelected = clbBranches.CheckedIndices.Count;
            if (NumSelected == 0)
            {
                mAllBranchesOn = true;
            }
            else if (NumSelected == mSequences.WiringPathCount)
            {
                mAllBranchesOn = false;
            }
            else
                mAllBranchesOn = !mAllBranchesOn;

            for (int i = 0; i < clbBranches.Items.Count; i++)
            {
                clbBranches.SetItemCheckState(i, mAllBranchesOn ? CheckState.Checked : CheckState.Unchecked);
            }
        }

        private void serialPortComms_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // ErrorReceived is raised off the UI thread, so the handler re-posts itself with
            // BeginInvoke and does its work on the UI thread, where InvokeRequired is false.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => serialPortComms_ErrorReceived(sender, e)));
                return;
            }
            StopComms();
            pbProgress.Value = 0;
            UpdateStatus(Properties.Resources.ExpCommunicationError + Properties.Resources.ExpCheckConnections);
            AddCommsStatus("Communications error: " + e.EventType.ToString() + "\r\nPlease check your connections and try again.");
            MessageBox.Show(this, Properties.Resources.ExpAPCommsError, Properties.Resources.ExpZenneViaLogger, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
