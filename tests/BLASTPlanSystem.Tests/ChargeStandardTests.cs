// Charge standards: giving holes a standard, the lookup rules that turn a standard's length rule into decks and
// primers, the maintenance window (copy, save/load file, Z timing zones), the editor (decks and primers dragged onto a
// length) and the powder factor viewer.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Infragistics.Win.UltraWinEditors;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ChargeStandardTests : AppTest
    {
        public ChargeStandardTests(App app) : base(app) { }

        // the default standards: 1 "Single Deck" (2..30: bulk to fill, 2.5 stemming; primer 0.5 up the deck),
        // 2 "Toe Load and Deck" (6..40: 1.5 packaged 65 mm at 1.15, 0.4 gas bag, bulk to fill, 2.5 stemming)
        static double Mass(double dia, double length, double density) { return Math.PI * dia * dia / 4 * length * density * 1000; }

        double[] Lengths(bpHole h) { return App.Do(() => h.DeckArrayLengths.Cast<double>().ToArray()); }
        int[] Types(bpHole h) { return App.Do(() => h.DeckArrayTypes.Cast<int>().ToArray()); }

        void SetStandard(string name)
        {
            App.Type(eCommand.CommandSetHoleChargeStandard);
            formSetHoleChargeStandard form = App.Dialog<formSetHoleChargeStandard>();
            ListBox list = App.Ctl<ListBox>(form, "listBoxChargeStandards");
            App.Do(() => list.SelectedIndex = list.FindStringExact(name));
            App.Ok(form);
        }

        [Fact]
        public void SetHoleChargeStandardCommand_ChargesTheSelectedHolesByTheStandard()
        {
            App.NewDrawing(false);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0");          // 15 m long
            App.Select(h[0], h[1]);
            SetStandard("Single Deck");

            foreach (bpHole x in new[] { h[0], h[1] })
            {
                Assert.Equal(1L, App.Do(() => x.ChargeStandardId));
                Assert.True(App.Do(() => x.ChargeStandardInUse));
                // the bulk deck fills what the 2.5 m of stemming and 0.1 m between decks leave
                Assert.Equal(new[] { (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk, (int)ChargeStandardGlobals.eDeckType.InertCutting }, Types(x));
                Assert.Equal(new[] { 12.5, 2.5 }, Lengths(x).Select(l => Math.Round(l, 6)));
                Assert.Equal(Mass(App.Do(() => x.Diameter), 12.5, 0.85), App.Do(() => x.DeckArrayExplosiveMassQ[0]), 6);
                Assert.Equal(new[] { 0.5 }, App.Do(() => x.DetonatorArrayPositions.Cast<double>().ToArray()));
            }
            Assert.Equal(-1L, App.Do(() => h[2].ChargeStandardId));
            Assert.Equal("Single Deck", App.Do(() => App.Settings.ChargeStandardLookup.GetChargeStandardName(1)));
            Assert.True(App.Do(() => App.Doc.IsModified));
        }

        [Fact]
        public void SetHoleChargeStandardCommand_NeedsSelectedHoles_AndStandards()
        {
            App.NewDrawing(false);
            bpHole hole = Build.Holes(App, "0,0").Single();
            App.Type(eCommand.CommandSetHoleChargeStandard);
            Assert.Equal(App.Text("SelectHolesToChangeFirstMsg"), App.Message());

            App.Select(hole);
            App.Do(() => App.Settings.ChargeStandardDataset.Clear());
            App.Type(eCommand.CommandSetHoleChargeStandard);
            Assert.Equal(App.Text("NoChargeStandardsDefinedMsg"), App.Message());
        }

        [Fact]
        public void ChargeStandardLookup_FixedDecksThenFillDecks_PackagedMassByCartridge_AndDefaultsOutOfRange()
        {
            App.NewDrawing(true);
            List<bpHole> h = Build.Holes(App, "0,0", "5,0", "10,0", "15,0");
            App.Do(() =>
            {
                h[0].ChargeStandardId = 2;
                h[1].HoleLength = 40;                                              // beyond "Single Deck"'s 30
                h[1].ChargeStandardId = 1;
                h[2].UnchargedLength = 3;
                h[2].ChargeStandardId = -1;                                        // no standard: the default charge
                h[3].ChargeStandardId = 99;                                        // a standard that is not there
            });

            Assert.Equal(new[] { 5, 3, 4, 1 }, Types(h[0]));
            Assert.Equal(new[] { 1.5, 0.4, 10.6, 2.5 }, Lengths(h[0]).Select(l => Math.Round(l, 6)));
            Assert.Equal(Mass(0.065, 1.5, 1.15), App.Do(() => h[0].DeckArrayExplosiveMassQ[0]), 6);
            Assert.Equal(0.0, App.Do(() => h[0].DeckArrayExplosiveMassQ[1]));
            // primers sit 0.3 m up the cartridge deck and 0.5 m up the bulk deck
            Assert.Equal(new[] { 0, 2 }, App.Do(() => h[0].DetonatorArrayDecks.Cast<int>().ToArray()));
            Assert.Equal(new[] { 0.3, 0.5 }, App.Do(() => h[0].DetonatorArrayPositions.Cast<double>().Select(p => Math.Round(p, 6)).ToArray()));

            Assert.True(App.Do(() => h[1].ChargeStandardLengthOutOfRange));
            Assert.Equal(new[] { 40.0 }, Lengths(h[1]));                            // one bulk deck, primed a third up
            Assert.Equal(new[] { 40.0 / 3 }, App.Do(() => h[1].DetonatorArrayPositions.Cast<double>().ToArray()));

            Assert.Equal(new[] { 4, 1 }, Types(h[2]));                              // an inert deck for the uncharged length
            Assert.Equal(new[] { 12.0, 3 }, Lengths(h[2]));
            Assert.Equal(new[] { 15.0 }, Lengths(h[3]));
            Assert.False(App.Do(() => h[3].ChargeStandardInUse));
        }

        formChargeStandardMaintenance Maintenance()
        {
            App.Type(eCommand.CommandDocumentChargeStandardEditor);
            return App.Dialog<formChargeStandardMaintenance>();
        }

        DSChargeStandard Edited(formChargeStandardMaintenance form) { return App.Field<DSChargeStandard>(form, "mChargeStandardDataSet"); }

        /// <summary>The editor of the first standard's length, opened as a double-click on it in the list asks for it.</summary>
        UserControlChargeStandardEdit Editor(formChargeStandardMaintenance form)
        {
            UserControlChargeStandardList list = App.Ctl<UserControlChargeStandardList>(form, "userControlChargeStandardList1");
            App.Do(() =>
            {
                UserControlBaseDBvdDocument view = App.Ctl<UserControlBaseDBvdDocument>(list, "userControlBaseDBvdDocument1");
                vdFigure length = view.ActiveDocument.Model.Entities.Cast<vdFigure>().First(f => f is bpChargeStandardLengthEdit);
                typeof(formChargeStandardMaintenance).GetMethod("userControlChargeStandardList1_OnChargeStandardEditRequest", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { length });
            });
            return App.Ctl<UserControlChargeStandardEdit>(form, "userControlChargeStandardEdit1");
        }

        [Fact]
        public void ChargeStandardEditor_CopiesAStandardWithItsRules_AndOKGivesItToTheDrawing()
        {
            App.NewDrawing(true);
            bpHole hole = Build.Holes(App, "0,0").Single();
            formChargeStandardMaintenance form = Maintenance();
            DSChargeStandard edited = Edited(form);
            App.Do(() => App.Field<BindingSource>(form, "bindingSourceChargeStandard").Position = 1);     // "Toe Load and Deck"
            App.Click(form, "buttonCopyChargeStandard");
            DSChargeStandard.ChargeStandardRow copy = App.Do(() => edited.ChargeStandard.Single(r => r.CSName == "Toe Load and Deck-1"));
            Assert.Equal(3L, copy.CSID);
            Assert.Equal(4, App.Do(() => copy.GetChargeStandardLengthRuleRows().Single().GetChargeStandardLengthRuleDeckRows().Length));
            Assert.Equal(2, App.Do(() => edited.ChargeStandardLengthRuleDeckPrimer.Count(p => p.CSID == 3)));
            Assert.Equal(2L, App.Do(() => App.Settings.ChargeStandardDataset.ChargeStandard.Rows.Count));   // a copy is edited

            App.Click(form, "buttonSave");
            Assert.Equal("Toe Load and Deck-1", App.Do(() => App.Settings.ChargeStandardLookup.GetChargeStandardName(3)));
            App.Do(() => hole.ChargeStandardId = 3);
            Assert.Equal(new[] { 5, 3, 4, 1 }, Types(hole));
            Assert.True(App.Do(() => App.Doc.IsModified));
        }

        [Fact]
        public void ChargeStandardEditor_SavesAndLoadsStandardFiles_AndRenumbersZonesOnDelete()
        {
            App.NewDrawing(true);
            formChargeStandardMaintenance form = Maintenance();
            string file = App.File("standards.bmics");
            App.Click(form, "buttonSaveToFile");
            App.FileDialog(file);
            Assert.True(File.Exists(file));

            // a second zone; deleting the first moves the second down to 0, with the decks that used it
            DSChargeStandard edited = Edited(form);
            App.Do(() =>
            {
                DSChargeStandard.ZTimingZoneRow z = edited.ZTimingZone.NewZTimingZoneRow();
                edited.ZTimingZone.Rows.Add(z);
                edited.ChargeStandardLengthRuleDeck.Single(d => d.CSID == 1 && d.DeckType == 4).ZTimingZoneID = 1;
            });
            Assert.Equal(new long[] { 0, 1 }, App.Do(() => edited.ZTimingZone.Select(z => z.ID).ToArray()));
            App.Do(() => edited.ZTimingZone.FindByID(0).Delete());
            Assert.Equal(new long[] { 0 }, App.Do(() => edited.ZTimingZone.Where(z => z.RowState != DataRowState.Deleted).Select(z => z.ID).ToArray()));
            Assert.Equal(0L, App.Do(() => edited.ChargeStandardLengthRuleDeck.Single(d => d.CSID == 1 && d.DeckType == 4).ZTimingZoneID));

            App.Click(form, "buttonLoadFromFile");
            App.FileDialog(file);
            DSChargeStandard loaded = Edited(form);
            Assert.Equal(new[] { "Single Deck", "Toe Load and Deck" }, App.Do(() => loaded.ChargeStandard.Select(r => r.CSName).ToArray()));
            Assert.Equal("Z Timing Zone 1", App.Do(() => loaded.ZTimingZone.FindByID(0).ZTimingZoneName));
            App.Click(form, "buttonCancel");
            App.Message(DialogResult.OK);                                        // changes are dropped
        }

        [Fact]
        public void PowderFactorViewer_GivesChargeYieldAndPowderFactorAtTheRulesLengths()
        {
            App.NewDrawing(true);
            formChargeStandardMaintenance form = Maintenance();
            UserControlChargeStandardEdit editor = Editor(form);
            Assert.True(App.Do(() => editor.Visible));
            App.Click(editor, "buttonPFCalc");
            formChargeStandardPowderFactorViewer pf = App.Dialog<formChargeStandardPowderFactorViewer>();
            App.Do(() =>
            {
                App.Ctl<UltraNumericEditor>(pf, "ultraNumericEditorBurden").Value = 4.0;
                App.Ctl<UltraNumericEditor>(pf, "ultraNumericEditorSpacing").Value = 5.0;
                App.Ctl<UltraNumericEditor>(pf, "ultraNumericEditorSubDrill").Value = 1.0;
                App.Ctl<RadioButton>(pf, "radioButtonSubGrade").Checked = true;
                App.Ctl<ComboBox>(pf, "comboBoxHoleSize").SelectedIndex = 0;
            });
            DataTable results = App.Field<DataSet>(pf, "dataSetResults").Tables[0];
            double dia = (double)GlobalDefines.StandardHoleDiametersMetricValues[0] / 1000;
            // "Single Deck" runs from 2 to 30 m: rows at 2, 16 and 30
            Assert.Equal(new[] { 2.0, 16, 30 }, App.Do(() => results.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0])).ToArray()));
            DataRow mid = App.Do(() => results.Rows[1]);
            Assert.Equal((4 * 5 * (16 - 1.0)).ToString("0"), App.Do(() => (string)mid[2]));        // sub-drill below grade
            double kg = App.Do(() => double.Parse((string)mid[1]));
            Assert.Equal(Mass(dia, 16 - 2.5, 0.85), kg, 0);                      // the bulk deck fills all but the stemming
            Assert.Equal((kg / 300).ToString("0.00"), App.Do(() => (string)mid[3]), StringComparer.Ordinal);

            App.Do(() => App.Ctl<CheckBox>(pf, "checkBoxIsPreSplit").Checked = true);              // per square metre of face
            Assert.Equal((5 * (16 - 1.0)).ToString("0.0"), App.Do(() => (string)results.Rows[1][2]));
            App.Click(pf, "buttonClose");
            DSChargeStandard.ChargeStandardRow row = App.Do(() => Edited(form).ChargeStandard.Single(r => r.CSID == 1));
            Assert.Equal(new object[] { 4.0, 5.0, 1.0, true, true }, App.Do(() => new object[] { row.PFBurden, row.PFSpacing, row.PFSubDrill, row.PFIsPreSplit, row.PFIsSubGrade }));
            App.Click(editor, "buttonCancel");
            App.Click(form, "buttonCancel");
            App.Message(DialogResult.OK);                                        // the edits are dropped
        }

        [Fact]
        public void ChargeStandardEditor_DecksAndPrimersDraggedOntoTheDrawing_AreAdded_AndOKKeepsThem()
        {
            App.NewDrawing(true);
            formChargeStandardMaintenance form = Maintenance();
            UserControlChargeStandardEdit editor = Editor(form);
            UserControlBaseDBvdDocument view = App.Ctl<UserControlBaseDBvdDocument>(editor, "userControlBaseDBvdDocument1");
            Control panel = App.Ctl<Control>(editor, "userControlChargeStandardEditElectronicSelectPanel1");
            Func<List<bpChargeStandardLengthEditDeck>> decks = () => App.Do(() => view.ActiveDocument.Model.Entities.Cast<vdFigure>().OfType<bpChargeStandardLengthEditDeck>().Where(d => !d.Deleted).ToList());
            Func<int> primers = () => App.Do(() => view.ActiveDocument.Model.Entities.Cast<vdFigure>().OfType<bpChargeStandardLengthEditDeckPrimer>().Count(p => !p.Deleted));
            int deckCount = decks().Count, primerCount = primers();
            App.Do(() => App.Ctl<ComboBox>(panel, "comboBoxDeck").SelectedIndex = (int)ChargeStandardGlobals.eDeckType.InertAir);

            Drag(App.Ctl<Control>(panel, "panelDeckDrag"), view, decks().Single(d => App.Do(() => d.DeckType) == ChargeStandardGlobals.eDeckType.ExplosiveBulk));
            App.WaitUntil(() => decks().Count == deckCount + 1, "the dragged deck");
            Assert.Single(decks(), d => App.Do(() => d.DeckType) == ChargeStandardGlobals.eDeckType.InertAir);
            Drag(App.Ctl<Control>(panel, "panelDetonatorDrag"), view, decks().First(d => App.Do(() => d.DeckType) == ChargeStandardGlobals.eDeckType.ExplosiveBulk));
            App.WaitUntil(() => primers() == primerCount + 1, "the dragged primer");

            App.Click(editor, "buttonOK");
            DSChargeStandard edited = Edited(form);
            Assert.Equal(deckCount + 1, App.Do(() => edited.ChargeStandardLengthRuleDeck.Count(d => d.CSID == 1)));
            Assert.Single(App.Do(() => edited.ChargeStandardLengthRuleDeck.Where(d => d.CSID == 1 && d.DeckType == (int)ChargeStandardGlobals.eDeckType.InertAir).ToList()));
            Assert.Equal(primerCount + 1, App.Do(() => edited.ChargeStandardLengthRuleDeckPrimer.Count(p => p.CSID == 1)));
            App.Click(form, "buttonCancel");
            App.Message(DialogResult.OK);                                        // the edits are dropped
        }

        /// <summary>Drags from a control onto the middle of a figure of the editor's drawing, through the X server.</summary>
        void Drag(Control from, UserControlBaseDBvdDocument view, vdFigure onto)
        {
            System.Drawing.Point a = App.ScreenMiddle(from);
            VectorDraw.Geometry.gPoint mid = App.Do(() => onto.BoundingBox.MidPoint);
            System.Drawing.Point b = App.ScreenPoint(view.BaseControl, mid.x, mid.y);
            App.X(string.Format("move {0} {1} sleep 0.2 mousedown 1 sleep 0.2 move {2} {3} sleep 0.3 move {4} {5} sleep 0.3 move {6} {7} sleep 0.3 move {8} {7} sleep 0.3 mouseup 1 sleep 0.3",
                a.X, a.Y, a.X + 4, a.Y + 4, (a.X + b.X) / 2, (a.Y + b.Y) / 2, b.X, b.Y, b.X + 1));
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
