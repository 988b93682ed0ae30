// XY timing zones (their maintenance window), Z timing zone surfaces, and vibration analysis (monitor points, PPV).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ZoneTests : AppTest
    {
        public ZoneTests(App app) : base(app) { }

        int[] Zones(IEnumerable<bpHole> h) { return h.Select(x => App.Do(() => x.HoleXYZone)).ToArray(); }

        List<bpXYZone> XYZones() { return App.Do(() => App.Settings.XYZonesMaintenance.XYTimingZones.ToList()); }

        void PickZone(DataGridView grid, int row) { App.Do(() => grid.CurrentCell = grid.Rows[row].Cells["zoneNameDataGridViewTextBoxColumn"]); }

        [Fact]
        public void XYZonesMaintenance_AddsZones_AssignsSelectedHoles_AndRenumbersOnDelete()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0", "15,0");
            App.Type(eCommand.CommandXYZonesMaintenance);
            classXYZonesMaintenance zm = App.Do(() => App.Settings.XYZonesMaintenance);
            Assert.True(App.Do(() => zm.InMode));
            formXYZonesMaintenance w = App.Main.XYZoneMaintenanceWindow;
            DataGridView grid = App.Ctl<DataGridView>(w, "dataGridViewZones");
            Assert.Equal(new[] { "Zone 0" }, XYZones().Select(z => App.Do(() => z.ZoneName)));

            App.Click(w, "buttonAddZone");
            App.Click(w, "buttonAddZone");
            Assert.Equal(3, XYZones().Count);
            Assert.Equal(3, App.Do(() => grid.Rows.Count));
            PickZone(grid, 1);
            Assert.True(App.Do(() => App.Ctl<Button>(w, "buttonDeleteSelectedZone").Enabled));
            PickZone(grid, 0);
            Assert.False(App.Do(() => App.Ctl<Button>(w, "buttonDeleteSelectedZone").Enabled));   // zone 0 stays
            PickZone(grid, 1);
            App.Select(h[0], h[1]);
            App.Click(w, "buttonAddHolesToZone");
            PickZone(grid, 2);
            App.Select(h[2]);
            App.Click(w, "buttonAddHolesToZone");
            Assert.Equal(new[] { 1, 1, 2, 0 }, Zones(h));
            Assert.Equal(new[] { 1, 2, 1 }, XYZones().Select(z => App.Do(() => z.CurrentHoleCountDisplay)));
            Assert.Equal(2, App.All<bpXYZone>().Count(z => App.Do(() => z.ZoneId) > 0));

            // only the holes of the current zone are shown
            PickZone(grid, 2);
            App.Do(() => App.Ctl<ComboBox>(w, "comboBoxHolesToBeDisplayed").SelectedIndex = 2);
            Assert.Equal(new[] { false, false, true, false }, h.Select(x => App.Do(() => x.visibility == vdFigure.VisibilityEnum.Visible)));

            // deleting zone 1 frees its holes; zone 2 becomes zone 1, its holes with it
            PickZone(grid, 1);
            App.Click(w, "buttonDeleteSelectedZone");
            Assert.Equal(new[] { "Zone 0", "Zone 1" }, XYZones().Select(z => App.Do(() => z.ZoneName)));
            Assert.Equal(new[] { 0, 0, 1, 0 }, Zones(h));

            App.Do(() => w.Close());
            Assert.False(App.Do(() => zm.InMode));
            Assert.All(h, x => Assert.Equal(vdFigure.VisibilityEnum.Visible, App.Do(() => x.visibility)));
        }

        [Fact]
        public void ZTimingZoneSurfaces_TriangulateThePrimerPointsOfTheChosenZone()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "0,5", "5,5");
            App.Type(eCommand.CommandViewHideZTimingZoneSurfaces);
            formSelectZTimingZonesForSurfaces pick = App.Dialog<formSelectZTimingZonesForSurfaces>();
            CheckedListBox zones = App.Ctl<CheckedListBox>(pick, "checkedListBoxZTimingZonesInUse");
            Assert.Equal(new object[] { "0-" + App.Do(() => App.Settings.ChargeStandardLookup.GetZTimingZoneName(0)) }, App.Do(() => zones.Items.Cast<object>().ToArray()));
            App.Ok(pick);                                                   // nothing ticked: refused
            Assert.Equal(App.Text("SelZTimeZoneForSurfacesMustSelect"), App.Message());
            App.Do(() => zones.SetItemChecked(0, true));
            App.Ok(pick);

            vdFigure surface = App.All<vdFigure>().Single(f => f.GetType().Name == "bpZTimingZoneSurface");
            Assert.Equal(0, App.Do(() => Reflect.Get<int>(surface, "ZTimingZoneId")));
            Assert.Equal(classLayers.eDefaultLayer.ZTimingZoneSurfaces.ToString(), App.Do(() => surface.Layer.Name));
            Assert.True(App.Settings.ZTimingZoneSurfacesVisible);
            vdPolyface face = App.Do(() => surface.Explode().Cast<vdFigure>().OfType<vdPolyface>().Single());
            int primer = 0;
            double z = App.Do(() => h[0].GetLowestPrimerTimingPointforZTimingZone(0, ref primer).z);
            Assert.True(z < 0);                                              // down the hole
            Assert.Equal(6, App.Do(() => face.VertexList.Count));             // two triangles
            Assert.All(App.Do(() => face.VertexList.Cast<VectorDraw.Geometry.gPoint>().ToList()), p => Assert.Equal(z, p.z, 6));
            Assert.Equal(App.Do(() => App.Settings.ChargeStandardLookup.GetZTimingZoneFiredColour(0).ToArgb() & 0xFFFFFF), App.Do(() => face.PenColor.SystemColor.ToArgb() & 0xFFFFFF));

            App.Type(eCommand.CommandViewHideZTimingZoneSurfaces);
            Assert.False(App.Settings.ZTimingZoneSurfacesVisible);
        }

        bpVibrationAnalysisMonitorPoint MonitorPoint(string at, string name)
        {
            App.Type(eCommand.CommandDrawVibrationMonitorPoint);
            App.Type(at);
            formVibrationMonitorPointName form = App.Dialog<formVibrationMonitorPointName>();
            App.Do(() => App.Ctl<TextBox>(form, "textBoxName").Text = name);
            App.Ok(form);
            return App.All<bpVibrationAnalysisMonitorPoint>().LastOrDefault();
        }

        [Fact]
        public void VibrationMonitorPoint_IsNamedUniquely_AndGetsThePeakVelocityOfTheNearestDeck()
        {
            List<bpHole> h = Build.TiedRow(App);                            // 15 m vertical holes at x = 0, 5, 10
            bpVibrationAnalysisMonitorPoint mp = MonitorPoint("100,0", "MP1");
            Assert.Equal("MP1", App.Do(() => mp.MonitorPointName));
            Assert.Equal(classLayers.eDefaultLayer.VibrationMonitorPoints.ToString(), App.Do(() => mp.Layer.Name));

            // each deck's wave reaches the point on its own (arrivals further apart than the window), so the peak is
            // that of the nearest deck: K * (D / sqrt(Q)) ^ a, D to the deck's middle
            double q = App.Do(() => h[2].DeckArrayExplosiveMassQ[0]);
            double v = App.Do(() => mp.MonitorPointV), a = App.Do(() => mp.MonitorPointa);
            int w = App.Do(() => mp.MonitorPointW);
            int[] arrivals = h.Select(x => App.Do(() => x.HoleFiringTime) + (int)Math.Round(Dist(x, 100) / v * 1000)).ToArray();
            Assert.True(arrivals[1] - arrivals[0] >= w && arrivals[2] - arrivals[1] >= w);
            Assert.Equal(App.Do(() => mp.MonitorPointK50) * Math.Pow(Dist(h[2], 100) / Math.Sqrt(q), a), App.Do(() => mp.MonitorPointPPV_K50), 6);
            Assert.Equal(App.Do(() => mp.MonitorPointK95) * Math.Pow(Dist(h[2], 100) / Math.Sqrt(q), a), App.Do(() => mp.MonitorPointPPV_K95), 6);
            double k50 = App.Do(() => mp.MonitorPointK50), ppv = App.Do(() => mp.MonitorPointPPV_K50);
            App.Do(() => mp.MonitorPointK50 = 2 * k50);                      // an edited factor gives the point's peak again
            Assert.Equal(2 * ppv, App.Do(() => mp.MonitorPointPPV_K50), 6);

            // a second point may not take the same name
            App.Type(eCommand.CommandDrawVibrationMonitorPoint);
            App.Type("0,100");
            formVibrationMonitorPointName form = App.Dialog<formVibrationMonitorPointName>();
            App.Do(() => App.Ctl<TextBox>(form, "textBoxName").Text = " MP1 ");
            App.Ok(form);
            Assert.Equal(App.Text("frmMonitorPointNameNameInUse"), App.Message());
            Assert.True(App.Showing<formVibrationMonitorPointName>());
            App.Do(() => App.Ctl<TextBox>(form, "textBoxName").Text = "MP2");
            App.Ok(form);
            Assert.Equal(new[] { "MP1", "MP2" }, App.All<bpVibrationAnalysisMonitorPoint>().Select(p => App.Do(() => p.MonitorPointName)));
        }

        double Dist(bpHole x, double mx) { return App.Do(() => Math.Sqrt(Math.Pow(mx - x.Origin.x, 2) + Math.Pow(x.HoleLength / 2, 2))); }

        [Fact]
        public void VibrationAnalysisWindow_EditsThePoint_RecalculatesByTheChosenMethod_AndExportsCSV()
        {
            GlobalSettings gs = GlobalSettingsManager.GlobalSettings;
            List<bpHole> h = Build.TiedRow(App);
            bpVibrationAnalysisMonitorPoint mp = MonitorPoint("100,0", "MP1");
            App.Type(eCommand.CommandVibrationAnalysisCalculate);
            Assert.True(App.Do(() => App.Settings.VibrationAnalysisCalculate.InMode));
            formVibrationAnalysisCalculate w = App.Main.VibrationAnalysisCalculateWindow;
            DataGridView grid = App.Ctl<DataGridView>(w, "dataGridViewVibrationTimingObjects");
            Assert.Equal("MP1", App.Do(() => grid.Rows[0].Cells["nameDataGridViewTextBoxColumn"].Value));

            // a window of 100 ms takes all three decks at once: square-root scaled distance of the mean distance
            App.Do(() => grid.Rows[0].Cells["wDataGridViewTextBoxColumn"].Value = 100);
            Assert.Equal(100, App.Do(() => mp.MonitorPointW));
            App.Click(w, "buttonCalculatePPVForAll");
            double q = App.Do(() => h[0].DeckArrayExplosiveMassQ[0]);
            double a = App.Do(() => mp.MonitorPointa), k = App.Do(() => mp.MonitorPointK50);
            double meanD = h.Average(x => Dist(x, 100));
            Assert.Equal(k * Math.Pow(meanD / Math.Sqrt(3 * q), a), App.Do(() => mp.MonitorPointPPV_K50), 6);
            Assert.Equal(App.Do(() => mp.MonitorPointPPV_K50), App.Do(() => (double)grid.Rows[0].Cells["pPVK50DataGridViewTextBoxColumn"].Value), 6);

            string csv = App.File("vib.csv");
            App.Click(w, "buttonExportVibrationData");
            App.FileDialog(csv);
            string[] lines = File.ReadAllLines(csv);
            Assert.StartsWith("MonitorPointName,", lines[0]);
            Assert.StartsWith("MP1,", lines[1]);
            Assert.Equal("HoleId,DeckIndex,Distance To Monitor Point,Deck Charge Kg,Deck Firing Time,Wave Packet Arrival Time", lines[2]);
            Assert.Equal(new[] { "A01", "A02", "A03" }, lines.Skip(3).Take(3).Select(l => l.Split(',')[0]));
            Assert.StartsWith("Start Time,", lines[6]);

            // weighted scaled distance: the mean of (sqrt(Q)/D)^C, so the nearest deck alone gives the peak
            var before = gs.VibrationScaledDistanceCalculationType;
            try
            {
                gs.VibrationScaledDistanceCalculationType = GlobalDefines.eVibrationScaledDistanceCalculationType.WeightedScaleDistance;
                App.Click(w, "buttonCalculatePPVForAll");
                Assert.Equal(k * Math.Pow(Dist(h[2], 100) / Math.Sqrt(q), a), App.Do(() => mp.MonitorPointPPV_K50), 6);
            }
            finally
            {
                gs.VibrationScaledDistanceCalculationType = before;
            }
        }
    }
}
