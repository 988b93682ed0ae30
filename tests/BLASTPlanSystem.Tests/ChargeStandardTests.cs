// Charge standards: how a hole's decks and primers follow from its standard's length rules, the document's charge
// standard editor, assigning standards to holes, and charge standard files.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Xunit;
using Deck = BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType;

namespace BLASTPlanSystem.Tests
{
    public class ChargeStandardTests : AppTest
    {
        public ChargeStandardTests(App app) : base(app) { }

        /// <summary>
        /// Standard 7 with one length rule [5, 15): from the toe a bulk deck filling what is left (density 1.0,
        /// a primer 1 m above its bottom with a 25 ms offset, or the 42 ms product for non-electric primers), then
        /// 3 m of stemming. Standard 8 with one rule [5, 20): bulk 60 %, 1 m air, bulk 40 %, 2 m stemming.
        /// </summary>
        static DSChargeStandard Standards()
        {
            DSChargeStandard ds = new DSChargeStandard();
            ChargeStandardGlobals.InitialiseChargeStandardDataset(ds);
            AddStandard(ds, 7, "Bottom", 5, 15, new[] { Tuple.Create(Deck.ExplosiveBulk, 0.0, 100, true), Tuple.Create(Deck.InertCutting, 3.0, 0, false) });
            AddStandard(ds, 8, "Split", 5, 20, new[] { Tuple.Create(Deck.ExplosiveBulk, 0.0, 60, false), Tuple.Create(Deck.InertAir, 1.0, 0, false), Tuple.Create(Deck.ExplosiveBulk, 0.0, 40, false), Tuple.Create(Deck.InertCutting, 2.0, 0, false) });
            return ds;
        }

        /// <summary>Decks (type, fixed length or 0 for fill, fill %, whether it has the primer) from the toe up.</summary>
        static void AddStandard(DSChargeStandard ds, long id, string name, double from, double to, Tuple<Deck, double, int, bool>[] decks)
        {
            DSChargeStandard.ChargeStandardRow cs = ds.ChargeStandard.NewChargeStandardRow();
            cs.CSID = id;
            cs.CSName = name;
            ds.ChargeStandard.Rows.Add(cs);
            DSChargeStandard.ChargeStandardLengthRuleRow rule = ds.ChargeStandardLengthRule.NewChargeStandardLengthRuleRow();
            rule.CSID = id;
            rule.CSLRID = 1;
            rule.LengthStart = from;
            rule.LengthEnd = to;
            ds.ChargeStandardLengthRule.Rows.Add(rule);
            for (int i = 0; i < decks.Length; i++)
            {
                DSChargeStandard.ChargeStandardLengthRuleDeckRow d = ds.ChargeStandardLengthRuleDeck.NewChargeStandardLengthRuleDeckRow();
                d.CSID = id;
                d.CSLRID = 1;
                d.CSLRDID = i + 1;
                d.DeckOrder = i;
                d.DeckPositionReferenceType = 0;
                d.DeckType = (int)decks[i].Item1;
                d.Length = decks[i].Item2;
                d.IsFillLength = decks[i].Item2 == 0.0;
                d.FillLengthPercentage = decks[i].Item3;
                d.ExplosiveDensity = 1.0;
                d.ZTimingZoneID = 0;
                d.PackagedExplosiveDiameter = 0;
                ds.ChargeStandardLengthRuleDeck.Rows.Add(d);
                if (decks[i].Item1 == Deck.ExplosiveBulk)
                {
                    DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow p = ds.ChargeStandardLengthRuleDeckPrimer.NewChargeStandardLengthRuleDeckPrimerRow();
                    p.CSID = id;
                    p.CSLRID = 1;
                    p.CSLRDID = i + 1;
                    p.CSLRDPID = 1;
                    p.PrimerPositionReferenceType = (int)ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower;
                    p.PrimerPosition = 1.0;
                    p.ElectronicDelayOffsetFromDeck = 25;
                    p.ProductRangeId = Startup.Range;
                    p.ProductTypeId = "SC";
                    p.ProductId = "42";
                    ds.ChargeStandardLengthRuleDeckPrimer.Rows.Add(p);
                }
            }
        }

