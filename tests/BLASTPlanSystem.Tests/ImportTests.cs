// Drill-pattern import: the CSV survey wizard (columns, units, toe-only holes, duplicates, refusals) and the
// BLASTPLAN format with decks, primers and Z timing zones.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ImportTests : AppTest
    {
        public ImportTests(App app) : base(app) { }

        formDrillPatternImport Open(string name, params string[] lines)
        {
            string file = App.File(name);
            File.WriteAllLines(file, lines);
            App.Type(eCommand.CommandDrillPatternImport);
            App.FileDialog(file);
            return App.Dialog<formDrillPatternImport>();
        }

        /// <summary>Gives a column its meaning, as the column header's right-click menu does.</summary>
        void Map(formDrillPatternImport w, int column, string menuItem)
        {
            App.Do(() =>
            {
                typeof(formDrillPatternImport).GetField("mSelectedHeaderIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(w, column);
                App.Field<ToolStripMenuItem>(w, menuItem).PerformClick();
            });
        }

        void Next(formDrillPatternImport w) { App.Click(w, "buttonWizardNext"); }

        /// <summary>Through the wizard with the columns mapped and the units chosen, then Import.</summary>
        void Import(formDrillPatternImport w, string positionUnits, string sizeUnits, params string[] mapping)
        {
            Next(w);                                                         // holes
            for (int i = 0; i < mapping.Length; i++)
                if (mapping[i] != null) Map(w, i, mapping[i]);
            Next(w);
            App.Do(() => App.Ctl<RadioButton>(w, "radioButtonImpDataMeasure" + positionUnits).Checked = true);
            App.Do(() => App.Ctl<RadioButton>(w, "radioButtonImpDataMeasureHD_" + sizeUnits).Checked = true);
            Next(w);
            Next(w);
            App.Click(w, "buttonImport");
        }

        const string Id = "holeIDToolStripMenuItem", E = "eastingToolStripMenuItem", N = "northingToolStripMenuItem", RL = "zOffsetToolStripMenuItem",
            Depth = "depthToolStripMenuItem", Dia = "diameterToolStripMenuItem", Angle = "angleToolStripMenuItem", Bearing = "bearingToolStripMenuItem",
            ToeE = "toeEastingxToolStripMenuItem", ToeN = "toeNorthingyToolStripMenuItem", ToeRL = "toeRLzToolStripMenuItem";

        [Fact]
        public void DrillPatternImportCommand_AddsAHoleForEachSurveyLine_InTheMappedColumns()
        {
            App.NewDrawing(false);
            formDrillPatternImport w = Open("survey.csv",
                "id,east,north,rl,depth,dia,dip,bearing",                  // a header line is skipped as not numeric
                "P1,100,200,50,12.5,115,75,90",
                "P2,105,200,50,13,115,90,0",
                "P3,105.01,200,50,13,115,90,0");                            // on top of P2: left out
            Import(w, "M", "MM", Id, E, N, RL, Depth, Dia, Angle, Bearing);

            Assert.False(App.Showing<formDrillPatternImport>());
            List<bpHole> h = App.Holes();
            Assert.Equal(new[] { "P1", "P2" }, h.Select(x => App.Do(() => x.HoleId)));
            bpHole p1 = h[0];
            Assert.Equal(new[] { 100.0, 200, 50 }, App.Do(() => new[] { p1.Origin.x, p1.Origin.y, p1.Origin.z }));
            Assert.Equal(12.5, App.Do(() => p1.HoleLength));
            Assert.Equal(0.115, App.Do(() => p1.Diameter), 6);
            Assert.Equal(75.0, App.Do(() => p1.HoleDrop));
            Assert.Equal(90.0, App.Do(() => p1.HoleBearing));
            Assert.Equal("500", App.Do(() => p1.ProductData.ProductId));          // the document's default product
            Assert.Equal("survey.alledex", App.Do(() => App.Doc.FileName));       // a drawing without holes takes the file's name
        }

        [Fact]
        public void DrillPatternImport_ConvertsFeetIntoTheDrawingsMetres_AndPlacesToeOnlyHolesBackFromTheToe()
        {
            App.NewDrawing(false);
            formDrillPatternImport w = Open("toes.txt",
                "10,20,-30,32.8084",                                         // toe 3.048, 6.096, -9.144 m; 10 m long
                "40,20,-30,32.8084");
            App.Do(() => App.Settings.DefaultHoleDrop = 90);                   // vertical holes
            Import(w, "Feet", "MM", ToeE, ToeN, ToeRL, Depth);

            List<bpHole> h = App.Holes();
            Assert.Equal(2, h.Count);
            Assert.Equal(10.0, App.Do(() => h[0].HoleLength), 2);
            Assert.Equal(3.048, App.Do(() => h[0].Origin.x), 3);
            Assert.Equal(6.096, App.Do(() => h[0].Origin.y), 3);
            Assert.Equal(-9.144 + 10, App.Do(() => h[0].Origin.z), 2);          // straight up from the toe
            Assert.Equal(12.192, App.Do(() => h[1].Origin.x), 3);
        }

        [Fact]
        public void DrillPatternImport_RefusesWithoutCollarOrToePositions_AndWithoutADefaultProduct()
        {
            App.NewDrawing(false);
            formDrillPatternImport w = Open("bad.csv", "1,2,3");
            Next(w);
            Map(w, 0, E);                                                    // easting alone is not a position
            Next(w);
            Assert.Equal(App.Text("frmDPISetDelimieterWarnMsg"), App.Message());
            Assert.True(App.Showing<formDrillPatternImport>());
            App.Do(() => App.Ctl<Button>(w, "buttonCancel").PerformClick());
            Assert.Empty(App.Holes());

            App.Do(() => App.Settings.DefaultHoleDefaultProductId = "");
            App.Type(eCommand.CommandDrillPatternImport);
            Assert.Equal(App.Text("DrillPatternImportSetDefaultFirstMsg"), App.Message());
        }

        /// <summary>A BLASTPLAN-format file: one Z timing zone, holes with a toe deck primed 0.5 m up and stemming.</summary>
        static string[] BlastPlanFormat(int primerCount)
        {
            return new[]
            {
                "Z,3,Lower,0,255,0",
                "H,0,B1,1,0,0,1,0,0,0,0,0,0,0,0,12,115",                    // drop from vertical, metres, metres, mm
                "D,0,0,1,4,0.85,3,0,8,0," + primerCount,
                "D,0,1,1,1,0,3,0,4,1,0",
                "P,0,0,0.5,25,,,",
                "H,1,B2,1,0,0,1,5,0,0,0,0,0,0,0,12,115",
                "D,1,0,1,4,0.85,3,0,8,0,1",
                "D,1,1,1,1,0,3,0,4,1,0",
                "P,1,0,-1,0,,,",
            };
        }

        formDrillPatternImport OpenBlastPlan(string[] lines)
        {
            formDrillPatternImport w = Open("plan.csv", lines);
            App.Do(() => App.Ctl<RadioButton>(w, "radioButtonImportAsHolesBLASTPLAN").Checked = true);
            Next(w);                                                         // straight to the icon page
            return w;
        }

        [Fact]
        public void BlastPlanFormatImport_MakesAChargeStandardPerHole_WithItsDecksPrimersAndZone()
        {
            App.NewDrawing(true);
            formDrillPatternImport w = OpenBlastPlan(BlastPlanFormat(1));
            Next(w);
            App.Click(w, "buttonImport");

            List<bpHole> h = App.Holes();
            Assert.Equal(new[] { "B1", "B2" }, h.Select(x => App.Do(() => x.HoleId)));
            Assert.Equal(5.0, App.Do(() => h[1].Origin.x));
            Assert.Equal(0.115, App.Do(() => h[0].Diameter), 6);
            var cs = App.Do(() => App.Settings.ChargeStandardDataset);
            Assert.Equal("Lower", App.Do(() => cs.ZTimingZone.FindByID(3).ZTimingZoneName));
            Assert.Equal("CS-B1-0", App.Do(() => App.Settings.ChargeStandardLookup.GetChargeStandardName(h[0].ChargeStandardId)));
            Assert.Equal(new[] { 4, 1 }, App.Do(() => h[0].DeckArrayTypes.Cast<int>().ToArray()));         // explosive at the toe, stemming
            Assert.Equal(new[] { 8.0, 4 }, App.Do(() => h[0].DeckArrayLengths.Cast<double>().ToArray()));
            Assert.Equal(3, App.Do(() => h[0].DeckArrayZTimingZones[0]));
            // the primer sits 0.5 m above the toe; one given as negative sits mid-deck
            int primer = 0;
            Assert.Equal(-11.5, App.Do(() => h[0].GetLowestPrimerTimingPointforZTimingZone(3, ref primer).z), 6);
            Assert.Equal(-8.0, App.Do(() => h[1].GetLowestPrimerTimingPointforZTimingZone(3, ref primer).z), 6);
        }

        [Fact]
        public void BlastPlanFormatImport_RefusesDecksWhosePrimerCountIsWrong()
        {
            App.NewDrawing(true);
            string file = App.File("plan.csv");
            File.WriteAllLines(file, BlastPlanFormat(2));
            App.Type(eCommand.CommandDrillPatternImport);
            App.FileDialog(file);
            formDrillPatternImport w = App.Dialog<formDrillPatternImport>();
            App.Do(() => App.Ctl<RadioButton>(w, "radioButtonImportAsHolesBLASTPLAN").Checked = true);
            App.Click(w, "buttonWizardNext");
            Assert.Equal("Validation Failure - Deck Primer Count does not match Deck Primers", App.Message());
            Next(w);
            App.Click(w, "buttonImport");
            Assert.Equal("Validation Failure - Deck Primer Count does not match Deck Primers", App.Message());
            Assert.True(App.Showing<formDrillPatternImport>());
            Assert.Empty(App.Holes());
        }
    }
}
