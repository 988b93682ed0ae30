// Exports: the drawing as a bitmap, the export-to-drawing view settings, the holes to CSV, the DM timing points, the
// import of another drawing's figures, the TeldaRia Synchro and Quaronex timing files, and timing downloads over a
// serial line to the blasting-machine stand-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using VectorDraw.Professional.vdFigures;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ExportTests : AppTest
    {
        public ExportTests(App app) : base(app) { }

        [Fact]
        public void ExportToBitmap_WritesAnImageOfTheChosenSizeAndKind()
        {
            Build.TiedRow(App);
            App.Type(eCommand.CommandExportToBitmap);
            formExportToBitmap form = App.Dialog<formExportToBitmap>();
            App.Do(() =>
            {
                App.Ctl<NumericUpDown>(form, "numericUpDownWidth").Value = 320;
                App.Ctl<NumericUpDown>(form, "numericUpDownHeight").Value = 200;
            });
            string file = App.File("plan.png");
            App.Click(form, "buttonSave");
            App.FileDialog(file);
            Assert.False(App.Showing<formExportToBitmap>());
            using (Image image = Image.FromFile(file))
            {
                Assert.Equal(new Size(320, 200), image.Size);
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.RawFormat.Guid);
            }
        }

        [Fact]
        public void ExportToDrawing_ShowsOnlyTheChosenItems_AndPutsTheViewBackAfterwards()
        {
            Build.TiedRow(App);
            App.Type(eCommand.CommandExportToDrawing);
            formExportToDrawing form = App.Dialog<formExportToDrawing>();
            Assert.True(App.Settings.HoleTiesVisible);
            Assert.False(App.Do(() => App.Ctl<CheckBox>(form, "checkBoxContours").Enabled));    // no contours drawn
            App.Do(() => App.Ctl<CheckBox>(form, "checkBoxHoleTies").Checked = false);
            App.Do(() => App.Ctl<CheckBox>(form, "checkBoxHoleText").Checked = false);
            Assert.False(App.Settings.HoleTiesVisible);
            Assert.False(App.Settings.HoleTextVisible);
            Assert.True(App.Do(() => App.Doc.Layers.FindName(classLayers.eDefaultLayer.HoleTies.ToString()).Frozen));
            App.Click(form, "buttonCancel");
            Assert.True(App.Settings.HoleTiesVisible);
            Assert.True(App.Settings.HoleTextVisible);
        }

        [Fact]
        public void ExportToCSV_WritesALinePerHoleWithItsIdCollarToeAndAngles()
        {
            App.NewDrawing(true);
            List<bpHole> holes = Build.Holes(App, "2.5,-1.25", "10,4");
            App.Type(eCommand.CommandExportToCSV);
            string file = App.File("holes.csv");
            App.FileDialog(file);
            string[] lines = File.ReadAllLines(file);
            Assert.StartsWith("Hole ID,Collar Easting,Collar Northing,Collar RL,Toe Easting,Toe Northing,Toe RL,Bearing,Angle,Depth,Diameter,", lines[0]);
            Assert.Equal(3, lines.Length);
            for (int i = 0; i < holes.Count; i++)
            {
                bpHole h = holes[i];
                object[] v = App.Do(() => new object[] { h.HoleId, h.Origin.x, h.Origin.y, h.Origin.z, h.HoleToePoint.x, h.HoleToePoint.y, h.HoleToePoint.z, h.HoleBearing, h.HoleDrop, h.HoleLength, h.Diameter });
                Assert.StartsWith(string.Join(",", v.Select(x => string.Format(CultureInfo.InvariantCulture, "{0}", x))) + ",", lines[i + 1]);
            }
            Assert.StartsWith("A01,2.5,-1.25,", lines[1]);
        }

        [Fact]
        public void ExportDataPointsDM_WritesTheStartHoleEachHoleItsTiesAndCharges()
        {
            List<bpHole> h = Build.TiedRow(App);
            App.Type(eCommand.CommandExportDataPointsDM);
            string file = App.File("dm.txt");
            App.FileDialog(file);
            List<bpHole> order = App.Do(() => App.Settings.BlastSets.BlastSetsList.Single().HoleList.ToList());
            Func<int, int> at = k => order.IndexOf(h[k]) + 1;
            int[] charges = h.Select(x => App.Do(() => x.DeckArrayTypes.Count(t => t == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosiveBulk || t == (int)ChargeStandard.ChargeStandardGlobals.eDeckType.ExplosivePackaged))).ToArray();
            string[] lines = File.ReadAllLines(file);
            Assert.Equal(at(0).ToString(), lines[0]);
            Assert.Equal("number_of_holes=3", lines.Last());
            Assert.Equal(order.Select((x, j) => (j + 1) + "," + (x == h[2] ? 0 : 1) + "," + charges[h.IndexOf(x)] + "," + App.Do(() => x.Handle.ToString())),
                lines.Where(l => l.Split(',').Length == 4));
            Assert.Equal(new[] { at(1) + ",17,0", at(2) + ",42,0" }.OrderBy(l => l), lines.Where(l => l.Split(',').Length == 3).OrderBy(l => l));
            string[] points = lines.Where(l => l.Split(',').Length == 6).ToArray();
            Assert.Equal(charges.Sum(), points.Length);
            Assert.All(points, l => Assert.EndsWith(",500,0", l));      // the in-hole detonator's delay and deviation
        }

        [Fact]
        public void ImportFromDrawing_CopiesTheOtherDrawingsPlainFiguresOntoTheImportedLayer()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0");
            App.Type(eCommand.CommandDrawLine);
            App.Answer("1,2", "7,8");
            string file = App.File("imported.alledex");
            App.Type(eCommand.CommandFileSaveAs);
            App.FileDialog(file);
            App.NewDrawing(false);
            App.Type(eCommand.CommandImportFromDrawing);
            App.FileDialog(file);
            App.Click(App.Dialog<formImportFromDrawing>(), "buttonImport");
            vdLine line = App.All<vdLine>().Single();
            Assert.Equal("1,2,7,8,Imported", App.Do(() => string.Join(",", line.StartPoint.x, line.StartPoint.y, line.EndPoint.x, line.EndPoint.y, line.Layer.Name)));
            Assert.Empty(App.Holes());
            Assert.True(App.Settings.ImportedObjectsVisible);
        }

        /// <summary>An electronic drawing for the detonator system: holes A01..A03 on one wiring path, A04/A05 on a second.</summary>
        List<bpHole> WiredPlan(GlobalDefines.eElectronicDetonatorType type)
        {
            App.NewDrawing(true);
            App.Do(() => App.Settings.ElectronicDetonatorType = type);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0", "0,20", "5,20");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,0", "5,0", "10,0", "");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,20", "5,20", "");
            Plans.CrossTiming(App, "-1,-1");
            Assert.True(App.Do(() => App.Settings.ElectronicTimingCalculate.ElectronicTimingValid));
            return h;
        }

        IList<DetonatorInfo> Detonators() { return App.Do(() => App.Settings.HookupSequences.GetDetonators()); }

        void Confirm()
        {
            formElectronicDownloadConfirmSystemType confirm = App.Dialog<formElectronicDownloadConfirmSystemType>();
            App.Ok(confirm);
        }

        [Fact]
        public void TeldaRiaSynchroExport_WritesPathsDelaysAndZonesFiles_EachDetonatorInItsHoleAtItsDecksHeight()
        {
            WiredPlan(GlobalDefines.eElectronicDetonatorType.TeldaRia);
            App.Do(() => App.Settings.DBSystemType = GlobalDefines.eDBSystemType.Synchro);
            string folder = App.File("flash");
            Directory.CreateDirectory(folder);
            App.Type(eCommand.CommandTeldaRiaTimingExport);
            Confirm();
            formTeldaRiaSynchroTimingExport form = App.Dialog<formTeldaRiaSynchroTimingExport>();
            App.Do(() => App.Ctl<ComboBox>(form, "comboBoxDrive").Text = folder);
            App.Click(form, "buttonStartExport");
            Assert.Equal(App.Text("ExpDBExportComplete"), App.Message());
            App.Click(form, "buttonClose");

            string name = Path.GetFileNameWithoutExtension(App.Do(() => App.Doc.FileName));
            string[] paths = File.ReadAllLines(Path.Combine(folder, name + "-Paths.csv"));
            Assert.Equal(3, paths.Length);
            Assert.Equal(new[] { "1", "2" }, paths.Skip(1).Select(l => l.Split(',')[2]));
            Assert.Equal(new[] { "3", "2" }, paths.Skip(1).Select(l => l.Split(',')[4]));
            IList<DetonatorInfo> dets = Detonators();
            string[] delays = File.ReadAllLines(Path.Combine(folder, name + "-Delays.csv"));
            Assert.Equal("Detonator,Path,HoleId,Deck,Delay", delays[0]);
            Assert.Equal(dets.Select(d => App.Do(() => d.Number + "," + d.Hole.HoleId + "," + d.DeckNumber + "," + d.Delay)),
                delays.Skip(1).Select(l => { string[] f = l.Split(','); return f[0] + "," + f[2] + "," + f[3] + "," + f[4]; }));
            string[] zones = File.ReadAllLines(Path.Combine(folder, name + "-DetonatorZones.csv"));
            Assert.Equal(6, zones.Length);
            Assert.All(zones.Skip(1), l => Assert.Equal("0", l.Split(',')[3]));        // the default charge's zone
            for (int i = 0; i < dets.Count; i++)
            {
                DetonatorInfo d = dets[i];
                // vertical holes: the detonator sits below the collar, its position up from the toe past the decks below
                double[] expected = App.Do(() =>
                {
                    double up = (double)d.Hole.DetonatorArrayPositions[d.DeckNumber - 1];
                    for (int j = 0; j < d.Hole.DetonatorArrayDecks[d.DeckNumber - 1]; j++) up += (double)d.Hole.DeckArrayLengths[j];
                    return new[] { d.Hole.Origin.x, d.Hole.Origin.y, d.Hole.HoleToePoint.z + up }.Select(v => Math.Round(v, 6)).ToArray();
                });
                Assert.True(expected[2] < App.Do(() => d.Hole.Origin.z), "inside the hole");
                Assert.Equal(expected, zones[i + 1].Split(',').Skip(4).Select(v => Math.Round(double.Parse(v, CultureInfo.InvariantCulture), 6)));
                Assert.Equal(expected, App.Do(() => new[] { d.Location.x, d.Location.y, d.Location.z }.Select(v => Math.Round(v, 6))));
            }
        }

        [Fact]
        public void TimingExports_AreRefusedForAnotherDetonatorSystem()
        {
            WiredPlan(GlobalDefines.eElectronicDetonatorType.Other);
            App.Type(eCommand.CommandTeldaRiaTimingExport);
            Assert.Equal(App.Text("ElectronicDetonatorSequenceTypeNotTeldaRia"), App.Message());
            App.Type(eCommand.CommandQuaronexTimingExport);
            Assert.Equal(App.Text("ElectronicDetonatorSequenceTypeNotQuaronex"), App.Message());
            Assert.False(App.Showing<formElectronicDownloadConfirmSystemType>());
        }

        [Fact]
        public void QuaronexExport_WritesOneLinePerDetonator()
        {
            WiredPlan(GlobalDefines.eElectronicDetonatorType.Quaronex);
            App.Type(eCommand.CommandQuaronexTimingExport);
            Confirm();
            formQuaronexTimingExport form = App.Dialog<formQuaronexTimingExport>();
            string file = App.File("quaronex.csv");
            App.Click(form, "buttonExport");
            App.FileDialog(file);
            App.Click(form, "buttonClose");
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("Path,Detonator,Position,HoleId,Deck,Delay", lines[0]);
            string mnemonic = App.Do(() => App.Settings.ElectronicDetonatorSystem.SequenceMnemonic);
            Assert.Equal(Detonators().Select(d => App.Do(() => mnemonic + d.Sequence.Number + "," + d.Number + "," + d.Position + "," + d.Hole.HoleId + "," + d.DeckNumber + "," + d.Delay)), lines.Skip(1));
        }

        /// <summary>Where the build put the blasting-machine stand-in.</summary>
        static string Machine()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "bin", "blastingmachine"))) return Path.Combine(d.FullName, "bin", "blastingmachine");
            throw new FileNotFoundException("bin/blastingmachine");
        }

        /// <summary>
        /// Downloads to the blasting-machine stand-in through the command's window (choose sets what goes) and returns
        /// the machine's record of what it was sent.
        /// </summary>
        string Download<T>(string kind, int portBase, eCommand command, Action<T> choose, bool startMessage = true) where T : Form
        {
            string port = "/dev/ttyUSB" + (portBase + Process.GetCurrentProcess().Id % 50);
            string record = App.File(kind + ".json");
            using (Process machine = Process.Start(new ProcessStartInfo(Machine(), kind + " " + port + " " + record) { UseShellExecute = false }))
            {
                try
                {
                    App.WaitUntil(() => File.Exists(port), "the machine's port");
                    App.Type(command);
                    Confirm();
                    T form = App.Dialog<T>();
                    App.Do(() => App.Ctl<ComboBox>(form, "comboBoxCommsPort").SelectedItem = port);
                    App.Do(() => choose(form));
                    App.Click(form, "buttonStartComms");
                    if (startMessage) App.Message(DialogResult.OK);
                    App.WaitUntil(() => App.Ctl<Button>(form, "buttonStartComms").Enabled, "the download's end");
                    Assert.Equal(App.Text("ExpDownloadComplete"), App.Do(() => App.Ctl<Label>(form, "lblStatus").Text));
                    App.Click(form, "buttonClose");
                    App.WaitUntil(() => File.Exists(record) && File.ReadAllText(record).Contains("\"complete\""), "the machine's record");
                }
                finally
                {
                    if (!machine.HasExited) machine.Kill();
                }
            }
            return File.ReadAllText(record);
        }

        [Fact]
        public void TeldaRiaDownload_SendsThePlanEveryDelayAndEveryHoleToTheMachine()
        {
            WiredPlan(GlobalDefines.eElectronicDetonatorType.TeldaRia);
            string json = Download<formTeldaRiaTimingExport>("teldaria", 10, eCommand.CommandTeldaRiaTimingExport, form => { }, false);
            Assert.Contains("\"complete\": true", json);
            Assert.Contains("\"detonatorCount\": 5", json);
            foreach (DetonatorInfo d in Detonators())
                Assert.Contains(App.Do(() => string.Format("{{\"sequence\": {0}, \"delay\": {1}, \"hole\": \"{2}\"}}", d.Sequence.Number, d.Delay, d.Hole.HoleId.PadLeft(5))), json);
        }

        [Fact]
        public void ZenneViaDownload_SendsEveryDetonatorOfTheCheckedBranchesToTheMachine()
        {
            WiredPlan(GlobalDefines.eElectronicDetonatorType.ZenneVia);
            string json = Download<formZenneViaTimingExport>("zennevia", 40, eCommand.CommandZenneViaTimingExport,
                form => App.Ctl<CheckedListBox>(form, "clbBranches").SetItemChecked(1, false));   // the first path only
            Assert.Contains("\"complete\": true", json);
            foreach (DetonatorInfo d in Detonators().Where(x => App.Do(() => x.Sequence.Number) == 1))
                Assert.Contains(App.Do(() => string.Format("{{\"position\": {0}, \"branch\": 1, \"number\": {1}, \"delay\": {2}}}", d.Position, d.Number, d.Delay)), json);
            Assert.DoesNotContain("\"branch\": 2", json);
        }

        [Fact]
        public void GalmevoDownload_SendsTheChosenBranchAsAMode3RecordToTheMachine()
        {
            WiredPlan(GlobalDefines.eElectronicDetonatorType.Galmevo);
            string json = Download<formGalmevoTimingExport>("galmevo", 100, eCommand.CommandGalmevoTimingExport, form => { });
            List<DetonatorInfo> dets = Detonators().Where(x => App.Do(() => x.Sequence.Number) == 1).ToList();
            Assert.Contains("\"complete\": true", json);
            Assert.Contains(string.Format("\"logger\": 1, \"mode\": 3, \"count\": {0}, \"crcOk\": true", dets.Count), json);
            foreach (DetonatorInfo d in dets)
            {
                string label = (d.RowName != null && d.ColumnNumber.HasValue && d.RowName.Length <= 4 ? d.RowName : "").PadRight(4);
                int hole = d.ColumnNumber >= 1 && d.ColumnNumber <= 9999 ? d.ColumnNumber.Value : d.HoleNumber;
                Assert.Contains(string.Format("{{\"label\": \"{0}\", \"hole\": {1}, \"deck\": {2}, \"delay\": {3}}}", label, hole, d.DeckNumber, d.Delay), json);
            }
        }
    }
}
