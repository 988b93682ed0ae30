using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Timing export for the Quaronex blasters: the detonators of every wiring path, with their hole,
    /// deck and delay, are written to a plain CSV file the user chooses.
    /// </summary>
    public partial class formQuaronexTimingExport : Form
    {
        private vdDocument mDoc = null;
        private bpDocumentSettings mDocSettings = null;
        private HookupSequenceContainer mSequences = null;

        public formQuaronexTimingExport(vdDocument doc)
        {
            InitializeComponent();

            mDoc = doc;
            mDocSettings = bpDocumentSettings.GetDocumentSettingsObject(mDoc);
            mSequences = mDocSettings.HookupSequences;

            labelBlaster.Text = GlobalDefines.QUARONEX_BLASTER_NAMES[(int)mDocSettings.QuaronexBlasterType];
            labelNumberOfPaths.Text = mSequences.WiringPathCount.ToString();
            labelNumberOfDetonators.Text = mSequences.DetonatorCount.ToString();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Path.GetDirectoryName(mDoc.FileName)))
            {
                saveFileDialogTiming.InitialDirectory = Path.GetDirectoryName(mDoc.FileName);
            }
            saveFileDialogTiming.FileName = Path.GetFileNameWithoutExtension(mDoc.FileName) + "-Timing.csv";
            if (saveFileDialogTiming.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                using (StreamWriter writer = new StreamWriter(saveFileDialogTiming.FileName, false, Encoding.ASCII))
                {
                    writer.WriteLine("Path,Detonator,Position,HoleId,Deck,Delay");
                    foreach (DetonatorInfo detonator in mSequences.GetDetonators())
                    {
                        writer.WriteLine(string.Join(",", mDocSettings.ElectronicDetonatorSystem.SequenceMnemonic + detonator.Sequence.Number,
                            detonator.Number, detonator.Position, detonator.Hole.HoleId, detonator.DeckNumber, detonator.Delay));
                    }
                }
                lblStatus.Text = Properties.Resources.ExpDownloadComplete;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                lblStatus.Text = Properties.Resources.ExpDNErrorWritingFile;
                MessageBox.Show(this, Properties.Resources.ExpDNErrorWritingFile + "\r\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
