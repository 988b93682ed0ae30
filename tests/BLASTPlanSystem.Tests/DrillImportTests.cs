// The drill-pattern import: the CSV wizard, its templates, and how survey values become holes (units, angle
// conventions, toe-only holes, duplicates).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class DrillImportTests : AppTest
    {
        public DrillImportTests(App app) : base(app) { }

        const string Survey = "ID,East,North,RL,Length,Angle,Bearing\nP1,100,200,50,12,30,90\nP2,105,200,50,12.5,30,90\nP3,110,200,50,13,30,90\n";

        /// <summary>Opens the import wizard on the CSV file through the drill-pattern import command.</summary>
        formDrillPatternImport Open(string csvName, string csv)
        {
            string file = App.File(csvName);
            File.WriteAllText(file, csv);
            App.Type(eCommand.CommandDrillPatternImport);
            App.FileDialog(file);
            return App.Dialog<formDrillPatternImport>();
        }

        /// <summary>Chooses what a column is, as the menu of its header does.</summary>
        void Map(formDrillPatternImport form, int column, string menuItem)
        {
            App.Do(() =>
            {
                typeof(formDrillPatternImport).GetField("mSelectedHeaderIndex", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, column);
                App.Field<ToolStripMenuItem>(form, menuItem).PerformClick();
            });
        }

        /// <summary>A version 6 template: comma, the unit conversion, the angle convention and the columns.</summary>
        static string Template(GlobalDefines.eDrillPatternConversionType units, GlobalDefines.eImportHoleAngleZero angleZero,
                               int collarN, int collarE, int collarRL, int toeN, int toeE, int toeRL, int angle, int bearing, int length, int id)
        {
            int[] lines = { (int)units, 1, (int)GlobalDefines.eDrillPatternConversionType.MToM, (int)angleZero, collarN, collarE, collarRL, toeN, toeE, toeRL, angle, bearing, -1, length, id, 0, 0, 0 };
            return "6\n,\n1\n" + lines[0] + "\n" + string.Join("\n", lines.Skip(1)) + "\n" + System.Drawing.Color.White.ToArgb() + "\n0\n";
        }

        List<bpHole> ImportWithTemplate(string csv, string template)
        {
            App.NewDrawing(true);
            formDrillPatternImport form = Open("survey.csv", csv);
            string file = App.File("survey.dpn");
            File.WriteAllText(file, template);
            App.Click(form, "buttonTemplate");
            App.FileDialog(file);
            App.Click(form, "buttonImport");
            Assert.False(App.Showing<formDrillPatternImport>());
            return App.Holes().OrderBy(h => App.Do(() => h.HoleId)).ToList();
        }

        [Fact]
        public void ImportWizard_MakesHolesFromTheMappedColumns_NamesTheDrawing_AndSavesATemplate()
        {
            App.NewDrawing(true);
            formDrillPatternImport form = Open("bench12.csv", Survey);
            App.Click(form, "buttonWizardNext");                 // holes
            Map(form, 0, "holeIDToolStripMenuItem");
            Map(form, 1, "eastingToolStripMenuItem");
            Map(form, 2, "northingToolStripMenuItem");
            Map(form, 3, "zOffsetToolStripMenuItem");
            Map(form, 4, "depthToolStripMenuItem");
            App.Click(form, "buttonWizardNext");                 // comma, columns
            App.Click(form, "buttonWizardNext");                 // metres
            App.Click(form, "buttonWizardNext");                 // default icons
            string template = App.File("bench.dpn");
            App.Click(form, "buttonTemplate");
            App.FileDialog(template);
            App.Click(form, "buttonImport");

            List<bpHole> holes = App.Holes().OrderBy(h => App.Do(() => h.HoleId)).ToList();
            Assert.Equal(new[] { "P1", "P2", "P3" }, holes.Select(h => App.Do(() => h.HoleId)));
            Assert.Equal(new[] { 100.0, 105.0, 110.0 }, holes.Select(h => App.Do(() => h.Origin.x)));
            Assert.All(holes, h => Assert.Equal(50.0, App.Do(() => h.Origin.z), 6));
            Assert.Equal(new[] { 12.0, 12.5, 13.0 }, holes.Select(h => App.Do(() => h.HoleLength)));
            Assert.Equal("bench12.alledex", App.Do(() => App.Doc.FileName));
            Assert.Equal("6", File.ReadAllLines(template)[0]);
        }

        [Theory]
        [InlineData(GlobalDefines.eImportHoleAngleZero.HorizontalPositiveDown, 30.0)]
        [InlineData(GlobalDefines.eImportHoleAngleZero.Down, 60.0)]
        [InlineData(GlobalDefines.eImportHoleAngleZero.Up, -60.0)]
        [InlineData(GlobalDefines.eImportHoleAngleZero.HorizontalPositiveUp, -30.0)]
        public void Template_ConvertsFeetAndTheAngleConventionIntoTheDrawingsDip(GlobalDefines.eImportHoleAngleZero zero, double dip)
        {
            string feet = "ID,E,N,RL,Len,Ang,Brg\nF1,10,20,5,40,30,45\nF2,20,20,5,40,30,45\nF3,20.1,20,5,40,30,45\n";
            List<bpHole> holes = ImportWithTemplate(feet, Template(GlobalDefines.eDrillPatternConversionType.FEETToM, zero, 2, 1, 3, -1, -1, -1, 5, 6, 4, 0));
            // F3 lies within a hole's diameter of F2: a duplicate, left out
            Assert.Equal(new[] { "F1", "F2" }, holes.Select(h => App.Do(() => h.HoleId)));
            bpHole f1 = holes[0];
            Assert.Equal(Math.Round(10 * GlobalDefines.CONVERT_FT_TO_METRE, 3), App.Do(() => f1.Origin.x), 6);
            Assert.Equal(Math.Round(20 * GlobalDefines.CONVERT_FT_TO_METRE, 3), App.Do(() => f1.Origin.y), 6);
            Assert.Equal(Math.Round(40 * GlobalDefines.CONVERT_FT_TO_METRE, 2), App.Do(() => f1.HoleLength), 6);
            Assert.Equal(eHoleDropType.Dip, App.Do(() => f1.HoleDropType));
            Assert.Equal(dip, App.Do(() => f1.HoleDrop), 6);
            Assert.Equal(45.0, App.Do(() => f1.HoleBearing), 6);
        }

        [Fact]
        public void Template_TakesBearingAndDipFromCollarAndToe_AndTheCollarFromAToeAlone()
        {
            string both = "ID,CE,CN,CRL,TE,TN,TRL,Len\nC1,0,0,100,0,10,90,14.142\n";
            bpHole c1 = ImportWithTemplate(both, Template(GlobalDefines.eDrillPatternConversionType.MToM, GlobalDefines.eImportHoleAngleZero.HorizontalPositiveDown, 2, 1, 3, 5, 4, 6, -1, -1, 7, 0)).Single();
            Assert.Equal(0.0, App.Do(() => c1.HoleBearing), 6);
            Assert.Equal(45.0, App.Do(() => c1.HoleDrop), 6);

            string toe = "ID,TE,TN,TRL,Len,Ang,Brg\nT1,50,50,80,20,90,0\n";
            bpHole t1 = ImportWithTemplate(toe, Template(GlobalDefines.eDrillPatternConversionType.MToM, GlobalDefines.eImportHoleAngleZero.HorizontalPositiveDown, -1, -1, -1, 2, 1, 3, 5, 6, 4, 0)).Single();
            // a vertical hole 20 long: its collar 20 above the toe
            Assert.Equal(50.0, App.Do(() => t1.Origin.x), 6);
            Assert.Equal(50.0, App.Do(() => t1.Origin.y), 6);
            Assert.Equal(100.0, App.Do(() => t1.Origin.z), 6);
        }

        [Fact]
        public void ImportCommand_NeedsADefaultProductInANonElectricDrawing()
        {
            App.NewDrawing(false);
            App.Do(() =>
            {
                App.Settings.DefaultHoleDefaultProductRangeId = "";
                App.Settings.DefaultHoleDefaultProductTypeId = "";
                App.Settings.DefaultHoleDefaultProductId = "";
            });
            App.Type(eCommand.CommandDrillPatternImport);
            Assert.Equal(App.Text("DrillPatternImportSetDefaultFirstMsg"), App.Message());
        }
    }
}
