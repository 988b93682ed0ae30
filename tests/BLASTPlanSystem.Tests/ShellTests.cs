// The main window's own jobs: window arrangement, recent files, the ortho and ruler toggles of the status strip, the
// start-up drill-pattern import; and the print window's layout jobs (print scale, title block, its files).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Startup;
using VectorDraw.Professional.Control;
using Infragistics.Win.UltraWinEditors;
using VectorDraw.Professional.vdFigures;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ShellTests : AppTest
    {
        public ShellTests(App app) : base(app) { }

        Rectangle[] Windows() { return App.Do(() => App.Main.MdiChildren.Select(f => f.Bounds).OrderBy(b => b.X).ThenBy(b => b.Y).ToArray()); }

        [Fact]
        public void WindowCommands_TileSideBySide_Stacked_AndCascade()
        {
            App.NewDrawing(false);
            App.NewDrawing(true);
            App.Type(eCommand.CommandWindowTileVertical);
            Rectangle[] w = Windows();
            Assert.Equal(w[0].Top, w[1].Top);
            Assert.Equal(w[0].Height, w[1].Height);
            Assert.True(w[0].Right <= w[1].Left, "side by side");

            App.Type(eCommand.CommandWindowTileHorizontal);
            w = Windows();
            Assert.Equal(w[0].Left, w[1].Left);
            Assert.Equal(w[0].Width, w[1].Width);
            Assert.True(w[0].Bottom <= w[1].Top, "one above the other");

            App.Type(eCommand.CommandWindowCascade);
            w = Windows();
            Assert.True(w[1].Left > w[0].Left && w[1].Top > w[0].Top, "each window a step right and down of the last");
            Assert.True(w[1].Top < w[0].Bottom, "overlapping");
        }

        [Fact]
        public void RecentFilesMenu_ListsASavedDrawing_AndPickingItReopensIt()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0");
            string file = App.File("recent.alledex");
            App.Type(eCommand.CommandFileSaveAs);
            App.FileDialog(file);
            App.Type(eCommand.CommandWindowCloseAllWindows);

            ToolStripMenuItem recent = App.Do(() => (ToolStripMenuItem)((ToolStripMenuItem)App.Main.MainMenuStrip.Items.Find(App.Text("MENU_NAME_FILE"), false)[0])
                .DropDownItems.Find(App.Text("SUBMENU_NAME_RECENT_FILES"), false)[0]);
            ToolStripItem item = App.Do(() => recent.DropDownItems.Cast<ToolStripItem>().First());
            Assert.Equal(file, App.Do(() => item.Text));
            App.Post(() => item.PerformClick());
            App.Settle();
            Assert.Equal(1, App.Do(() => App.Main.MdiChildren.Length));
            Assert.Equal(file, App.Do(() => App.Doc.FileName).Replace('\\', '/'));
            Assert.Single(App.Holes());
        }

        void Press(string button)
        {
            ToolStripButton b = App.Field<ToolStripButton>(App.Main, button);
            App.Post(() => b.PerformClick());
            App.Settle();
        }

        string ButtonText(string button) { return App.Do(() => App.Field<ToolStripButton>(App.Main, button).Text); }

        [Fact]
        public void OrthoButton_TogglesTheDrawingsOrthoMode_AndShowsIt()
        {
            App.NewDrawing(false);
            Press("toolOrtho");
            Assert.True(App.Do(() => App.Doc.OrthoMode));
            Assert.Equal(App.Text("OrthoOnText"), ButtonText("toolOrtho"));
            Press("toolOrtho");
            Assert.False(App.Do(() => App.Doc.OrthoMode));
            Assert.Equal(App.Text("OrthoOffText"), ButtonText("toolOrtho"));
        }

        [Fact]
        public void RulerButton_TogglesTheDrawingsRulerState_AndShowsIt()
        {
            App.NewDrawing(false);
            bool before = App.Settings.RulerState;
            Press("toolRuler");
            Assert.Equal(!before, App.Settings.RulerState);
            Assert.Equal(App.Text(before ? "RulerOffText" : "RulerOnText"), ButtonText("toolRuler"));
            Press("toolRuler");
            Assert.Equal(before, App.Settings.RulerState);
        }

        /// <summary>
        /// The main form started with a file and the CSV-import flag posts this command on its new drawing; the fixture's
        /// one main form was started without a file, so the test gives it the file as that constructor does.
        /// </summary>
        [Fact]
        public void StartupDrillPatternImport_ImportsTheInitialFile_AndNamesTheDrawingAfterIt()
        {
            string file = App.File("startup.csv");
            File.WriteAllLines(file, new[]
            {
                "Z,3,Lower,0,255,0",
                "H,0,S1,1,0,0,1,0,0,0,0,0,0,0,0,12,115",
                "D,0,0,1,4,0.85,3,0,12,0,1",
                "P,0,0,0.5,25,,,",
                "H,1,S2,1,0,0,1,5,0,0,0,0,0,0,0,12,115",
                "D,1,0,1,4,0.85,3,0,12,0,1",
                "P,1,0,0.5,25,,,",
            });
            App.NewDrawing(true);
            App.Do(() => App.Main.InitialFile = file);
            try { App.Type(eCommand.CommandStartupDrillPatternImport); }
            finally { App.Do(() => App.Main.InitialFile = string.Empty); }

            Assert.Equal(new[] { "S1", "S2" }, App.Holes().Select(h => App.Do(() => h.HoleId)).OrderBy(x => x));
            Assert.Equal("startup.alledex", App.Do(() => App.Doc.FileName));
            Assert.Equal("startup.alledex", App.Drawing.Text);
        }

        // the command line Mono hands the program (Environment.GetCommandLineArgs): the runtime's own entry for embedders
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] argv);

        /// <summary>What the start takes from its command line (file name, CSV-import flag), as if started with the arguments.</summary>
        static object[] StartArguments(params string[] args)
        {
            string[] runner = Environment.GetCommandLineArgs();
            object[] result = new object[2];
            mono_runtime_set_main_args(args.Length + 1, new[] { "BLASTPlanSystem.exe" }.Concat(args).ToArray());
            try { typeof(classProgramStartup).GetMethod("ProcessCmdLineArgs", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, result); }
            finally { mono_runtime_set_main_args(runner.Length, runner); }
            return result;
        }

        /// <summary>The files are named as in the folder the program starts in ("/" begins a switch).</summary>
        [Fact]
        public void StartArguments_HandTheGivenDrawingOrCsvFileToTheMainWindow_WhichOpensIt()
        {
            App.NewDrawing(false);
            Build.Holes(App, "0,0", "5,0");
            App.Type(eCommand.CommandFileSaveAs);
            App.FileDialog(App.File("start.alledex"));
            App.Type(eCommand.CommandWindowCloseAllWindows);
            File.WriteAllText(App.File("start.csv"), "H,0,S1,1,0,0,1,0,0,0,0,0,0,0,0,12,115\n");
            string folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = App.Dir;
            try
            {
                Assert.Equal(new object[] { "start.csv", true }, StartArguments("/IMPORTDRILLCSV", "start.csv"));
                object[] start = StartArguments("start.alledex");
                Assert.Equal(new object[] { "start.alledex", false }, start);

                // the main window started with that file loads it as it opens
                App.NewDrawing(false);
                App.Do(() => App.Main.InitialFile = (string)start[0]);
                App.Type(App.Text("CommandStartupInitialFileLoad"));
                Assert.Equal(2, App.Holes().Count);
                Assert.Equal("start.alledex", Path.GetFileName(App.Do(() => App.Doc.FileName).Replace('\\', '/')));
            }
            finally { Environment.CurrentDirectory = folder; }
        }

        [Fact]
        public void DrawingWindow_ShowsTheCursorsCoordinates_AndItsOwnOrthoAndRulerStateOnActivation()
        {
            App.NewDrawing(false);
            formMDIDrawing off = App.Drawing;
            App.Do(() => { App.Doc.OrthoMode = false; App.Settings.RulerState = false; });
            App.NewDrawing(false);
            formMDIDrawing on = App.Drawing;
            App.Do(() => { App.Doc.OrthoMode = true; App.Settings.RulerState = true; });

            VectorDrawBaseControl control = on.vdScrollableControlBase.BaseControl;
            double pixel = App.Do(() => control.ActiveDocument.CursorPos(new Point(1, 0)).Distance2D(control.ActiveDocument.CursorPos(Point.Empty)));
            foreach (double[] p in new[] { new[] { 3.0, 4.0 }, new[] { -20.0, 7.5 } })
            {
                App.Mouse(control, MouseButtons.None, p[0], p[1]);
                double[] shown = App.Do(() => App.Field<ToolStripLabel>(App.Main, "CoordDisplay").Text).Split(',').Select(double.Parse).ToArray();
                Assert.Equal(3, shown.Length);
                Assert.True(Math.Abs(shown[0] - p[0]) <= pixel && Math.Abs(shown[1] - p[1]) <= pixel, "shown " + string.Join(";", shown));
            }

            foreach (formMDIDrawing d in new[] { off, on, off })
            {
                App.Do(() => d.Activate());
                App.Settle();
                bool state = d == on;
                Assert.Equal(state, App.Do(() => App.Field<ToolStripButton>(App.Main, "toolOrtho").Checked));
                Assert.Equal(App.Text(state ? "OrthoOnText" : "OrthoOffText"), ButtonText("toolOrtho"));
                Assert.Equal(state, App.Do(() => App.Field<ToolStripButton>(App.Main, "toolRuler").Checked));
                Assert.Equal(App.Text(state ? "RulerOnText" : "RulerOffText"), ButtonText("toolRuler"));
            }
        }

        formPrintSelectPrinterPaperScale PrintMode()
        {
            Build.TiedRow(App);
            App.Type(eCommand.CommandFilePrint);
            Assert.True(App.Do(() => App.Settings.Printing.InMode));
            return App.Main.PrintSelectWindow;
        }

        [Fact]
        public void PrintScaleApply_SetsTheScale_AndSizesThePrintBoxToIt()
        {
            formPrintSelectPrinterPaperScale w = PrintMode();
            bpPrintBox box = App.All<bpPrintBox>().Single();
            double scale = App.Settings.PrintScale, height = App.Do(() => box.Height);
            App.Do(() => App.Ctl<UltraNumericEditor>(w, "ultraNumericEditorScale").Value = (int)scale * 2);
            Assert.Equal(scale, App.Settings.PrintScale);                   // nothing until Apply
            App.Click(w, "buttonApplyScale");
            Assert.Equal(scale * 2, App.Settings.PrintScale);
            Assert.Equal(height * 2, App.Do(() => box.Height), 6);
        }

        /// <summary>The title block text of the first print page's layout labelled so.</summary>
        string LayoutText(string label)
        {
            return App.Do(() => App.Settings.Printing.PrintPageList[0].PrintLayout.Entities.Cast<object>().OfType<vdText>().Single(t => t.Label == label && !t.Deleted).TextString);
        }

        formPrintBorderItemsEdit EditBorderItems(formPrintSelectPrinterPaperScale w)
        {
            App.Post(() => App.Ctl<Button>(w, "buttonEditBorderItems").PerformClick());
            return App.Dialog<formPrintBorderItemsEdit>();
        }

        [Fact]
        public void BorderItemsOK_WritesTheTitleBlock_AndThePageShowsIt()
        {
            formPrintSelectPrinterPaperScale w = PrintMode();
            formPrintBorderItemsEdit form = EditBorderItems(w);
            App.Do(() =>
            {
                App.Ctl<TextBox>(form, "textBoxText1").Text = "Pit 7 east";
                App.Ctl<TextBox>(form, "textBoxHeading1").Text = "SITE";
                App.Ctl<CheckBox>(form, "checkBoxHeadingShow1").Checked = true;
            });
            App.Ok(form);
            App.WaitUntil(() => !form.Visible, "the border items dialog to close");
            App.Settle();
            Assert.Equal("Pit 7 east", App.Settings.PrintBorderText1);
            Assert.Equal("Pit 7 east", LayoutText("TEXT_1"));
            Assert.Equal("SITE", LayoutText("HEADING_1"));
        }

        [Fact]
        public void BorderItemsFile_SavesTheTitleBlockTexts_AndLoadsThemBack()
        {
            formPrintSelectPrinterPaperScale w = PrintMode();
            formPrintBorderItemsEdit form = EditBorderItems(w);
            TextBox text = App.Ctl<TextBox>(form, "textBoxText1");
            CheckBox show = App.Ctl<CheckBox>(form, "checkBoxHeadingShow1");
            App.Do(() => { text.Text = "Bench 12"; show.Checked = true; });
            string file = App.File("title.btb");
            App.Click(form, "buttonSaveToFile");
            App.FileDialog(file);
            Assert.True(File.Exists(file));

            App.Do(() => { text.Text = "changed"; show.Checked = false; });
            App.Click(form, "buttonLoadFromFile");
            App.FileDialog(file);
            App.WaitUntil(() => text.Text == "Bench 12", "the texts loaded from the file");
            Assert.True(App.Do(() => show.Checked));
            App.Click(form, "buttonCancel");
        }

        [Fact]
        public void PdfPaperChoice_OffersThePdfSizes_AndSetsThePageToTheOneChosen()
        {
            formPrintSelectPrinterPaperScale w = PrintMode();
            bpPrintBox box = App.All<bpPrintBox>().Single();
            App.Click(w, "radioButtonPrintToPDF");
            ComboBox paper = App.Ctl<ComboBox>(w, "comboBoxPaperSize");
            Assert.Equal(new[] { "A4", "A3", "Letter" }, App.Do(() => paper.Items.Cast<string>().ToArray()));
            App.Do(() => paper.SelectedIndex = 0);
            double a4 = App.Do(() => box.Height);
            App.Do(() => paper.SelectedIndex = 1);
            Assert.Equal("A3", App.Do(() => App.Settings.Printing.PDFPaperSize));
            Assert.True(App.Do(() => App.Settings.Printing.PDFPrinting));
            Assert.True(App.Do(() => box.Height) > a4, "a larger sheet takes in more of the drawing");
        }

        [Fact]
        public void PrintPagesDelete_RemovesTheSelectedPage_AndRenumbersTheRest_ButNeverTheFirst()
        {
            formPrintSelectPrinterPaperScale w = PrintMode();
            App.Click(w, "buttonPagesAdd");
            App.Click(w, "buttonPagesAdd");
            ListBox pages = App.Ctl<ListBox>(w, "listBoxPages");
            App.Do(() => pages.SelectedIndex = 1);
            App.Click(w, "buttonPagesDelete");
            Assert.Equal(new[] { 1, 2 }, App.Do(() => App.Settings.Printing.PrintPageList.Select(p => p.PageNumber).ToArray()));
            Assert.Equal(2, App.All<bpPrintBox>().Count);
            Assert.Equal(2, App.Do(() => pages.Items.Count));

            App.Do(() => pages.SelectedIndex = 0);
            App.Click(w, "buttonPagesDelete");
            Assert.Equal(2, App.Do(() => App.Settings.Printing.PrintPageList.Count));
        }

        [Fact]
        public void BorderItemsGlobalDefault_IsSetFromTheDialog_AndResetBringsItBack()
        {
            string saved = BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText1;
            try
            {
                formPrintBorderItemsEdit form = EditBorderItems(PrintMode());
                TextBox text = App.Ctl<TextBox>(form, "textBoxText1");
                App.Do(() => text.Text = "Quarry default");
                App.Click(form, "buttonSetAsGlobalDefault");
                Assert.Equal("Quarry default", App.Do(() => BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText1));
                App.Do(() => text.Text = "this drawing only");
                App.Click(form, "buttonResetToGlobalDefault");
                Assert.Equal("Quarry default", App.Do(() => text.Text));
                App.Click(form, "buttonCancel");
            }
            finally
            {
                App.Do(() => { BLASTPlanSystem.Globals.GlobalSettingsManager.GlobalSettings.PrintBorderText1 = saved; BLASTPlanSystem.Globals.GlobalSettingsManager.Save(); });
            }
        }
    }
}
