using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Timing export for the TeldaRia Synchro systems, which take the plan from a flash drive rather
    /// than over a serial line. The plan is written to the chosen drive (or folder) as three plain CSV
    /// files named after the drawing: the wiring paths, the detonator delays and the detonator zones.
    /// </summary>
    public partial class formTeldaRiaSynchroTimingExport : Form
    {
        private vdDocument mDoc = null;
        private bpDocumentSettings mDocSettings = null;
        private HookupSequenceContainer mSequences = null;
        private GlobalDefines.eDBSystemType mSystemType = GlobalDefines.eDBSystemType.Synchro;

        public formTeldaRiaSynchroTimingExport(vdDocument doc, GlobalDefines.eDBSystemType systemType)
        {
            InitializeComponent();

            mDoc = doc;
            mSystemType = systemType;
            mDocSettings = bpDocumentSettings.GetDocumentSettingsObject(mDoc);
            mSequences = mDocSettings.HookupSequences;

            labelSystemType.Text = GlobalDefines.DB_SYSTEM_NAMES[(int)mSystemType];
            labelNumberOfPaths.Text = mSequences.WiringPathCount.ToString();

            // Removable drives are offered; any other folder can be typed in.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Removable && drive.IsReady)
                {
                    comboBoxDrive.Items.Add(drive.RootDirectory.FullName);
                }
            }
            if (comboBoxDrive.Items.Count > 0)
            {
                comboBoxDrive.SelectedIndex = 0;
            }
            UpdateStatus(Properties.Resources.ExpDBSelectFlashDrive);
        }

        private string GetPathName(HookupSequence sequence)
        {
            return mDocSettings.ElectronicDetonatorSystem.SequenceMnemonic +
                (mDocSettings.ElectronicDetonatorSystem.UsePathLetter ? TypeConverterHookupID.NumberToLetter(sequence.Number) : sequence.Number.ToString());
        }

        private void buttonStartExport_Click(object sender, EventArgs e)
        {
            string folder = comboBoxDrive.Text.Trim();
            if (folder.Length == 0 || !Directory.Exists(folder))
            {
                MessageBox.Show(this, Properties.Resources.ExpDBSelectFlashDrive, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string baseName = Path.Combine(folder, Path.GetFileNameWithoutExtension(mDoc.FileName));
            string pathsFile = baseName + "-Paths.csv";
            string delaysFile = baseName + "-Delays.csv";
            string zonesFile = baseName + "-DetonatorZones.csv";
            if (File.Exists(pathsFile) || File.Exists(delaysFile) || File.Exists(zonesFile))
            {
                if (MessageBox.Show(this, Properties.Resources.ExpDBOverwritePrompt, Properties.Resources.ExpDBOverwriteCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            IList<DetonatorInfo> detonators = mSequences.GetDetonators();
            textBoxStatus.Clear();
            pbProgress.Value = 0;
            pbProgress.Maximum = mSequences.WiringPathCount + 2 * detonators.Count + 1;
            buttonStartExport.Enabled = false;
            try
            {
                UpdateStatus(Properties.Resources.ExpDBWritingPathInformation);
                using (StreamWriter writer = new StreamWriter(pathsFile, false, Encoding.ASCII))
                {
                    writer.WriteLine("System,Path,PathNumber,FirstDetonator,Detonators,EquipmentID");
                    foreach (HookupSequence sequence in mSequences)
                    {
                        writer.WriteLine(string.Join(",", GlobalDefines.DB_SYSTEM_NAMES[(int)mSystemType], GetPathName(sequence), sequence.Number,
                            sequence.FirstDetonatorID, sequence.DetonatorCount, sequence.StartPoint != null ? sequence.StartPoint.EquipmentID : ""));
                        pbProgress.Value++;
                    }
                }
                AddStatus(pathsFile);

                UpdateStatus(Properties.Resources.ExpDBWritingDelayData);
                using (StreamWriter writer = new StreamWriter(delaysFile, false, Encoding.ASCII))
                {
                    writer.WriteLine("Detonator,Path,HoleId,Deck,Delay");
                    foreach (DetonatorInfo detonator in detonators)
                    {
                        writer.WriteLine(string.Join(",", detonator.Number, GetPathName(detonator.Sequence), detonator.Hole.HoleId, detonator.DeckNumber, detonator.Delay));
                        pbProgress.Value++;
                    }
                }
                AddStatus(delaysFile);

                // The zone of a detonator is the Z timing zone of the deck it sits in.
                UpdateStatus(Properties.Resources.ExpDBWritingDetonatorZone);
                using (StreamWriter writer = new StreamWriter(zonesFile, false, Encoding.ASCII))
                {
                    writer.WriteLine("Detonator,HoleId,Deck,ZTimingZone,X,Y,Z");
                    foreach (DetonatorInfo detonator in detonators)
                    {
                        bpHole hole = detonator.Hole;
                        int deckIndex = hole.DetonatorArrayDecks[detonator.DeckNumber - 1];
                        string zone = deckIndex < hole.DeckArrayZTimingZones.Count ? hole.DeckArrayZTimingZones[deckIndex].ToString() : "";
                        writer.WriteLine(string.Join(",", detonator.Number, hole.HoleId, detonator.DeckNumber, zone,
                            detonator.Location.x.ToString(CultureInfo.InvariantCulture), detonator.Location.y.ToString(CultureInfo.InvariantCulture),
                            detonator.Location.z.ToString(CultureInfo.InvariantCulture)));
                        pbProgress.Value++;
                    }
                }
                AddStatus(zonesFile);

                pbProgress.Value++;
                UpdateStatus(Properties.Resources.ExpDBExportComplete);
                MessageBox.Show(this, Properties.Resources.ExpDBExportComplete, Properties.Resources.ExpDBExportCompleteCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                pbProgress.Value = 0;
                UpdateStatus(Properties.Resources.ExpDBExportFailedPrompt);
                AddStatus(ex.Message);
                MessageBox.Show(this, Properties.Resources.ExpDBExportFailedPrompt + "\r\n" + ex.Message, Properties.Resources.ExpDBExportFailedCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                buttonStartExport.Enabled = true;
            }
        }

        private void UpdateStatus(string text)
        {
            lblStatus.Text = text;
            AddStatus(text);
        }

        private void AddStatus(string text)
        {
            textBoxStatus.AppendText(text + "\r\n");
            Application.DoEvents();
        }
    }
}
