// Hole ties, initiation points and the non-electric blast-set timing they give; the tie and hole product commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class TieTests : AppTest
    {
        public TieTests(App app) : base(app) { }

        string Product(bpHoleTie t) { return App.Do(() => t.ProductData.ProductTypeId + "/" + t.ProductData.ProductId); }
        bpHoleTie Tie(bpHole from, bpHole to) { return App.All<bpHoleTie>().SingleOrDefault(t => App.Do(() => t.HoleStart == from && t.HoleEnd == to)); }

        [Fact]
        public void HoleTieCommand_ChainsTiesWithTheChosenProduct_AndReplacesATieBetweenTheSameHoles()
        {
            App.NewDrawing(false);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0");
            Build.Ties(App, 0, "0,0", "5,0", "10,0");
            Assert.Equal(2, App.All<bpHoleTie>().Count);
            Assert.Equal("SC/17", Product(Tie(h[0], h[1])));
            Assert.Equal("SC/17", Product(Tie(h[1], h[2])));
            Assert.Equal(classLayers.eDefaultLayer.HoleTies.ToString(), App.Do(() => Tie(h[0], h[1]).Layer.Name));

            Build.Ties(App, 2, "0,0", "5,0");
            Assert.Equal(2, App.All<bpHoleTie>().Count);
            Assert.Equal("SC/100", Product(Tie(h[0], h[1])));
        }

        [Fact]
        public void HoleTieCommand_NeedsTwoHoles()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0");
            Build.TieProduct(App, 0);
            App.Type(eCommand.CommandDrawHoleTie);
            Assert.Equal(App.Text("MessageNotEnoughHolesOnDocument"), App.Message());
            Assert.Empty(App.All<bpHoleTie>());
        }

        [Fact]
        public void AutoHoleTieCommand_TiesTheHolesInTheBandInOrder()
        {
            App.NewDrawing(false);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0", "15,0", "5,30");
            Build.TieProduct(App, 1);
            App.Type(eCommand.CommandDrawAutoHoleTie);
            App.Answer("0,0", "15,0");
            App.Escape();

            Assert.Equal(3, App.All<bpHoleTie>().Count);
            Assert.NotNull(Tie(h[0], h[1]));
            Assert.NotNull(Tie(h[1], h[2]));
            Assert.NotNull(Tie(h[2], h[3]));
            Assert.All(App.All<bpHoleTie>(), t => Assert.Equal("SC/42", Product(t)));
        }

        [Fact]
        public void InitiationPointCommand_KeepsOnePointPerBlastSet()
        {
            List<bpHole> h = Build.TiedRow(App);
            bpInitiationPoint first = App.All<bpInitiationPoint>().Single();
            Assert.Same(h[0], App.Do(() => first.Hole));

            Build.InitiationPoint(App, "10,0");
            bpInitiationPoint ip = App.All<bpInitiationPoint>().Single();
            Assert.Same(h[2], App.Do(() => ip.Hole));
        }

        [Fact]
        public void BlastSetTiming_AddsTieDelaysFromTheInitiationPoint_AndTheInHoleDelay()
        {
            List<bpHole> h = Build.TiedRow(App);
            BlastSets sets = App.Do(() => App.Settings.BlastSets);
            Assert.True(App.Do(() => sets.GetOkToCalc(App.Doc, true)));
            Assert.Single(App.Do(() => sets.BlastSetsList));
            Assert.Equal(new[] { 0, 17, 59 }, h.Select(x => App.Do(() => x.SurfaceFiringTime)));
            Assert.Equal(new[] { 500, 517, 559 }, h.Select(x => App.Do(() => x.HoleFiringTime)));
            Assert.Equal(559, App.Do(() => sets.TotalFiringTimeHole));

            // the initiation point's delay offset shifts the whole set
            App.Do(() => App.All<bpInitiationPoint>().Single().DelayOffset = 25);
            App.Do(() => sets.GetOkToCalc(App.Doc, true));
            Assert.Equal(new[] { 25, 42, 84 }, h.Select(x => App.Do(() => x.SurfaceFiringTime)));
        }

        [Fact]
        public void BlastSetTiming_TakesTheShortestPathAndTwoWayCords()
        {
            List<bpHole> h = Build.TiedRow(App);
            List<bpHole> more = Build.Holes(App, false, "15,0");
            Build.Ties(App, 2, "0,0", "10,0");        // 100 ms: longer than 17 + 42
            // a two-way cord drawn from the new hole back to A03 fires it from A03
            Build.TieProduct(App, 3);
            App.Type(eCommand.CommandDrawHoleTie);
            App.Answer("15,0", "10,0");
            App.Escape();

            App.Do(() => App.Settings.BlastSets.GetOkToCalc(App.Doc, true));
            Assert.Equal(59, App.Do(() => h[2].SurfaceFiringTime));
            Assert.Equal(59, App.Do(() => more[0].SurfaceFiringTime));
        }

        [Fact]
        public void BlastSetTiming_TurnsAOneWayTieThatWouldLeaveAHoleUnfired_OnlyWhenAllowed()
        {
            GlobalSettings gs = GlobalSettingsManager.GlobalSettings;
            List<bpHole> h = Build.TiedRow(App);
            bpHole d = Build.Holes(App, false, "15,0").Single();
            try
            {
                App.Do(() => gs.AllowAutoTieDirectionChange = false);
                Build.Ties(App, 0, "15,0", "10,0");        // drawn the wrong way: nothing fires D
                bpHoleTie back = Tie(d, h[2]);
                App.Do(() => App.Settings.BlastSets.GetOkToCalc(App.Doc, true));
                Assert.True(App.Do(() => d.SurfaceFiringTime) < 0);
                Assert.Same(d, App.Do(() => back.HoleStart));

                // a tie whose product is gone from the list carries no timing: it is not turned, and the calculation ends
                App.Do(() => gs.AllowAutoTieDirectionChange = true);
                string product = App.Do(() => back.ProductData.ProductId);
                App.Do(() => back.ProductData.ProductId = "gone");
                App.Do(() => App.Settings.BlastSets.GetOkToCalc(App.Doc, true));
                Assert.True(App.Do(() => d.SurfaceFiringTime) < 0);
                Assert.Same(d, App.Do(() => back.HoleStart));
                App.Do(() => back.ProductData.ProductId = product);

                App.Do(() => App.Settings.BlastSets.GetOkToCalc(App.Doc, true));
                Assert.Equal(76, App.Do(() => d.SurfaceFiringTime));
                Assert.Same(h[2], App.Do(() => back.HoleStart));
            }
            finally
            {
                gs.AllowAutoTieDirectionChange = true;
            }
        }

        [Fact]
        public void BlastSets_SplitByTies_AndCalculateOnlyWithAnInitiationPoint()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0", "5,0", "50,0", "55,0");
            Build.Ties(App, 0, "0,0", "5,0");
            Build.Ties(App, 0, "50,0", "55,0");
            BlastSets sets = App.Do(() => App.Settings.BlastSets);
            App.Do(() => sets.RefreshBlastSetsList(App.Doc));
            Assert.Equal(2, App.Do(() => sets.BlastSetsList.Count));
            Assert.False(App.Do(() => sets.GetOkToCalc(App.Doc, true)));

            Build.InitiationPoint(App, "50,0");
            Assert.True(App.Do(() => sets.GetOkToCalc(App.Doc, true)));
            // partial blast sets are allowed: the set without a point does not fire
            Assert.True(App.Do(() => App.Hole("A01").SurfaceFiringTime) < 0);
            Assert.Equal(17, App.Do(() => App.Hole("A04").SurfaceFiringTime));
        }

        [Fact]
        public void SelectLikeTiesCommand_SelectsEveryTieWithTheSameProduct()
        {
            List<bpHole> h = Build.TiedRow(App);
            Build.Holes(App, false, "0,10", "5,10");
            Build.Ties(App, 0, "0,10", "5,10");
            bpHoleTie first = Tie(h[0], h[1]);
            App.Select(first);
            App.Type(eCommand.CommandEditSelectLikeTies);

            List<bpHoleTie> selected = App.Do(() => App.Drawing.GetGripSelection(false).Cast<object>().OfType<bpHoleTie>().ToList());
            Assert.Equal(2, selected.Count);
            Assert.All(selected, t => Assert.Equal("SC/17", Product(t)));
        }

        [Fact]
        public void SelectLikeTiesCommand_LeavesErasedTiesOut()
        {
            List<bpHole> h = Build.TiedRow(App);
            Build.Holes(App, false, "0,10", "5,10", "10,10");
            Build.Ties(App, 0, "0,10", "5,10", "10,10");
            App.Select(App.All<bpHoleTie>().Last());
            App.Type(eCommand.CommandEditErase);
            App.Select(Tie(h[0], h[1]));
            App.Type(eCommand.CommandEditSelectLikeTies);

            List<bpHoleTie> selected = App.Do(() => App.Drawing.GetGripSelection(false).Cast<object>().OfType<bpHoleTie>().ToList());
            Assert.Equal(2, selected.Count);
            Assert.DoesNotContain(selected, t => App.Do(() => t.Deleted));
        }

        [Fact]
        public void ChangeTieProductCommand_GivesTheSelectedTiesTheChosenProduct_AndTheTimingFollows()
        {
            List<bpHole> h = Build.TiedRow(App);
            App.Select(Tie(h[0], h[1]));
            App.Type(eCommand.CommandEditChangeTieProduct);
            formProductSelect form = App.Dialog<formProductSelect>();
            App.Do(() => App.Ctl<UserControlSelectProduct>(form, "userControlSelectProduct1").FindAndSelectProductRow(Startup.Range, "SC", "100"));
            App.Click(form, "buttonSelect");

            Assert.Equal("SC/100", Product(Tie(h[0], h[1])));
            App.Do(() => App.Settings.BlastSets.GetOkToCalc(App.Doc, true));
            Assert.Equal(142, App.Do(() => h[2].SurfaceFiringTime));
        }

        [Fact]
        public void ChangeHoleProductCommand_GivesTheSelectedHolesTheChosenDetonator()
        {
            App.NewDrawing(false);
            bpHole hole = Build.Holes(App, "0,0").Single();
            App.Select(hole);
            App.Type(eCommand.CommandEditChangeHoleProduct);
            formProductSelect form = App.Dialog<formProductSelect>();
            App.Do(() => App.Ctl<UserControlSelectProduct>(form, "userControlSelectProduct1").FindAndSelectProductRow(Startup.Range, "ED", "E"));
            App.Click(form, "buttonSelect");
            Assert.Equal("ED/E", App.Do(() => hole.ProductData.ProductTypeId + "/" + hole.ProductData.ProductId));
        }

        /// <summary>
        /// With nothing selected the command asks for a product, then for the holes to give it (the cursor shows its id);
        /// Esc ends the picking and the product dialog asks again. (The menu offers the command in non-electric drawings.)
        /// The cursor with the text must be one the platform takes: Mono's X11 driver writes the errors it meets out.
        /// </summary>
        [Fact]
        public void ChangeHoleProductCommand_WithNothingSelected_GivesThePickedHolesTheProduct_AndTheProgramGoesOn()
        {
            App.NewDrawing(false);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0");
            string own = App.Do(() => h[2].ProductData.ProductTypeId + "/" + h[2].ProductData.ProductId);
            TextWriter console = Console.Out;
            StringWriter platform = new StringWriter();
            Console.SetOut(platform);
            try
            {
                App.Menu(eCommand.CommandEditChangeHoleProduct);
                formProductSelect form = App.Dialog<formProductSelect>();
                App.Do(() => App.Ctl<UserControlSelectProduct>(form, "userControlSelectProduct1").FindAndSelectProductRow(Startup.Range, "SC", "100"));
                App.Click(form, "buttonSelect");
                App.Answer("0,0", "5,0");
                App.Escape();
                App.Click(App.Dialog<formProductSelect>(), "buttonCancel");
            }
            finally { Console.SetOut(console); }
            Assert.DoesNotContain("BadCursor", platform.ToString());

            Assert.Equal(new[] { "SC/100", "SC/100", own }, h.Select(x => App.Do(() => x.ProductData.ProductTypeId + "/" + x.ProductData.ProductId)));
            // the next command, picking holes for ties of a new tie product
            Build.Ties(App, 1, "0,0", "5,0", "10,0");
            Assert.Equal("SC/42", Product(Tie(h[1], h[2])));
        }
    }
}
