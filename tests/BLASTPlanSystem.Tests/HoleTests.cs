// Holes, dummy holes and hole patterns, and the editing commands acting on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Infragistics.Win.UltraWinEditors;
using VectorDraw.Geometry;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class HoleTests : AppTest
    {
        public HoleTests(App app) : base(app) { }

        [Fact]
        public void HoleCommand_PlacesNumberedHolesWithTheDialogValues()
        {
            App.NewDrawing(true);
            App.Type(eCommand.CommandDrawHole);
            formAddHole form = App.Dialog<formAddHole>();
            App.Do(() =>
            {
                App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorHoleLength").Value = 12.0;
                App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorBearing").Value = 90.0;
                App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorHoleDrop").Value = 80.0;
                App.Ctl<CheckBox>(form, "checkBoxAutoNumber").Checked = true;
            });
            App.Ok(form);
            App.Answer("10,20", "15,20", "");

            List<bpHole> holes = App.Holes();
            Assert.Equal(new[] { "A01", "A02" }, holes.Select(h => h.HoleId));
            Assert.Equal(new[] { 10.0, 15.0 }, holes.Select(h => h.Origin.x));
            Assert.All(holes, h =>
            {
                Assert.Equal(20.0, h.Origin.y, 6);
                Assert.Equal(12.0, h.HoleLength, 6);
                Assert.Equal(90.0, h.HoleBearing, 6);
                Assert.Equal(80.0, h.HoleDrop, 6);
                Assert.Equal(classLayers.eDefaultLayer.Holes.ToString(), h.Layer.Name);
            });
            Assert.Equal(0, App.Do(() => App.Doc.CommandAction.OpenLoops));
        }

        [Fact]
        public void HoleCommand_ClickedInTheDrawing_EscThereEndsIt_AndDeleteErasesAClickedHole()
        {
            App.NewDrawing(true);
            App.Type(eCommand.CommandDrawHole);
            App.Ok(App.Dialog<formAddHole>());                              // the drawing takes the keys only once clicked
            VectorDraw.Professional.Control.VectorDrawBaseControl control = App.Drawing.vdScrollableControlBase.BaseControl;
            System.Drawing.Point middle = App.ScreenMiddle(control);
            for (int i = 1; i <= 2; i++)
            {
                App.XClick(new System.Drawing.Point(middle.X - 150 + 100 * i, middle.Y));
                App.WaitUntil(() => App.Holes().Count == i, "hole " + i);
            }
            App.X("key Escape");
            App.WaitUntil(() => App.Doc.CommandAction.OpenLoops == 0, "Esc to end the hole request");
            App.XClick(new System.Drawing.Point(middle.X + 150, middle.Y));   // no request waits: no hole
            bpHole first = App.Holes()[0];
            App.XClick(App.ScreenPoint(control, App.Do(() => first.Origin.x), App.Do(() => first.Origin.y)));
            App.WaitUntil(() => App.Drawing.GetGripSelection(false).Cast<object>().Contains(first), "the clicked hole to be selected");
            Assert.Equal(2, App.Holes().Count);
            App.X("key Delete");
            App.WaitUntil(() => App.Holes().Count == 1 && !App.Holes().Contains(first), "Delete to erase the hole");
        }

        [Fact]
        public void HoleCommand_NonElectricHoleTakesTheDefaultDetonator()
        {
            App.NewDrawing(false);
            bpHole hole = Build.Holes(App, "0,0").Single();
            Assert.Equal(Startup.Range + "/DT/500", App.Do(() => hole.ProductData.ProductRangeId + "/" + hole.ProductData.ProductTypeId + "/" + hole.ProductData.ProductId));
        }

        [Fact]
        public void DummyHoleCommand_PlacesDummyHoles()
        {
            App.NewDrawing(true);
            App.Type(eCommand.CommandDrawDummyHole);
            App.Answer("3,4", "6,4", "");
            List<bpHole> dummies = App.All<bpHole>().Where(h => h.IsDummyHole).ToList();
            Assert.Equal(2, dummies.Count);
            Assert.All(dummies, d => Assert.IsType<bpDummyHole>(d));
            Assert.Equal(new[] { 3.0, 6.0 }, dummies.Select(d => d.Origin.x));
            Assert.Empty(App.Holes());
        }

        [Theory]
        [InlineData("radioButtonPatternSquare", 0.0, 0.0)]
        [InlineData("radioButtonPatternStaggerLeft", -2.5, 0.0)]
        [InlineData("radioButtonPatternStaggerRight", 2.5, 0.0)]
        public void HolePatternCommand_LaysOutRowsAndStaggers(string pattern, double firstRowShift, double secondRowShift)
        {
            App.NewDrawing(true);
            List<bpHole> holes = Build.Pattern(App, 2, 3, 5, 4, "100,200", "0", pattern);

            Assert.Equal(6, holes.Count);
            Dictionary<string, gPoint> at = App.Do(() => holes.ToDictionary(h => h.HoleId, h => new gPoint(h.Origin)));
            Assert.Equal(new[] { "A01", "A02", "A03", "B01", "B02", "B03" }, at.Keys.OrderBy(k => k));
            Assert.Equal(100 + firstRowShift, at["A01"].x, 6);
            Assert.Equal(200, at["A01"].y, 6);
            Assert.Equal(110 + firstRowShift, at["A03"].x, 6);
            Assert.Equal(100 + secondRowShift, at["B01"].x, 6);
            Assert.Equal(204, at["B01"].y, 6);
        }

        [Fact]
        public void HolePatternCommand_TurnsThePatternAboutTheInsertionPoint_AndCancellingTheTurnRemovesIt()
        {
            App.NewDrawing(true);
            List<bpHole> holes = Build.Pattern(App, 1, 2, 5, 4, "10,10", "90");
            bpHole second = holes.Single(h => App.Do(() => h.HoleId) == "A02");
            Assert.Equal(10, App.Do(() => second.Origin.x), 6);
            Assert.Equal(15, App.Do(() => second.Origin.y), 6);

            App.Type(eCommand.CommandDrawHolePattern);
            App.Ok(App.Dialog<formAddHolePattern>());
            App.Answer("50,50");
            App.Escape();
            Assert.Equal(2, App.Holes().Count);
        }

        [Theory]
        [InlineData(eHoleDropType.Angle, 0.0, 30.0, 0.0, 5.0, -8.660254)]
        [InlineData(eHoleDropType.Angle, 90.0, 30.0, 5.0, 0.0, -8.660254)]
        [InlineData(eHoleDropType.Dip, 180.0, 60.0, 0.0, -5.0, -8.660254)]
        [InlineData(eHoleDropType.Dip, 270.0, 90.0, 0.0, 0.0, -10.0)]
        [InlineData(eHoleDropType.Angle, 315.0, 90.0, -7.071068, 7.071068, 0.0)]
        public void HoleToe_FollowsBearingDropAndLength(eHoleDropType dropType, double bearing, double drop, double east, double north, double down)
        {
            // the toe lies 10 along the hole: bearing clockwise from north, drop from the vertical (angle) or from the
            // horizontal (dip)
            App.NewDrawing(true);
            bpHole hole = Build.Holes(App, "100,200,50").Single();
            gPoint toe = App.Do(() =>
            {
                hole.HoleDropType = dropType;
                hole.HoleBearing = bearing;
                hole.HoleDrop = drop;
                hole.HoleLength = 10.0;
                return new gPoint(hole.HoleToePoint);
            });
            Assert.Equal(100 + east, toe.x, 4);
            Assert.Equal(200 + north, toe.y, 4);
            Assert.Equal(50 + down, toe.z, 4);
        }

        [Fact]
        public void EraseCommand_RemovesTheHoleWithItsTiesAndInitiationPoint()
        {
            List<bpHole> holes = Build.TiedRow(App);
            Assert.Equal(2, App.All<bpHoleTie>().Count);
            App.Select(holes[0]);
            App.Type(eCommand.CommandEditErase);

            Assert.Equal(new[] { "A02", "A03" }, App.Holes().Select(h => App.Do(() => h.HoleId)));
            Assert.Single(App.All<bpHoleTie>());
            Assert.Empty(App.All<bpInitiationPoint>());
        }

        [Fact]
        public void CopyCommand_PastesCopiesWithTheirTiesAtTheNewPlace()
        {
            List<bpHole> holes = Build.TiedRow(App);
            App.Select(holes[0], holes[1], App.All<bpHoleTie>().First(t => App.Do(() => t.HoleStart == holes[0])));
            App.Type(eCommand.CommandEditCopy);
            App.Answer("0,0", "0,20");

            List<bpHole> now = App.Holes();
            Assert.Equal(5, now.Count);
            List<bpHole> copies = now.Where(h => App.Do(() => h.Origin.y) == 20.0).ToList();
            Assert.Equal(new[] { 0.0, 5.0 }, copies.Select(h => App.Do(() => h.Origin.x)).OrderBy(x => x));
            List<bpHoleTie> ties = App.All<bpHoleTie>();
            Assert.Equal(3, ties.Count);
            Assert.Contains(ties, t => App.Do(() => copies.Contains(t.HoleStart) && copies.Contains(t.HoleEnd)));

            App.Select(holes[1], App.All<bpInitiationPoint>().Single());
            App.Type(eCommand.CommandEditCopy);
            App.Answer("0,0", "0,40");
            Assert.Equal(6, App.Holes().Count);
            Assert.Single(App.All<bpInitiationPoint>());
        }

        [Fact]
        public void RotateCommand_TurnsTheSelectedHolesAndKeepsTheInitiationPointOnItsHole()
        {
            List<bpHole> holes = Build.TiedRow(App);
            App.Select(holes.ToArray());
            App.Type(eCommand.CommandEditRotate);
            App.Answer("0,0", "90");

            Assert.Equal(10, App.Do(() => holes[2].Origin.y), 6);
            Assert.Equal(0, App.Do(() => holes[2].Origin.x), 6);
            bpInitiationPoint ip = App.All<bpInitiationPoint>().Single();
            Assert.Same(holes[0], App.Do(() => ip.Hole));
            Assert.Equal(App.Do(() => holes[0].Origin.x), App.Do(() => ip.Origin.x), 6);
        }

        [Fact]
        public void MoveCommand_MovesTheHolesAndTheTiesFollow()
        {
            List<bpHole> holes = Build.TiedRow(App);
            App.Select(holes[2]);
            App.Type(eCommand.CommandEditMove);
            App.Answer("10,0", "10,7");

            Assert.Equal(7, App.Do(() => holes[2].Origin.y), 6);
            Assert.Equal(10, App.Do(() => holes[2].Origin.x), 6);
            Assert.Equal(0, App.Do(() => holes[1].Origin.y), 6);
            // the tie still joins the moved hole: redrawn, it reaches up to it
            bpHoleTie tie = App.All<bpHoleTie>().Single(t => App.Do(() => t.HoleEnd == holes[2]));
            Assert.True(App.Do(() => { App.Doc.Update(); return tie.BoundingBox.Max.y; }) > 5);
        }

        [Fact]
        public void UndoAndRedo_TakeBackAndRedoEachHole()
        {
            App.NewDrawing(true);
            List<bpHole> holes = Build.Holes(App, "0,0", "5,0");
            App.Type(eCommand.CommandEditUndo);
            Assert.Equal(new[] { holes[0] }, App.Holes());
            App.Type(eCommand.CommandEditUndo);
            Assert.Empty(App.Holes());
            App.Type(eCommand.CommandEditRedo);
            Assert.Equal(new[] { holes[0] }, App.Holes());
        }

        [Fact]
        public void PolygonSelectCommand_SelectsTheHolesInsideThePolygon()
        {
            App.NewDrawing(true);
            List<bpHole> holes = Build.Holes(App, "0,0", "5,0", "20,0");
            App.Type(eCommand.CommandEditPolygonSelect);
            App.Answer("-1,-1", "7,-1", "7,1", "-1,1", "");

            List<bpHole> selected = App.Do(() => App.Drawing.GetGripSelection(false).Cast<object>().OfType<bpHole>().ToList());
            Assert.Equal(new[] { holes[0], holes[1] }, selected);
        }

        [Fact]
        public void DistanceCommand_WritesTheMeasuredLengthToTheCommandLine()
        {
            App.NewDrawing(true);
            App.Type(eCommand.CommandEditDistance);
            App.Answer("0,0", "3,4");
            string history = App.Do(() => App.Main.commandLine.History.Text);
            Assert.Contains(App.Do(() => App.Doc.lunits.FormatLength(5.0)), history);
        }
    }
}