        /// <summary>A hole of the length with the document's charge standard dataset and the standard id.</summary>
        bpHole Charged(bool electronic, double length, long standard)
        {
            App.NewDrawing(electronic);
            bpHole hole = Build.Holes(App, "0,0").Single();
            App.Do(() =>
            {
                bpDocumentSettings s = App.Settings;
                s.ChargeStandardDataset = Standards();
                s.ChargeStandardLookup = new ChargeStandardLookup(s.ChargeStandardDataset, electronic ? ChargeStandardGlobals.eChargeStandardPrimerType.Electronic : ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric);
                hole.Diameter = 0.1;
                hole.HoleLength = length;
                hole.ChargeStandardId = standard;
            });
            return hole;
        }

        double[] DeckLengths(bpHole h) { return App.Do(() => h.DeckArrayLengths.Cast<double>().Select(x => Math.Round(x, 6)).ToArray()); }
        int[] DeckTypes(bpHole h) { return App.Do(() => h.DeckArrayTypes.Cast<int>().ToArray()); }

        [Fact]
        public void Lookup_FillsTheDeckLeftByTheFixedDecks_AndPutsThePrimerOnIt()
        {
            // 10 m hole: 3 m stemming fixed; the rest less 0.1 m per deck gap is filled: 0.1 + 6.9 = 7 m
            bpHole hole = Charged(true, 10.0, 7);
            Assert.True(App.Do(() => hole.ChargeStandardInUse && !hole.ChargeStandardLengthOutOfRange));
            Assert.Equal(new[] { 7.0, 3.0 }, DeckLengths(hole));
            Assert.Equal(new[] { (int)Deck.ExplosiveBulk, (int)Deck.InertCutting }, DeckTypes(hole));
            // mass = pi d^2 / 4 x length x density (g/cc) x 1000
            Assert.Equal(Math.PI * 0.1 * 0.1 / 4 * 7.0 * 1000.0, App.Do(() => hole.DeckArrayExplosiveMassQ[0]), 6);
            Assert.Equal(new[] { 1.0 }, App.Do(() => hole.DetonatorArrayPositions.Cast<double>().ToArray()));
            Assert.Equal(new[] { 25 }, App.Do(() => hole.DetonatorArrayDeckOffsetFiringTimes.Cast<int>().ToArray()));
        }

        [Fact]
        public void Lookup_SharesWhatIsLeftBetweenFillDecksByTheirPercentages()
        {
            // 13 m hole: fixed 1 + 2, gaps 2 x 0.1: left 9.8, shared 60/40: 0.1 + 5.88 and 0.1 + 3.92
            bpHole hole = Charged(true, 13.0, 8);
            Assert.Equal(new[] { 5.98, 1.0, 4.02, 2.0 }, DeckLengths(hole));
            Assert.Equal(2, App.Do(() => hole.DetonatorArrayDecks.Count));
        }

        [Theory]
        [InlineData(15.0, 7L)]    // the rule ends before 15
        [InlineData(4.0, 7L)]     // and starts at 5
        [InlineData(12.0, 99L)]   // no such standard
        [InlineData(12.0, -1L)]   // no standard
        public void Lookup_OutsideItsRules_GivesOneBulkDeckPrimedAtAThird(double length, long standard)
        {
            bpHole hole = Charged(true, length, standard);
            Assert.False(App.Do(() => hole.ChargeStandardInUse));
            Assert.Equal(standard == 7L, App.Do(() => hole.ChargeStandardLengthOutOfRange));
            Assert.Equal(new[] { length }, DeckLengths(hole));
            Assert.Equal(new[] { (int)Deck.ExplosiveBulk }, DeckTypes(hole));
            Assert.Equal(length / 3, App.Do(() => hole.DetonatorArrayPositions[0]), 6);
        }

        [Fact]
        public void Lookup_KeepsAnUnchargedLengthAsACuttingDeck_AndNonElectricPrimersTakeTheirProduct()
        {
            bpHole plain = Charged(false, 12.0, -1);
            App.Do(() => { plain.UnchargedLength = 2.0; plain.ChargeStandardId = -1; });
            Assert.Equal(new[] { 10.0, 2.0 }, DeckLengths(plain));
            Assert.Equal(new[] { (int)Deck.ExplosiveBulk, (int)Deck.InertCutting }, DeckTypes(plain));

            bpHole primed = Charged(false, 10.0, 7);
            Assert.Equal("SC/42", App.Do(() => primed.DetonatorArrayProductTypeId[0] + "/" + primed.DetonatorArrayProductId[0]));
            Assert.Equal("42", App.Do(() => primed.ProductData.ProductId));
        }

