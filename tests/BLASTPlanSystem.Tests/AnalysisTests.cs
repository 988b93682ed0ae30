// The analyses of a timed plan: decks (holes) per delay, instantaneous charge per delay, timing contours, relief
// and its colour table, and the firing playback.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Infragistics.Win.UltraWinEditors;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class AnalysisTests : AppTest
    {
        public AnalysisTests(App app) : base(app) { }

        eHoleTimingState[] States(IEnumerable<bpHole> h) { return h.Select(x => App.Do(() => x.TimingState)).ToArray(); }

        /// <summary>Runs a per-delay command, answering its window query with the duration.</summary>
        void PerDelay(eCommand command, int window, bool setDefault = false)
        {
            App.Type(command);
            formDecksPerDelayStartupQuery q = App.Dialog<formDecksPerDelayStartupQuery>();
            App.Do(() => App.Ctl<UltraNumericEditor>(q, "ultraNumericEditorWindow").Value = window);
            if (setDefault) App.Click(q, "buttonSetDefault");
            App.Ok(q);
        }

        /// <summary>Picks the graph row of a time, as clicking it does.</summary>
        static void PickTime(ListBox graph, int time, int start) { graph.SelectedIndex = time - start; }

        [Fact]
        public void DecksPerDelayCommand_CountsTheDecksFiringWithinTheWindow_AndMarksThem()
        {
            List<bpHole> h = Build.TiedRow(App);                       // hole times 500, 517, 559
            PerDelay(eCommand.CommandCalculateDecksPerDelay, 20);
            classDecksPerDelay dpd = App.Do(() => App.Settings.DecksPerDelay);
            Assert.True(App.Do(() => dpd.InMode));
            Assert.Equal(20, App.Settings.HolesPerDelayWindow);
            formDecksPerDelay w = App.Main.DecksPerDelayWindow;
            Assert.True(App.Do(() => w.Visible));
            Assert.Equal(500, App.Do(() => dpd.StartingTime));
            Assert.Equal(559 + 20 - 500, App.Do(() => dpd.TimingData.TimingList.Count));
            ControlDecksPerDelayGraph graph = App.Ctl<ControlDecksPerDelayGraph>(w, "controlHolesPerDelayGraph1");
            Assert.Equal(2, App.Do(() => graph.MaxHolesCount));           // 500..519 overlaps 517

            App.Do(() => PickTime(graph, 517, 500));
            Assert.Equal("517 ms     2 " + App.Text("HolePerDelayHolesFiring"), App.Do(() => App.Ctl<Label>(w, "labelItemStatus").Text));
            Assert.Equal(new[] { eHoleTimingState.Hole, eHoleTimingState.Hole, eHoleTimingState.Normal }, States(h));
            App.Do(() => PickTime(graph, 540, 500));
            Assert.Equal(new[] { eHoleTimingState.Normal, eHoleTimingState.Normal, eHoleTimingState.Normal }, States(h));
            App.Do(() => PickTime(graph, 560, 500));
            Assert.Equal(new[] { eHoleTimingState.Normal, eHoleTimingState.Normal, eHoleTimingState.Hole }, States(h));

            // zooming out halves the rows; the chosen time stays selected
            App.Click(w, "buttonZoomOut");
            Assert.Equal(50.0, App.Do(() => dpd.ZoomLevel));
            Assert.Equal((559 + 20 - 500) / 2, App.Do(() => graph.Items.Count));
            Assert.Equal(560, App.Do(() => dpd.SelectedTime));
            Assert.Equal(2, App.Do(() => graph.HPDItems[8].DecksCount));  // the row 516..517 holds 517's count

            App.Click(w, "buttonClose");
            Assert.False(App.Do(() => dpd.InMode));
            Assert.All(States(h), s => Assert.Equal(eHoleTimingState.Normal, s));

            // a 1 ms window gives fewer times than the farthest zoom out has rows: one row holds them all
            PerDelay(eCommand.CommandCalculateDecksPerDelay, 1);
            for (int i = 0; i < 6; i++) App.Click(w, "buttonZoomOut");
            Assert.Equal(1, App.Do(() => graph.Items.Count));
            Assert.Equal(1, App.Do(() => graph.MaxHolesCount));
            App.Click(w, "buttonClose");
        }

        [Fact]
        public void PerDelayCommands_NeedTheTimingCalculated()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0", "5,0");
            Build.Ties(App, 0, "0,0", "5,0");                       // no initiation point
            App.Type(eCommand.CommandCalculateDecksPerDelay);
            App.Type(eCommand.CommandCalculateInstantaneousChargePerDelay);
            Assert.False(App.Showing<formDecksPerDelayStartupQuery>());
            Assert.False(App.Do(() => App.Settings.DecksPerDelay.InMode || App.Settings.InstantaneousChargePerDelay.InMode));
        }

        [Fact]
        public void InstantaneousChargePerDelayCommand_SumsTheMassFiringWithinTheWindow()
        {
            int before = GlobalSettingsManager.GlobalSettings.HolesPerDelayWindow;
            try
            {
                List<bpHole> h = Build.TiedRow(App);
                double mass = App.Do(() => h[0].DeckArrayExplosiveMassQ[0]);
                Assert.True(mass > 0);
                PerDelay(eCommand.CommandCalculateInstantaneousChargePerDelay, 20, true);
                Assert.Equal(20, GlobalSettingsManager.GlobalSettings.HolesPerDelayWindow);   // "set default"
                classInstantaneousChargePerDelay icpd = App.Do(() => App.Settings.InstantaneousChargePerDelay);
                Assert.True(App.Do(() => icpd.InMode));
                formInstantaneousChargePerDelay w = App.Main.InstantaneousChargePerDelayWindow;
                ControlInstantaneousChargePerDelayGraph graph = App.Ctl<ControlInstantaneousChargePerDelayGraph>(w, "controlInstantaneousChargePerDelayGraph1");
                Assert.Equal(2 * mass, App.Do(() => graph.MaxExplosiveMass), 6);

                App.Do(() => PickTime(graph, 517, 500));
                string expected = "517 ms     " + System.Math.Ceiling(2 * mass).ToString("0") + " kg 2 " + App.Text("HolePerDelayHolesFiring");
                Assert.Equal(expected, App.Do(() => App.Ctl<Label>(w, "labelItemStatus").Text));
                Assert.Equal(new[] { eHoleTimingState.Hole, eHoleTimingState.Hole, eHoleTimingState.Normal }, States(h));
                App.Click(w, "buttonZoomOut");
                Assert.Equal(2 * mass, App.Do(() => graph.HPDItems[8].InstantaneousChargeTotal), 6);  // the row 516..517
                App.Click(w, "buttonClose");
                Assert.False(App.Do(() => icpd.InMode));

                PerDelay(eCommand.CommandCalculateInstantaneousChargePerDelay, 1);
                for (int i = 0; i < 6; i++) App.Click(w, "buttonZoomOut");
                Assert.Equal(1, App.Do(() => graph.Items.Count));
                Assert.Equal(mass, App.Do(() => graph.MaxExplosiveMass), 6);
                App.Click(w, "buttonClose");
            }
            finally
            {
                GlobalSettingsManager.GlobalSettings.HolesPerDelayWindow = before;
            }
        }

        List<vdFigure> Figures(string type) { return App.All<vdFigure>().Where(f => f.GetType().Name == type).ToList(); }

        [Fact]
        public void ContoursCommand_DrawsAContourAtEachIntervalStep_AndTogglesThemOff()
        {
            Plans.Grid(App);                                          // hole times 500 .. 676
            App.Do(() => App.Settings.ContourInterval = 25);
            App.Type(eCommand.CommandCalculateContours);

            List<vdFigure> contours = Figures("bpContourLine");
            Assert.Equal(new[] { 525.0, 550, 575, 600, 625, 650, 675 }, contours.Select(c => App.Do(() => Reflect.Get<double>(c, "ContourValue"))).OrderBy(v => v));
            Assert.All(contours, c => Assert.Equal(classLayers.eDefaultLayer.Contours.ToString(), App.Do(() => c.Layer.Name)));
            Assert.True(App.Settings.ContoursVisible);
            Assert.True(App.Do(() => App.MenuItem(eCommand.CommandCalculateContours).Checked));

            // a new calculation replaces the old contours
            App.Type(eCommand.CommandCalculateContours);
            Assert.False(App.Settings.ContoursVisible);
            Assert.False(App.Do(() => App.MenuItem(eCommand.CommandCalculateContours).Checked));
            App.Do(() => App.Settings.ContourInterval = 100);
            App.Type(eCommand.CommandCalculateContours);
            Assert.Equal(new[] { 600.0 }, Figures("bpContourLine").Select(c => App.Do(() => Reflect.Get<double>(c, "ContourValue"))));
        }

        [Fact]
        public void ReliefCommand_ShadesEachTriangleByItsTimingSlope_InBandsOfTheStep()
        {
            Plans.Grid(App);
            App.Do(() => App.Settings.ReliefMillisecondStep = 5);
            App.Type(eCommand.CommandCalculateRelief);

            // the time surface rises 3.4 ms/m along x, 8.4 ms/m (42 ms / 5 m) then 20 ms/m (100 ms / 5 m) along y
            List<vdFigure> relief = Figures("bpReliefArea");
            Assert.Equal(8, relief.Count);
            Assert.All(relief, r => Assert.Equal(classLayers.eDefaultLayer.Relief.ToString(), App.Do(() => r.Layer.Name)));
            Assert.Equal(new[] { 9.1, 20.3 }, relief.Select(r => App.Do(() => Reflect.Get<double>(r, "ReliefValue"))).Distinct().OrderBy(v => v));
            Assert.Equal(9.1, App.Do(() => App.Settings.GetReliefValueAtPoint(new gPoint(2.5, 2.5))));
            Assert.Equal(20.3, App.Do(() => App.Settings.GetReliefValueAtPoint(new gPoint(2.5, 7.5))));
            Assert.True(App.Settings.ReliefVisible);

            // bands from 10 to 20 in steps of 5, the last open-ended
            formReliefColourTable table = App.Main.ReliefColourTable;
            Assert.True(App.Do(() => table.Visible));
            Assert.Equal(new[] { "< 10 ms/m", "< 15 ms/m", "< 20 ms/m", ">= 20 ms/m" }, BandButtons(table).Select(b => App.Do(() => b.Text)));
            Assert.Equal(new[] { 0, 3 }, relief.Select(r => App.Do(() => Reflect.Get<int>(r, "IndexColour"))).Distinct().OrderBy(i => i));

            App.Type(eCommand.CommandCalculateRelief);                    // off again
            Assert.False(App.Settings.ReliefVisible);
            Assert.False(App.Do(() => table.Visible));
        }

        List<Button> BandButtons(formReliefColourTable table)
        {
            return App.Do(() => App.Ctl<FlowLayoutPanel>(table, "flowLayoutPanelColourIndexes").Controls.OfType<Button>().ToList());
        }

        [Fact]
        public void ReliefColourTable_RecoloursTheBandsByTheChosenScheme_AndTheUsersOwnColours()
        {
            Plans.Grid(App);
            App.Do(() => App.Settings.ReliefMillisecondStep = 5);
            App.Type(eCommand.CommandCalculateRelief);
            formReliefColourTable table = App.Main.ReliefColourTable;
            ComboBox type = App.Ctl<ComboBox>(table, "comboBoxColourSetType");
            List<vdFigure> relief = Figures("bpReliefArea");
            vdFigure steep = relief.First(r => App.Do(() => Reflect.Get<int>(r, "IndexColour")) == 3);

            App.Do(() => type.SelectedIndex = (int)classContourAndReliefCalculate.eReliefColourType.FixedRainbow7);
            Assert.Equal(classContourAndReliefCalculate.eReliefColourType.FixedRainbow7, App.Settings.ReliefColourType);
            Assert.Equal(new[] { Color.Red, Color.Orange, Color.Yellow, Color.Green }.Select(c => c.ToArgb()), BandButtons(table).Select(b => App.Do(() => b.BackColor.ToArgb())));
            Assert.Equal(Color.Green.ToArgb(), App.Do(() => steep.PenColor.SystemColor.ToArgb()));
            Assert.All(BandButtons(table), b => Assert.False(App.Do(() => b.Enabled)));

            // user-defined fixed colours: a band's button picks its colour
            App.Do(() => type.SelectedIndex = (int)classContourAndReliefCalculate.eReliefColourType.UserDefinedFixed);
            Button last = BandButtons(table)[3];
            App.Click(last);
            VectorDraw.Professional.Dialogs.frmColor pick = App.Dialog<VectorDraw.Professional.Dialogs.frmColor>();
            App.Do(() => pick.Controls.OfType<Panel>().First(p => p.Dock == DockStyle.Fill).BackColor = Color.Magenta);
            App.Ok(pick);
            // under Mono a dialog opened from a tool window is hidden before its ShowDialog returns to the caller
            App.WaitUntil(() => App.Settings.ReliefCustomColourArray[3] == Color.Magenta.ToArgb(), "the band's colour taken from the picker");
            Assert.Equal(Color.Magenta.ToArgb(), App.Do(() => BandButtons(table)[3].BackColor.ToArgb()));
            Assert.Equal(Color.Magenta.ToArgb(), App.Do(() => steep.PenColor.SystemColor.ToArgb()));
        }

        [Fact]
        public void FiringSimulation_ShowsWhichHolesHaveFiredAtTheSliderTime()
        {
            List<bpHole> h = Build.TiedRow(App);                       // surface 0, 17, 59; hole 500, 517, 559
            App.Type(eCommand.CommandCalculateFiringSimulation);
            classPlayback playback = App.Do(() => App.Settings.Playback);
            Assert.True(App.Do(() => playback.InMode));
            formTimingPlayback w = App.Main.TimingPlaybackWindow;
            BLASTPlanControls.ColorSlider slider = App.Ctl<BLASTPlanControls.ColorSlider>(w, "colorSliderPosition");
            Assert.Equal(-1, App.Do(() => slider.Minimum));
            Assert.Equal(559, App.Do(() => slider.Maximum));
            Assert.All(States(h), s => Assert.Equal(eHoleTimingState.Normal, s));

            App.Do(() => slider.Value = 517);
            Assert.Equal("517/559ms", App.Do(() => App.Ctl<Label>(w, "labelPosition").Text));
            Assert.Equal(new[] { eHoleTimingState.Hole, eHoleTimingState.Hole, eHoleTimingState.Surface }, States(h));
            App.Do(() => slider.Value = 20);                               // back in time: a full reset
            Assert.Equal(new[] { eHoleTimingState.Surface, eHoleTimingState.Surface, eHoleTimingState.Normal }, States(h));
            App.Click(w, "buttonPlayLast");
            Assert.All(States(h), s => Assert.Equal(eHoleTimingState.Hole, s));
            App.Click(w, "buttonPlayFirst");
            Assert.All(States(h), s => Assert.Equal(eHoleTimingState.Normal, s));

            App.Do(() => w.Close());
            Assert.False(App.Do(() => playback.InMode));
        }
    }
}
