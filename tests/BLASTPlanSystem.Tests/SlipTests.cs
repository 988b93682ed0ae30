// Slips in the program's code: each test shows the wrong result (or the unreachable job) that the unmended code
// gave, through the program's commands, windows and classes as the program joins them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class SlipTests : AppTest
    {
        public SlipTests(App app) : base(app) { }

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static object Call(object target, string method, params object[] args)
        {
            Type t = target as Type ?? target.GetType();
            return t.GetMethod(method, Any).Invoke(target is Type ? null : target, args);
        }

        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null) return found;
            }
            return null;
        }

        #region blast timing and the analysis graphs

        /// <summary>
        /// Presses the right mouse button on the first row of an analysis graph: the graph selects the row under the
        /// mouse itself (Mono's list box selects a left-clicked row on its own, so the left button would not show it).
        /// </summary>
        void PressFirstRow(ListBox graph)
        {
            App.Do(() =>
            {
                graph.SelectedIndices.Clear();
                System.Drawing.Rectangle r = graph.GetItemRectangle(0);
                Call(graph, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, r.X + 40, r.Y + r.Height / 2, 0));
            });
        }

        /// <summary>Gives the hole the decks of the types, and detonators (type/id of the user's range) in the decks.</summary>
        static void SetDecks(bpHole h, int[] types, int[] decks, string[] detonators)
        {
            h.DeckArrayLengths.RemoveAll(); h.DeckArrayTypes.RemoveAll(); h.DeckArrayZTimingZones.RemoveAll();
            h.DeckArrayFiringState.RemoveAll(); h.DeckArrayFiringTime.RemoveAll(); h.DeckArrayFiringMask.RemoveAll();
            h.DeckArrayExplosiveMassQ.RemoveAll(); h.DeckArrayExplosiveDensity.RemoveAll(); h.DeckArrayExplosivePkgDia.RemoveAll();
            foreach (int t in types)
            {
                h.DeckArrayLengths.Add(2.0); h.DeckArrayTypes.AddItem(t); h.DeckArrayZTimingZones.AddItem(0);
                h.DeckArrayFiringState.AddItem(0); h.DeckArrayFiringTime.AddItem(0); h.DeckArrayFiringMask.AddItem(0);
                h.DeckArrayExplosiveMassQ.Add(10.0); h.DeckArrayExplosiveDensity.Add(0.8); h.DeckArrayExplosivePkgDia.Add(0.0);
            }
            h.DetonatorArrayDecks.RemoveAll(); h.DetonatorArrayDeckOffsetFiringTimes.RemoveAll();
            h.DetonatorArrayCalculatedFiringTimes.RemoveAll(); h.DetonatorArrayFiringTimesToUse.RemoveAll();
            h.DetonatorArrayPositions.RemoveAll(); h.DetonatorArrayProductRangeId.RemoveAll();
            h.DetonatorArrayProductTypeId.RemoveAll(); h.DetonatorArrayProductId.RemoveAll();
            h.DetonatorArrayProductDataList.Clear();
            for (int i = 0; i < decks.Length; i++)
            {
                string[] id = detonators[i].Split('/');
                h.DetonatorArrayDecks.AddItem(decks[i]); h.DetonatorArrayDeckOffsetFiringTimes.AddItem(0);
                h.DetonatorArrayCalculatedFiringTimes.AddItem(-2); h.DetonatorArrayFiringTimesToUse.AddItem(-2);
                h.DetonatorArrayPositions.Add(2.0 * decks[i] + 1); h.DetonatorArrayProductRangeId.AddItem(Startup.Range);
                h.DetonatorArrayProductTypeId.AddItem(id[0]); h.DetonatorArrayProductId.AddItem(id[1]);
                bpVdProductData p = new bpVdProductData();
                p.ProductRangeId = Startup.Range;
                p.ProductTypeId = id[0];
                p.ProductId = id[1];
                p.Update();
                h.DetonatorArrayProductDataList.Add(p);
            }
        }

        [Fact]
        public void UntimedChargeDeck_TakesTheNearestChargeDecksTimes_NotAStemmingDecks()
        {
            // Decks of a hole as a drawing file holds them, bottom up: charge (100 ms detonator), stemming holding a
            // 17 ms detonator, charge without a detonator, charge (500 ms detonator); the program's own charge
            // standards prime charge decks only. The untimed charge takes the earlier of the nearest timed charge
            // decks, 100 ms; the stemming deck is no charge deck.
            App.NewDrawing(false);
            bpHole h = Build.Holes(App, "0,0").Single();
            Build.InitiationPoint(App, "0,0");
            App.Do(() =>
            {
                int bulk = (int)ChargeStandardGlobals.eDeckType.ExplosiveBulk;
                SetDecks(h, new[] { bulk, (int)ChargeStandardGlobals.eDeckType.InertAggregate, bulk, bulk },
                         new[] { 0, 1, 3 }, new[] { "SC/100", "SC/17", "DT/500" });
                App.Settings.BlastSets.RefreshBlastSetsList(App.Doc);
                App.Settings.BlastSets.CalculateTiming(App.Doc);
            });
            Assert.Equal(new[] { 100, 17, 100, 500 }, App.Do(() => Enumerable.Range(0, 4).Select(i => h.DeckArrayFiringTime[i]).ToArray()));
        }

        [Fact]
        public void DecksPerDelayGraph_PressOnTheFirstRow_SelectsIt()
        {
            Build.TiedRow(App);
            App.Type(eCommand.CommandCalculateDecksPerDelay);
            App.Ok(App.Dialog<formDecksPerDelayStartupQuery>());
            ControlDecksPerDelayGraph graph = App.Do(() => Find<ControlDecksPerDelayGraph>(App.Main.DecksPerDelayWindow));
            PressFirstRow(graph);
            Assert.Equal(new[] { 0 }, App.Do(() => graph.SelectedIndices.Cast<int>().ToArray()));
        }

        [Fact]
        public void InstantaneousChargeGraph_ShowsHolesWithoutCharge_AndPressOnTheFirstRowSelectsIt()
        {
            List<bpHole> holes = Build.TiedRow(App);
            App.Do(() =>
            {
                // holes charged with an explosive of no density (as the hole properties allow) hold no mass
                foreach (bpHole h in holes) h.ExplosiveDensity = 0;
                App.Settings.BlastSets.CalculateHoleChargeStandards(App.Settings);
            });
            App.Type(eCommand.CommandCalculateInstantaneousChargePerDelay);
            App.Ok(App.Dialog<formDecksPerDelayStartupQuery>());
            Assert.True(App.Do(() => App.Settings.InstantaneousChargePerDelay.InMode));
            ControlInstantaneousChargePerDelayGraph graph = App.Do(() => Find<ControlInstantaneousChargePerDelayGraph>(App.Main.InstantaneousChargePerDelayWindow));
            Assert.True(App.Do(() => graph.Items.Count) > 1);
            Assert.Equal(0.0, App.Do(() => graph.MaxExplosiveMass));
            PressFirstRow(graph);
            Assert.Equal(new[] { 0 }, App.Do(() => graph.SelectedIndices.Cast<int>().ToArray()));
        }

        #endregion

        #region commands

        /// <summary>Places a monitor point at the point, named as the name dialog asks (the draw command, or clicking the button).</summary>
        bpVibrationAnalysisMonitorPoint MonitorPoint(Action start, string point)
        {
            start();
            App.Type(point);
            formVibrationMonitorPointName name = App.Dialog<formVibrationMonitorPointName>();
            App.Do(() => App.Ctl<TextBox>(name, "textBoxName").Text = "MP1");
            App.Ok(name);
            return App.All<bpVibrationAnalysisMonitorPoint>().Single();
        }

        [Fact]
        public void ExplodeCommand_ExplodesTheSelectedFigure()
        {
            App.NewDrawing(false);
            bpVibrationAnalysisMonitorPoint mp = MonitorPoint(() => App.Type(eCommand.CommandDrawVibrationMonitorPoint), "20,10");
            int before = App.Do(() => App.Doc.Model.Entities.Count);
            App.Select(mp);
            App.Type(eCommand.CommandExplode);
            Assert.True(App.Do(() => mp.Deleted));
            Assert.True(App.Do(() => App.Doc.Model.Entities.Count) > before);
        }

        [Fact]
        public void FileOpen_ThatFails_LeavesTheOpenDrawingOpen()
        {
            // Opening the drawing that is already open, and declining to open a copy, opens nothing.
            App.NewDrawing(false);
            Build.Holes(App, "0,0");
            string file = App.File("open-twice.alledex");
            App.Do(() => classCommandLineExtension.SaveBLASTPlanDocument(App.Main, file, true));
            formMDIDrawing drawing = App.Drawing;
            App.Type(eCommand.CommandFileOpen);
            App.FileDialog(file);
            App.Message(DialogResult.No);
            Assert.Same(drawing, App.Drawing);
            Assert.False(App.Do(() => drawing.IsDisposed));
        }

        [Fact]
        public void AutoWireUp_EndsAfterAHookupError()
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
            App.Type(eCommand.CommandDrawAutoWireUp);
            App.Answer("0,40", "5,40");
            App.Message();
            Assert.Equal(0, App.Do(() => App.Doc.CommandAction.OpenLoops));
        }

        [Theory]
        [InlineData(eCommand.CommandDrawAutoHoleTie)]
        [InlineData(eCommand.CommandDrawAutoWireUp)]
        public void AutoTieBand_PointingDown_TakesSideBySideHolesTopFirst(eCommand command)
        {
            // A band from A01 straight down to A04: A02 and A03 lie side by side across it, halfway along.
            App.NewDrawing(command == eCommand.CommandDrawAutoWireUp);
            List<bpHole> h = Build.Holes(App, "0,0", "0.5,-5", "-0.5,-5", "0,-10");
            if (command == eCommand.CommandDrawAutoHoleTie) Build.TieProduct(App, 0);
            App.Type(command);
            App.Answer("0,0", "0,-10");
            App.Escape();
            List<bpHoleTie> ties = App.All<bpHoleTie>();
            Assert.Equal(3, ties.Count);
            for (int i = 0; i < 3; i++)
                Assert.Contains(ties, t => App.Do(() => t.HoleStart == h[i] && t.HoleEnd == h[i + 1]));
        }

        #endregion

        #region analysis windows

        /// <summary>Counts the analysis shutdowns the command line runs while the action goes on.</summary>
        int Shutdowns(Action action)
        {
            int count = 0;
            VectorDraw.Professional.vdCommandLine.CommandExecuteEventHandler h = delegate (string name, bool d, ref bool s)
            {
                if (name.StartsWith(App.Text("CommandShutDownAnalysisObject"))) count++;
            };
            App.Do(() => App.Main.commandLine.CommandExecute += h);
            try { action(); App.Settle(); }
            finally { App.Do(() => App.Main.commandLine.CommandExecute -= h); }
            return count;
        }

        [Fact]
        public void ClosingAnAnalysisWindow_ShutsItsAnalysisDownOnce()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0");
            App.Type(eCommand.CommandFilePrint);
            Assert.True(App.Do(() => App.Settings.Printing.InMode));
            Assert.Equal(1, Shutdowns(() => App.Post(() => App.Main.PrintSelectWindow.Close())));
            Assert.False(App.Do(() => App.Settings.Printing.InMode));
            Assert.False(App.Do(() => App.Main.PrintSelectWindow.IsDisposed));   // kept for the next print
        }

        [Fact]
        public void PrintWindow_KeepsTheChosenPrinter_AcrossPdfAndBack()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0");
            App.Type(eCommand.CommandFilePrint);
            formPrintSelectPrinterPaperScale w = App.Main.PrintSelectWindow;
            App.Click(w, "radioButtonPrintToPrinter");      // the window keeps the output type last chosen
            // the printer the Select Printer dialog leaves chosen
            App.Do(() => App.Settings.Printing.PrintPageList[0].PrintLayout.Printer.PrinterName = "Plotter 1");
            App.Click(w, "radioButtonPrintToPDF");
            App.Click(w, "radioButtonPrintToPrinter");
            Assert.Equal("Plotter 1", App.Do(() => App.Settings.Printing.PrintPageList[0].PrintLayout.Printer.PrinterName));
            Assert.Equal("Plotter 1", App.Do(() => App.Ctl<TextBox>(w, "textBoxPrinterName").Text));
        }

        [Fact]
        public void VibrationWindow_AddsMonitorPoints_AndCalculatesTheirPPV()
        {
            List<bpHole> holes = Build.TiedRow(App);
            App.Type(eCommand.CommandVibrationAnalysisCalculate);
            formVibrationAnalysisCalculate w = App.Main.VibrationAnalysisCalculateWindow;
            bpVibrationAnalysisMonitorPoint mp = MonitorPoint(() => App.Click(w, "buttonAddMonitorPoint"), "20,10");
            double before = App.Do(() => mp.MonitorPointPPV_K50);
            App.Do(() =>
            {
                // more charge in every hole: the monitor point's PPV is out of date until calculated again
                foreach (bpHole h in holes) h.ExplosiveDensity = 1.6;
                App.Settings.BlastSets.CalculateHoleChargeStandards(App.Settings);
            });
            Assert.Equal(before, App.Do(() => mp.MonitorPointPPV_K50));
            App.Click(w, "buttonCalculatePPVForAll");
            Assert.True(App.Do(() => mp.MonitorPointPPV_K50) > before);
        }

        [Fact]
        public void NoDrawingLeft_SwitchesOffTheInstantaneousChargeWindow()
        {
            // the window shown as its analysis shows it, and still showing when the last drawing is closed
            App.NewDrawing(false);
            formInstantaneousChargePerDelay w = App.Main.InstantaneousChargePerDelayWindow;
            App.Do(() => AnalysisObjectBase.SetMode(typeof(classInstantaneousChargePerDelay), true, false, true));
            Assert.True(App.Do(() => w.Visible));
            App.Post(() => App.Drawing.ForceClose());
            App.Settle();
            Assert.Null(App.Drawing);
            Assert.False(App.Do(() => w.Visible));
        }

        #endregion

        #region data: units, reports, saved drawings and patterns, charge standards

        [Fact]
        public void BlastPlanFormatImport_InAFeetDrawing_ConvertsMetresToFeet()
        {
            App.NewDrawing(false);
            App.Do(() => App.Settings.MeasurementUnits = GlobalDefines.eMeasurementUnits.Feet);
            string file = App.File("metres.csv");
            // hole 0, id A1, metres for position, length and diameter: collar (100, 50, 0), 10 m long, 0.1 m wide
            File.WriteAllText(file, "H,0,A1,0,0,0,0,100,50,0,100,50,-10,0,90,10,0.1\n");
            Assert.True(App.Do(() => new DrillPatternImport(App.Doc).ImportData(file)));
            bpHole h = App.Holes().Single();
            Assert.Equal(328.084, App.Do(() => h.Origin.x), 2);
            Assert.Equal(164.042, App.Do(() => h.Origin.y), 2);
            Assert.Equal(32.808, App.Do(() => h.HoleLength), 2);
        }

        [Fact]
        public void BlastPlanFormatImport_ConvertsTheCollarHeightIntoTheDrawingsUnits()
        {
            App.NewDrawing(false);
            string file = App.File("collars.csv");
            // A1 in feet (collar RL 328.084 ft = 100 m), A2 in metres (collar RL 50 m)
            File.WriteAllText(file, "H,0,A1,0,4,4,4,0,0,328.084,0,0,295.2756,0,90,32.8084,0.328084\n" +
                                    "H,1,A2,0,0,0,0,5,0,50,5,0,40,0,90,10,0.1\n");
            Assert.True(App.Do(() => new DrillPatternImport(App.Doc).ImportData(file)));
            Assert.Equal(100.0, App.Do(() => App.Hole("A1").Origin.z), 3);
            Assert.Equal(50.0, App.Do(() => App.Hole("A2").Origin.z), 6);
        }

        [Fact]
        public void SurveyImport_InAFeetDrawing_ConvertsMetresAndTakesTheDefaultDiameterInFeet()
        {
            App.NewDrawing(false);
            App.Do(() => App.Settings.MeasurementUnits = GlobalDefines.eMeasurementUnits.Feet);
            string file = App.File("survey.csv");
            File.WriteAllText(file, "100,50\n");   // easting, northing in metres; no diameter column
            App.Type(eCommand.CommandDrillPatternImport);
            App.FileDialog(file);
            formDrillPatternImport w = App.Dialog<formDrillPatternImport>();
            App.Click(w, "buttonWizardNext");   // holes, comma delimited
            // the user's right click on a column header picks the column, its menu names what the column holds
            foreach (var column in new[] { Tuple.Create(0, "eastingToolStripMenuItem"), Tuple.Create(1, "northingToolStripMenuItem") })
                App.Do(() =>
                {
                    typeof(formDrillPatternImport).GetField("mSelectedHeaderIndex", Any).SetValue(w, column.Item1);
                    App.Field<ToolStripMenuItem>(w, column.Item2).PerformClick();
                });
            App.Click(w, "buttonWizardNext");   // metres
            App.Click(w, "buttonWizardNext");
            App.Click(w, "buttonWizardNext");
            App.Click(w, "buttonImport");
            bpHole h = App.Holes().Single();
            Assert.Equal(328.084, App.Do(() => h.Origin.x), 2);
            double inches = (double)GlobalDefines.StandardHoleDiametersFeetValues[App.Do(() => App.Settings.DefaultHoleDiameterIndex)];
            Assert.Equal(inches / 12, App.Do(() => h.Diameter), 3);
        }

        [Fact]
        public void ReportPdf_HasTheDrawingsPaperSize_AndOneCentimetreMargins()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0");
            string file = App.File("items.pdf");
            formItemsUsed report = App.Do(() => new formItemsUsed(App.Settings));
            App.Do(() => Call(report, "ReportProcess"));
            App.Post(() => Call(report, "ReportPrintPDF", file));
            App.Message();   // the written PDF is then shown; no viewer can be started here
            App.Do(() => report.Dispose());
            string pdf = File.ReadAllText(file);
            // A4 (8.27 x 11.69 in) in points; the text starts 1 cm (28.35 pt) from the left
            Assert.Contains("/MediaBox [0 0 595.44 841.68]", pdf);
            Assert.Contains(" Td", pdf);
            Assert.Equal(28.35, double.Parse(pdf.Split(new[] { " TL " }, StringSplitOptions.None)[1].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 0);
        }

        [Fact]
        public void MonitorPoint_FactorCAndTextHeight_AreSavedAndReadBack()
        {
            App.NewDrawing(false);
            bpVibrationAnalysisMonitorPoint mp = MonitorPoint(() => App.Type(eCommand.CommandDrawVibrationMonitorPoint), "20,10");
            App.Do(() => { mp.MonitorPointC = 1.75; mp.TextHeight = 3.5; });
            string file = App.File("monitor.alledex");
            Assert.True(App.Do(() => classCommandLineExtension.SaveBLASTPlanDocument(App.Main, file, true)));
            App.Clean();
            App.Type(eCommand.CommandFileOpen);
            App.FileDialog(file);
            bpVibrationAnalysisMonitorPoint back = App.All<bpVibrationAnalysisMonitorPoint>().Single();
            Assert.Equal(1.75, App.Do(() => back.MonitorPointC));
            Assert.Equal(3.5, App.Do(() => back.TextHeight));
        }

        [Fact]
        public void TimingPlayback_PositionFollowsTheSlider()
        {
            Build.TiedRow(App);
            App.Type(eCommand.CommandCalculateFiringSimulation);
            BLASTPlanControls.ColorSlider slider = App.Field<BLASTPlanControls.ColorSlider>(App.Main.TimingPlaybackWindow, "colorSliderPosition");
            App.Do(() => slider.Value = 42);
            Assert.Equal(42, App.Do(() => App.Settings.Playback.CurrentTimingPosition));
        }

        /// <summary>A saved pattern named as given, as the hole pattern dialog's Save Pattern leaves it.</summary>
        void SavePattern(string name, int diameterIndex)
        {
            App.Do(() =>
            {
                DSHolePattern.SavedHolePatternDataTable t = GlobalDataSets.DataSetHolePattern.SavedHolePattern;
                DSHolePattern.SavedHolePatternRow r = t.NewSavedHolePatternRow();
                r.PatternName = name; r.NoProduct = true; r.ProductRangeId = ""; r.ProductTypeId = ""; r.ProductId = "";
                r.Burden = 4; r.Spacing = 5; r.HolesPerRow = 3; r.RowsPerPattern = 2; r.HoleDiameter = diameterIndex;
                r.HoleLength = 10; r.Colour = System.Drawing.Color.Red.ToArgb(); r.PatternType = 0; r.HoleIconType = 0;
                r.HoleBearing = 0; r.HoleDipType = 0; r.HoleDrop = 90;
                t.Rows.Add(r);
                GlobalDataSets.SaveHolePatternData();
            });
        }

        formSavedHolePatterns OpenSavedPatterns(string name)
        {
            App.Type(eCommand.CommandDrawHolePattern);
            formAddHolePattern add = App.Dialog<formAddHolePattern>();
            App.Click(add, "buttonLoadPattern");
            formSavedHolePatterns saved = App.Dialog<formSavedHolePatterns>();
            App.Do(() =>
            {
                BindingSource bs = App.Field<BindingSource>(saved, "bindingSourceHolePattern");
                for (int i = 0; i < bs.Count; i++)
                    if ((string)((System.Data.DataRowView)bs[i])["PatternName"] == name) bs.Position = i;
            });
            return saved;
        }

        [Fact]
        public void SavedHolePatterns_DeleteIsSaved()
        {
            App.NewDrawing(false);
            SavePattern("Slip delete", 3);
            formSavedHolePatterns saved = OpenSavedPatterns("Slip delete");
            App.Click(saved, "buttonDelete");
            App.Click(saved, "buttonCancel");
            Assert.DoesNotContain("Slip delete", App.Do(() => GlobalSettingsManager.GlobalSettings.SavedHolePatterns));
        }

        [Fact]
        public void SavedHolePattern_FromTheLongerFeetList_LoadsIntoAMetricDrawing()
        {
            App.NewDrawing(false);
            SavePattern("Slip feet", GlobalDefines.StandardHoleDiametersFeetList.Length - 1);   // past the metric list
            try
            {
                formSavedHolePatterns saved = OpenSavedPatterns("Slip feet");
                App.Click(saved, "buttonSelect");
                formAddHolePattern add = App.Dialog<formAddHolePattern>();
                Assert.Equal(0, App.Do(() => App.Ctl<ComboBox>(add, "comboBoxHoleSize").SelectedIndex));
                Assert.Equal(5.0, App.Do(() => Convert.ToDouble(App.Field<Control>(add, "ultraNumericEditorSpacing").Text)));
            }
            finally
            {
                App.Do(() =>
                {
                    GlobalDataSets.DataSetHolePattern.SavedHolePattern.Rows.Find("Slip feet").Delete();
                    GlobalDataSets.SaveHolePatternData();
                });
            }
        }

        formChargeStandardMaintenance ChargeStandards(out DSChargeStandard ds)
        {
            App.NewDrawing(false);
            try { App.Type(eCommand.CommandDocumentChargeStandardEditor); }
            catch (Exception)
            {
                formChargeStandardMaintenance open = App.Do(() => Application.OpenForms.OfType<formChargeStandardMaintenance>().FirstOrDefault());
                if (open != null) Discard(open);
                throw;
            }
            formChargeStandardMaintenance f = App.Dialog<formChargeStandardMaintenance>();
            ds = App.Field<DSChargeStandard>(f, "mChargeStandardDataSet");
            return f;
        }

        /// <summary>Cancels the charge standard window, discarding the changes when asked.</summary>
        void Discard(formChargeStandardMaintenance f)
        {
            App.Click(f, "buttonCancel");
            if (App.ShowingMessage() != null) App.Message(DialogResult.OK);
        }

        [Fact]
        public void ChargeStandardMaintenance_DeletingATimingZone_RenumbersTheDecksZones()
        {
            DSChargeStandard ds;
            formChargeStandardMaintenance f = ChargeStandards(out ds);
            long[] zones = null;
            try
            {
            zones = App.Do(() =>
            {
                while (ds.ZTimingZone.Rows.Count < 3)
                {
                    DSChargeStandard.ZTimingZoneRow z = ds.ZTimingZone.NewZTimingZoneRow();
                    z.ZTimingZoneName = "Zone " + ds.ZTimingZone.Rows.Count;
                    ds.ZTimingZone.Rows.Add(z);
                }
                DSChargeStandard.ChargeStandardLengthRuleDeckRow[] decks = ds.ChargeStandardLengthRuleDeck.Cast<DSChargeStandard.ChargeStandardLengthRuleDeckRow>().Take(3).ToArray();
                Assert.Equal(3, decks.Length);
                for (int i = 0; i < 3; i++) decks[i].ZTimingZoneID = i;
                // the grid's delete of the second zone
                ds.ZTimingZone.Cast<DSChargeStandard.ZTimingZoneRow>().Single(z => z.ID == 1).Delete();
                return decks.Select(d => d.ZTimingZoneID).ToArray();
            });
            }
            finally { Discard(f); }
            // the deck of the deleted zone falls back to zone 0; the deck of zone 2 follows its zone, now 1
            Assert.Equal(new long[] { 0, 0, 1 }, zones);
        }

        [Fact]
        public void ChargeStandardMaintenance_CopyKeepsThePackagedExplosiveDiameter()
        {
            DSChargeStandard ds;
            formChargeStandardMaintenance f = ChargeStandards(out ds);
            double[] copied;
            try
            {
            long csid = App.Do(() =>
            {
                BindingSource bs = App.Field<BindingSource>(f, "bindingSourceChargeStandard");
                bs.Position = 0;
                DSChargeStandard.ChargeStandardRow cs = (DSChargeStandard.ChargeStandardRow)((System.Data.DataRowView)bs.Current).Row;
                foreach (var d in cs.GetChargeStandardLengthRuleRows().SelectMany(l => l.GetChargeStandardLengthRuleDeckRows()))
                    d.PackagedExplosiveDiameter = 64;
                return cs.CSID;
            });
            App.Click(f, "buttonCopyChargeStandard");
            copied = App.Do(() => ds.ChargeStandardLengthRuleDeck.Cast<DSChargeStandard.ChargeStandardLengthRuleDeckRow>()
                .Where(d => d.CSID != csid && d.CSID == ds.ChargeStandard.Cast<DSChargeStandard.ChargeStandardRow>().Max(c => c.CSID))
                .Select(d => d.PackagedExplosiveDiameter).ToArray());
            }
            finally { Discard(f); }
            Assert.NotEmpty(copied);
            Assert.All(copied, d => Assert.Equal(64, d));
        }

        [Fact]
        public void PowderFactorViewer_KeepsTheChosenHoleSize()
        {
            DSChargeStandard ds;
            formChargeStandardMaintenance f = ChargeStandards(out ds);
            UserControlChargeStandardEdit edit = App.Field<UserControlChargeStandardEdit>(f, "userControlChargeStandardEdit1");
            try
            {
                App.Do(() =>
                {
                    App.Field<BindingSource>(f, "bindingSourceChargeStandard").Position = 0;
                    // what a double click on the first standard's length in the list asks for: its editor
                    vdDocument lengths = App.Field<UserControlBaseDBvdDocument>(App.Field<UserControlChargeStandardList>(f, "userControlChargeStandardList1"),
                                                                               "userControlBaseDBvdDocument1").ActiveDocument;
                    Call(f, "userControlChargeStandardList1_OnChargeStandardEditRequest",
                         lengths.Model.Entities.Cast<VectorDraw.Professional.vdPrimaries.vdFigure>().OfType<bpChargeStandardLengthEdit>().First());
                });
                Assert.True(App.Do(() => edit.Visible));
                App.Click(App.Do(() => edit.Controls.Find("buttonPFCalc", true).First(c => c.Visible)));
                formChargeStandardPowderFactorViewer pf = App.Dialog<formChargeStandardPowderFactorViewer>();
                App.Do(() => App.Ctl<ComboBox>(pf, "comboBoxHoleSize").SelectedIndex = 8);   // 200 mm
                App.Click(pf, "buttonClose");
                Assert.Equal(200m, App.Do(() => edit.ChargeRow.PFHoleDiameter));
            }
            finally
            {
                if (App.Do(() => edit.Visible)) App.Click(edit, "buttonCancel");
                Discard(f);
            }
        }

        /// <summary>Types a value into a cell of the grid's active (else first) row as its user does (the cell's editor, then leaving it).</summary>
        void TypeInto(Infragistics.Win.UltraWinGrid.UltraGrid grid, string column, string text)
        {
            string caption = App.Do(() => grid.DisplayLayout.Bands[0].Columns[column].Header.Caption ?? column);
            App.Post(() =>
            {
                DataGridView v = Find<DataGridView>(grid);
                v.CurrentCell = (v.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == grid.ActiveRow) ?? v.Rows[0]).Cells[v.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == caption).Index];
                v.BeginEdit(true);
                v.EditingControl.Text = text;
                v.EndEdit();
            });
        }

        [Fact]
        public void ChargeStandardLengths_AFirstStartLengthBelowHalfAMetre_IsRefusedWithTheStartLengthMessage()
        {
            DSChargeStandard ds;
            formChargeStandardMaintenance f = ChargeStandards(out ds);
            try
            {
                // a new charge standard, without lengths yet, chosen in the list
                App.Do(() =>
                {
                    DSChargeStandard.ChargeStandardRow cs = ds.ChargeStandard.NewChargeStandardRow();
                    cs.CSName = "Slip lengths";
                    ds.ChargeStandard.Rows.Add(cs);
                    BindingSource bs = App.Field<BindingSource>(f, "bindingSourceChargeStandard");
                    bs.Position = bs.Find("CSName", "Slip lengths");
                });
                Infragistics.Win.UltraWinGrid.UltraGrid grid = App.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(
                    App.Field<UserControlChargeStandardList>(f, "userControlChargeStandardList1"), "ultraGridChargeStandardLengths");
                App.Click(App.Do(() => Find<Button>(grid)));
                Assert.True(App.Do(() => grid.Rows.Count == 1 && grid.Rows[0].IsAddRow));
                TypeInto(grid, "LengthEnd", "10");
                App.Settle();
                TypeInto(grid, "LengthStart", "0.3");
                Assert.Equal(App.Text("UCCSLStartLengthMustBeGreaterMsg") + 0.5.ToString(), App.Message());
            }
            finally { Discard(f); }
        }

        [Fact]
        public void ChargeStandardMaintenance_AddButton_AddsAStandard_NamedWithLengthsAndDecks_SavedWithTheDrawing()
        {
            DSChargeStandard ds;
            formChargeStandardMaintenance f = ChargeStandards(out ds);
            try
            {
                Infragistics.Win.UltraWinGrid.UltraGrid standards = App.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(f, "ultraGridChargeStandards");
                Button add = App.Do(() => Find<Button>(standards));
                Assert.True(add != null, "no add button");
                Assert.Equal(App.Text("UCSMGridChargeStandardAddNewText"), App.Do(() => add.Text));
                App.Click(add);
                TypeInto(standards, "CSName", "Added");
                App.Settle();
                Infragistics.Win.UltraWinGrid.UltraGrid lengths = App.Field<Infragistics.Win.UltraWinGrid.UltraGrid>(
                    App.Field<UserControlChargeStandardList>(f, "userControlChargeStandardList1"), "ultraGridChargeStandardLengths");
                App.Do(() => Find<DataGridView>(lengths).Focus());                 // on to its lengths: the new standard is kept
                App.Settle();
                Assert.Equal(3L, App.Do(() => ds.ChargeStandard.Single(r => r.CSName == "Added").CSID));
                App.Click(App.Do(() => Find<Button>(lengths)));
                TypeInto(lengths, "LengthEnd", "20");
                App.Settle();
                App.Do(() => App.Ctl<Button>(f, "buttonSave").Focus());            // leaving the grid keeps the length
                App.Click(f, "buttonSave");
            }
            catch (Exception) { Discard(f); throw; }
            Assert.Equal(new[] { 1, 2, 3 }, App.Do(() => App.Settings.ChargeStandardDataset.ChargeStandard.Select(r => (int)r.CSID).ToArray()));

            string file = App.File("added.alledex");
            App.Type(eCommand.CommandFileSaveAs);
            App.FileDialog(file);
            App.Type(eCommand.CommandWindowCloseAllWindows);
            App.Type(eCommand.CommandFileOpen);
            App.FileDialog(file);
            DSChargeStandard saved = App.Settings.ChargeStandardDataset;
            Assert.Equal("Added", App.Do(() => saved.ChargeStandard.Single(r => r.CSID == 3).CSName));
            Assert.Equal(new[] { 0.5, 20 }, App.Do(() => saved.ChargeStandardLengthRule.Where(r => r.CSID == 3).Select(r => new[] { r.LengthStart, r.LengthEnd }).Single()));
            Assert.NotEmpty(App.Do(() => saved.ChargeStandardLengthRuleDeck.Where(d => d.CSID == 3).ToArray()));
        }

        #endregion
    }
}
