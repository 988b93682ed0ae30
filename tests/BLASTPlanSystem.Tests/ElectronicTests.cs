// Electronic drawings: wire-up (hookup sequences and their limits), the electronic timing objects and the timing
// they give.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ElectronicTests : AppTest
    {
        public ElectronicTests(App app) : base(app) { }

        HookupSequenceContainer Sequences { get { return App.Do(() => App.Settings.HookupSequences); } }

        int[] Times(IEnumerable<bpHole> holes) { return holes.Select(h => App.Do(() => h.HoleFiringTime)).ToArray(); }

        [Fact]
        public void WireUpCommand_HooksHolesIntoOneNumberedWiringPath()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,0", "5,0", "10,0", "");

            List<bpHoleTie> hookups = App.All<bpHoleTie>();
            Assert.Equal(2, hookups.Count);
            Assert.All(hookups, t =>
            {
                Assert.True(App.Do(() => t.IsHookup));
                Assert.Equal(classLayers.eDefaultLayer.Hookup.ToString(), App.Do(() => t.Layer.Name));
            });
            HookupSequenceContainer seqs = Sequences;
            Assert.Equal(1, App.Do(() => seqs.WiringPathCount));
            Assert.Equal(3, App.Do(() => seqs.HoleCount));
            HookupSequence path = App.Do(() => seqs.GetSequence(1));
            Assert.Equal(h, App.Do(() => path.SortedHoles.ToList()));
            Assert.Single(App.All<bpWireupStart>());
            IList<DetonatorInfo> dets = App.Do(() => seqs.GetDetonators());
            Assert.Equal(3, dets.Count);
        }

        [Fact]
        public void AutoWireUpCommand_HooksEveryHoleInTheBand_WhichStartsAtTheFirstHole()
        {
            App.NewDrawing(true);
            Build.Holes(App, "-10,0", "0,0", "5,0", "10,0", "15,0", "5,40");
            App.Type(eCommand.CommandDrawAutoWireUp);
            // picked beside the first hole: the band starts where that hole projects onto it, the hole behind is left out
            App.Answer("0.5,0.5", "15,0.5");
            App.Escape();

            Assert.Equal(3, App.All<bpHoleTie>().Count);
            Assert.Equal(4, App.Do(() => Sequences.HoleCount));
        }

        [Fact]
        public void WireUp_RefusesAWiringPathBeyondTheBlastersLimit()
        {
            App.NewDrawing(true);
            App.Do(() =>
            {
                App.Settings.ElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Galmevo;
                App.Settings.GalmevoBlasterType = GlobalDefines.eGalmevoBlaster.Blaster400;   // two wiring paths at most
            });
            Build.Holes(App, "0,0", "5,0", "0,20", "5,20", "0,40", "5,40");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,0", "5,0", "");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,20", "5,20", "");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,40", "5,40");
            string message = App.Message();
            App.Type("");

            Assert.Equal(string.Format(App.Text("HSErrCannotAddNewSequence"), 2), message);
            Assert.Equal(2, App.Do(() => Sequences.WiringPathCount));
            Assert.Equal(2, App.All<bpHoleTie>().Count);
            Assert.NotEqual("", App.Do(() => Sequences.ValidateHookupSequences(true)) ?? "");
        }

        [Fact]
        public void HookupSequences_NumberDetonatorsAlongEachPath_AndReverseAPath()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0", "0,20", "5,20");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,0", "5,0", "10,0", "");
            App.Type(eCommand.CommandDrawWireUp);
            App.Answer("0,20", "5,20", "");
            HookupSequenceContainer seqs = Sequences;
            App.Do(() => seqs.ReassignDetonatorIDs());

            Assert.Equal(2, App.Do(() => seqs.WiringPathCount));
            Assert.Equal(5, App.Do(() => seqs.DetonatorCount));
            HookupSequence second = App.Do(() => seqs.GetSequence(2));
            Assert.Equal(new[] { h[3], h[4] }, App.Do(() => second.SortedHoles.ToArray()));

            bpWireupStart start = App.Do(() => second.FindStartPoint());
            App.Do(() => seqs.ReverseSequence(start));
            Assert.Equal(new[] { h[4], h[3] }, App.Do(() => seqs.GetSequence(2).SortedHoles.ToArray()));
        }

        /// <summary>Enters the electronic timing mode and adds a timing object of the kind through the window's add.</summary>
        formElectronicTimingCalculate AddTimingObject(string kindRadio, params string[] points)
        {
            formElectronicTimingCalculate window = App.Main.ElectronicTimingCalculateWindow;
            if (!App.Do(() => App.Settings.ElectronicTimingCalculate.InMode))
                App.Type(eCommand.CommandElectronicTimingContourAndCalculate);
            Assert.True(App.Do(() => App.Settings.ElectronicTimingCalculate.InMode));
            App.Click(window, "buttonTimingObjectAdd");
            formAddNewTimingObject add = App.Dialog<formAddNewTimingObject>();
            App.Do(() =>
            {
                App.Ctl<RadioButton>(add, kindRadio).Checked = true;
                App.Ctl<CheckedListBox>(add, "checkedListBoxXYZZones").SetItemChecked(0, true);
            });
            App.Ok(add);
            App.Answer(points);
            return window;
        }

        void Calculate(formElectronicTimingCalculate window)
        {
            App.Click(window, "buttonElectronicTimingCalculate");
            Assert.True(App.Do(() => App.Settings.ElectronicTimingCalculate.ElectronicTimingValid), App.Describe());
        }

        [Fact]
        public void InfiniteCross_TimesHolesByTheirDistancesFromItsArms()
        {
            // time = d1 x relief of arm 2 + d2 x relief of arm 1 (20 ms/m each), shifted to start at 0
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,3");
            formElectronicTimingCalculate window = AddTimingObject("radioButtonInfiniteCross", "-1,-1");
            Assert.Single(App.All<bpEDCalcInfiniteCross>());
            Calculate(window);
            Assert.Equal(new[] { 0, 100, 260 }, Times(h));
        }

        [Fact]
        public void Egg_TimesHolesByTheirEllipticDistanceFromItsCentre()
        {
            // time = sqrt((d1 R2)^2 + (d2 R1)^2) with both reliefs 20 ms/m: 20 ms per metre from the centre
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "3,4", "6,8", "12,16");
            formElectronicTimingCalculate window = AddTimingObject("radioButtonEgg", "0,0");
            Assert.Single(App.All<bpEDCalcEgg>());
            Calculate(window);
            Assert.Equal(new[] { 0, 100, 300 }, Times(h));
        }

        [Fact]
        public void ContourLine_TimesHolesByTheirDistanceFromTheLine()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0", "0,5", "5,5", "10,5");
            formElectronicTimingCalculate window = AddTimingObject("radioButtonContour", "-2,-10", "-2,15", "");
            bpEDCalcContourLine line = App.All<bpEDCalcContourLine>().Single();
            Assert.NotEmpty(App.Do(() => line.ReliefSegmentList));
            Calculate(window);
            int[] t = Times(h);
            Assert.Equal(0, t.Min());
            Assert.Equal(t[1] - t[0], t[2] - t[1]);
            Assert.Equal(new[] { t[0], t[1], t[2] }, new[] { t[3], t[4], t[5] });
            Assert.NotEqual(t[0], t[1]);
        }

        [Fact]
        public void IncrementalArrows_AddTheirDelaysFromTheStartHole()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0");
            formElectronicTimingCalculate window = AddTimingObject("radioButtonIncrementalArrows");
            Control panel = App.Do(() => (Control)App.Ctl<Control>(window, "buttonAddIncrementArrow").Parent);
            // the panel shows the new arrows object (and its last increment) once the window has selected it
            App.WaitUntil(() => ((UserControlEDReliefCalcBase)panel).ActiveMainObject is bpEDCalcIncrementalTimingArrows, "the arrows object in its panel");
            App.Do(() => App.Ctl<NumericUpDown>(panel, "numericUpDownDefaultIncrement").Value = 25);
            App.Click(panel, "buttonAddIncrementArrow");
            App.Answer("0,0", "5,0", "5,0", "10,0", "");
            Assert.Equal(2, App.All<bpEDCalcIncrementalTimingArrow>().Count);
            Calculate(window);
            Assert.Equal(new[] { 0, 25, 50 }, Times(h));
        }

        [Fact]
        public void ElectronicTiming_IsInvalidWhileAZoneHasNoTimingObject_AndDeletingTheObjectUndoesIt()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0");
            classElectronicTimingCalculate etc = App.Do(() => App.Settings.ElectronicTimingCalculate);
            Assert.False(App.Do(() => etc.CalculateTiming(false, false)));
            Assert.All(h, x => Assert.True(App.Do(() => x.HoleFiringTime) < 0));

            formElectronicTimingCalculate window = AddTimingObject("radioButtonEgg", "0,-5");
            Calculate(window);
            App.Click(window, "buttonTimingObjectDelete");
            Assert.Empty(App.All<bpEDCalcEgg>());
            Assert.False(App.Do(() => etc.CalculateTiming(false, false)));
        }
    }
}