        [Fact]
        public void SetHoleChargeStandardCommand_AsksForHolesFirst_ThenGivesThemTheChosenStandard()
        {
            App.NewDrawing(true);
            List<bpHole> holes = Build.Holes(App, "0,0", "5,0");
            App.Type(eCommand.CommandSetHoleChargeStandard);
            Assert.Equal(App.Text("SelectHolesToChangeFirstMsg"), App.Message());

            App.Select(holes[1]);
            App.Type(eCommand.CommandSetHoleChargeStandard);
            formSetHoleChargeStandard form = App.Dialog<formSetHoleChargeStandard>();
            DSChargeStandard.ChargeStandardRow second = App.Do(() => App.Settings.ChargeStandardDataset.ChargeStandard[1]);
            App.Do(() => App.Ctl<ListBox>(form, "listBoxChargeStandards").SelectedValue = second.CSID);
            App.Ok(form);

            Assert.Equal(second.CSID, App.Do(() => holes[1].ChargeStandardId));
            Assert.Equal(-1L, App.Do(() => holes[0].ChargeStandardId));
            Assert.Equal(second.CSName, App.Do(() => App.Settings.ChargeStandardLookup.GetChargeStandardName(holes[1].ChargeStandardId)));
            Assert.True(App.Do(() => App.Doc.IsModified));
        }

        [Fact]
        public void DocumentChargeStandardEditor_CopiesAStandardAndSavesItToTheDrawingAndToAFile()
        {
            App.NewDrawing(true);
            int before = App.Do(() => App.Settings.ChargeStandardDataset.ChargeStandard.Rows.Count);
            string firstName = App.Do(() => App.Settings.ChargeStandardDataset.ChargeStandard[0].CSName);
            App.Type(eCommand.CommandDocumentChargeStandardEditor);
            formChargeStandardMaintenance form = App.Dialog<formChargeStandardMaintenance>();
            App.Click(form, "buttonCopyChargeStandard");

            string file = App.File("standards.bmics");
            App.Click(form, "buttonSaveToFile");
            App.FileDialog(file);
            App.Click(form, "buttonSave");

            DSChargeStandard doc = App.Do(() => App.Settings.ChargeStandardDataset);
            Assert.Equal(before + 1, App.Do(() => doc.ChargeStandard.Rows.Count));
            DSChargeStandard.ChargeStandardRow copy = App.Do(() => doc.ChargeStandard.Single(r => r.CSName == firstName + "-1"));
            DSChargeStandard.ChargeStandardRow original = App.Do(() => doc.ChargeStandard.Single(r => r.CSName == firstName));
            Assert.Equal(App.Do(() => original.GetChargeStandardLengthRuleRows().Length), App.Do(() => copy.GetChargeStandardLengthRuleRows().Length));
            Assert.Equal(firstName + "-1", App.Do(() => App.Settings.ChargeStandardLookup.GetChargeStandardName(copy.CSID)));

            DSChargeStandard fromFile = new DSChargeStandard();
            Assert.True(ChargeStandardGlobals.LoadChargeStandardFileToDataSet(file, fromFile));
            Assert.Contains(fromFile.ChargeStandard.Cast<DSChargeStandard.ChargeStandardRow>(), r => r.CSName == firstName + "-1");
        }

        [Fact]
        public void StartupLoadsTheDefaultChargeStandards_AndNewDrawingsTakeThem()
        {
            Assert.NotEqual("", GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData);
            Assert.NotEqual("", GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData);
            App.NewDrawing(true);
            DSChargeStandard fromSettings = new DSChargeStandard();
            ChargeStandardGlobals.LoadChargeStandardXMLToDataset(GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData, fromSettings);
            Assert.True(fromSettings.ChargeStandard.Rows.Count > 0);
            Assert.Equal(fromSettings.ChargeStandard.Cast<DSChargeStandard.ChargeStandardRow>().Select(r => r.CSName),
                         App.Do(() => App.Settings.ChargeStandardDataset.ChargeStandard.Cast<DSChargeStandard.ChargeStandardRow>().Select(r => r.CSName).ToList()));
            // non-electric standards prime with the default hole product
            DSChargeStandard nonel = new DSChargeStandard();
            ChargeStandardGlobals.LoadChargeStandardXMLToDataset(GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData, nonel);
            Assert.All(nonel.ChargeStandardLengthRuleDeckPrimer.Cast<DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow>(), p => Assert.Equal("500", p.ProductId));
        }
    }
}
