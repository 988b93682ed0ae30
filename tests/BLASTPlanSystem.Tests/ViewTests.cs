// Layers and the View menu's show/hide toggles, the zoom and view commands, the properties window editing a hole, and
// printing to PDF.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.CustomControls;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Infragistics.Win.UltraWinEditors;
using VectorDraw.Geometry;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class ViewTests : AppTest
    {
        public ViewTests(App app) : base(app) { }

        bool Frozen(classLayers.eDefaultLayer layer) { return App.Do(() => App.Doc.Layers.FindName(layer.ToString()).Frozen); }
        bool Locked(classLayers.eDefaultLayer layer) { return App.Do(() => App.Doc.Layers.FindName(layer.ToString()).Lock); }

        [Fact]
        public void LayersDialog_SetsWhatIsShownAndEditable_OnlyOnOK()
        {
            Build.TiedRow(App);
            App.Type(eCommand.CommandDialogLayers);
            formLayers form = App.Dialog<formLayers>();
            App.Do(() =>
            {
                App.Ctl<CheckBox>(form, "checkBoxHoleTies").Checked = false;
                App.Ctl<CheckBox>(form, "checkBoxHolesEdit").Checked = false;
            });
            App.Click(form, "buttonCancel");
            Assert.False(Frozen(classLayers.eDefaultLayer.HoleTies));

            App.Type(eCommand.CommandDialogLayers);
            form = App.Dialog<formLayers>();
            App.Do(() =>
            {
                App.Ctl<CheckBox>(form, "checkBoxHoleTies").Checked = false;
                App.Ctl<CheckBox>(form, "checkBoxHolesEdit").Checked = false;
            });
            App.Ok(form);
            Assert.False(App.Settings.HoleTiesVisible);
            Assert.True(Frozen(classLayers.eDefaultLayer.HoleTies));
            Assert.False(App.Settings.HolesEditable);
            Assert.True(Locked(classLayers.eDefaultLayer.Holes));
        }

        [Fact]
        public void ViewHideCommands_ToggleTheirTextLayerAndMenuCheck_TieIdsByDrawingType()
        {
            App.NewDrawing(false);
            Assert.True(App.Do(() => App.MenuItem(eCommand.CommandViewHideHoleId).Checked));
            App.Menu(eCommand.CommandViewHideHoleId);
            Assert.True(Frozen(classLayers.eDefaultLayer.HoleText));
            Assert.False(App.Do(() => App.MenuItem(eCommand.CommandViewHideHoleId).Checked));
            App.Menu(eCommand.CommandViewHideHoleId);
            Assert.False(Frozen(classLayers.eDefaultLayer.HoleText));

            // tie ids: the product text of every tie in a non-electric drawing, the hookups themselves in an electronic one
            bool text = App.Settings.ShowAllHoleTieProductText;
            App.Type(eCommand.CommandViewHideHoleTieId);
            Assert.Equal(!text, App.Settings.ShowAllHoleTieProductText);
            Assert.True(App.Settings.HoleTiesVisible);
            App.NewDrawing(true);
            App.Type(eCommand.CommandViewHideHoleTieId);
            Assert.False(App.Settings.HoleTiesVisible);
            Assert.False(App.Settings.ShowAllHoleTieProductText);
        }

        [Fact]
        public void ZoomExtentsAndRotationPoint_CentreTheViewOnTheDrawingAndOnThePointPicked()
        {
            App.NewDrawing(false);
            Build.Holes(App, "1000,1000", "1040,1000", "1040,1020");
            App.Type(eCommand.CommandZoomExtents);
            // the whole drawing (holes and their texts) shows, a little smaller than the window, and fills most of it
            System.Drawing.Size s = App.Do(() => ((Control)App.Doc.ActionControl).ClientSize);
            Box b = App.Do(() => App.Doc.Model.Entities.GetBoundingBox(true, true));
            gPoint min = App.Do(() => App.Doc.World2PixelMatrix.Transform(b.Min)), max = App.Do(() => App.Doc.World2PixelMatrix.Transform(b.Max));
            Assert.InRange(min.x, 1, s.Width - 1);
            Assert.InRange(max.x, 1, s.Width - 1);
            Assert.InRange(max.y, 1, s.Height - 1);
            Assert.InRange(min.y, 1, s.Height - 1);
            Assert.True(max.x - min.x > s.Width / 2 || min.y - max.y > s.Height / 2, "the drawing fills the window");

            object snaps = App.Do(() => (object)App.Doc.osnapMode);
            App.Type(eCommand.CommandViewSetRotationPoint);
            App.Type("1040,1020");
            Assert.Equal(new gPoint(1040, 1020, 0), App.Do(() => App.Settings.RotationCentre));
            gPoint inView = App.Do(() => App.Doc.World2ViewMatrix.Transform(new gPoint(1040, 1020, 0)));
            Assert.Equal(0.0, inView.x, 6);
            Assert.Equal(0.0, inView.y, 6);
            Assert.Equal(snaps, App.Do(() => (object)App.Doc.osnapMode));       // the pick's own snaps are dropped again
        }

        /// <summary>Enters a value for a property of the selected object in the properties window, as the user types it.</summary>
        void Edit(string property, string value)
        {
            App.Do(() =>
            {
                PropertyGrid grid = App.Main.PropertiesWindow.PropertyGridMain;
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                GridItem item = All(root).First(g => g.PropertyDescriptor != null && g.PropertyDescriptor.Name == property);
                object[] args = { value, null };
                Assert.True((bool)item.GetType().GetMethod("SetValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(item, args), (string)args[1]);
            });
        }

        static IEnumerable<GridItem> All(GridItem g) { yield return g; foreach (GridItem c in g.GridItems) foreach (GridItem x in All(c)) yield return x; }

        List<string> Shown()
        {
            return App.Do(() =>
            {
                GridItem root = App.Main.PropertiesWindow.PropertyGridMain.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                return All(root).Where(g => g.PropertyDescriptor != null).Select(g => g.PropertyDescriptor.Name).ToList();
            });
        }

        [Fact]
        public void PropertiesWindow_EditsTheSelectedHole_AndTheChargeFollows_UndoneInOneStep()
        {
            App.NewDrawing(false);
            bpHole hole = Build.Holes(App, "0,0").Single();
            App.Select(hole);
            Assert.Same(hole, App.Do(() => App.Main.PropertiesWindow.PropertyGridMain.SelectedObject));
            Assert.Contains("AssignedProductData", Shown());
            Assert.DoesNotContain("HoleXYZone", Shown());                     // no XY zones in a non-electric drawing

            Edit("HoleLength", "24");
            Assert.Equal(24.0, App.Do(() => hole.HoleLength));
            Assert.Equal(new[] { 24.0 }, App.Do(() => hole.DeckArrayLengths.Cast<double>().ToArray()));
            Assert.Equal(-24.0, App.Do(() => hole.HoleToePoint.z), 6);
            App.Type(eCommand.CommandEditUndo);
            Assert.Equal(15.0, App.Do(() => hole.HoleLength));

            App.NewDrawing(true);
            bpHole electronic = Build.Holes(App, "0,0").Single();
            App.Select(electronic);
            Assert.DoesNotContain("AssignedProductData", Shown());            // electronic holes take no product
            Assert.DoesNotContain("InHoleDelayTimeDisplay", Shown());
        }

        [Fact]
        public void ClickingFigures_ShowsHolesInThePropertiesWindow_EmptyGroundEmptiesIt_AndADeckInTheChargeStandardEditor()
        {
            App.NewDrawing(false);
            List<bpHole> h = Build.Holes(App, "0,0", "10,0");
            App.Type(eCommand.CommandZoomExtents);
            VectorDraw.Professional.Control.VectorDrawBaseControl control = App.Drawing.vdScrollableControlBase.BaseControl;
            App.Mouse(control, MouseButtons.Left, 0, 0);
            Assert.Same(h[0], App.Do(() => App.Main.PropertiesWindow.PropertyGridMain.SelectedObject));
            App.Mouse(control, MouseButtons.Left, 10, 0);
            VectorDraw.Professional.vdCollections.vdSelection shown = App.Do(() => App.Main.PropertyDisplayObject as VectorDraw.Professional.vdCollections.vdSelection);
            Assert.Equal(h, App.Do(() => shown.Cast<object>().ToList()));
            App.Mouse(control, MouseButtons.Left, 5, 4);
            Assert.IsType<bpDocumentSettings>(App.Do(() => App.Main.PropertyDisplayObject));
            Assert.Empty(App.Do(() => App.Drawing.GetGripSelection(false).Cast<object>().ToList()));

            // the charge standard editor of the first standard's length, as a double click in the list asks for it
            App.Type(eCommand.CommandDocumentChargeStandardEditor);
            formChargeStandardMaintenance form = App.Dialog<formChargeStandardMaintenance>();
            UserControlChargeStandardEdit edit = App.Field<UserControlChargeStandardEdit>(form, "userControlChargeStandardEdit1");
            App.Do(() => form.GetType().GetMethod("userControlChargeStandardList1_OnChargeStandardEditRequest", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[]
            {
                App.Field<UserControlBaseDBvdDocument>(App.Field<UserControlChargeStandardList>(form, "userControlChargeStandardList1"), "userControlBaseDBvdDocument1")
                    .ActiveDocument.Model.Entities.Cast<object>().OfType<bpChargeStandardLengthEdit>().First()
            }));
            UserControlBaseDBvdDocument editor = App.Field<UserControlBaseDBvdDocument>(edit, "userControlBaseDBvdDocument1");
            bpChargeStandardLengthEditDeck deck = App.Do(() => editor.ActiveDocument.Model.Entities.Cast<object>().OfType<bpChargeStandardLengthEditDeck>().First());
            gPoint middle = App.Do(() => deck.BoundingBox.MidPoint);
            App.Mouse(editor.ScrollableControl.BaseControl, MouseButtons.Left, middle.x, middle.y);
            Assert.Same(deck, App.Do(() => App.Field<UserControlChargeStandardEditDeckProperties>(edit, "userControlChargeStandardEditDeckProperties1").Deck));
            App.Click(edit, "buttonCancel");
            App.Click(form, "buttonCancel");
            if (App.ShowingMessage() != null) App.Message(DialogResult.OK);
        }

        [Fact]
        public void PrintCommand_PrintsEachPageToOnePdf_AndEndsThePrintMode()
        {
            Build.TiedRow(App);
            App.Type(eCommand.CommandFilePrint);
            Assert.True(App.Do(() => App.Settings.Printing.InMode));
            formPrintSelectPrinterPaperScale w = App.Main.PrintSelectWindow;
            App.Click(w, "buttonPagesAdd");
            Assert.Equal(2, App.Do(() => App.Settings.Printing.PrintPageList.Count));
            Assert.Equal(2, App.All<bpPrintBox>().Count);
            App.Click(w, "radioButtonPrintToPDF");
            string file = App.File("plan-print.pdf");
            App.Click(w, "buttonPrint");
            App.FileDialog(file);
            App.WaitUntil(() => !App.Settings.Printing.InMode || App.ShowingMessage() != null, "the print to end");
            if (App.ShowingMessage() != null)                                  // no PDF viewer here to open it
                Assert.StartsWith(App.Text("PrintingErrorCannotOpenPDF"), App.Message());
            App.WaitUntil(() => !App.Settings.Printing.InMode, "the print mode to end");
            Assert.Contains("/Count 2", File.ReadAllText(file));
            Assert.True(Frozen(classLayers.eDefaultLayer.PrintingBoxLayer));   // the pages' boxes stay in the drawing, hidden
            Assert.Equal(2, App.All<bpPrintBox>().Count);
        }
    }
}
