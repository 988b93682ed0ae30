// New, save, open and close drawings; the window, help and permission rules around them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class FileTests : AppTest
    {
        public FileTests(App app) : base(app) { }

        int Drawings { get { return App.Do(() => App.Main.MdiChildren.Length); } }

        [Theory]
        [InlineData(eCommand.CommandFileNewSurfaceNonElectric, GlobalDefines.eDocumentType.SurfaceNonElectric)]
        [InlineData(eCommand.CommandFileNewSurfaceElectronic, GlobalDefines.eDocumentType.SurfaceElectronic)]
        public void NewDrawingCommands_OpenADrawingOfTheirTypeWithTheDefaultLayers(eCommand command, GlobalDefines.eDocumentType type)
        {
            App.Type(command);
            Assert.Equal(1, Drawings);
            Assert.Equal(type, App.Settings.DocumentType);
            foreach (classLayers.eDefaultLayer layer in System.Enum.GetValues(typeof(classLayers.eDefaultLayer)))
                Assert.True(App.Do(() => App.Doc.Layers.FindName(layer.ToString()) != null), "layer " + layer);
            Assert.False(App.Do(() => App.Doc.IsModified));
        }

        [Fact]
        public void FileNewCommand_AsksForTheDrawingType()
        {
            App.Type(eCommand.CommandFileNew);
            formSelectNewDocumentType form = App.Dialog<formSelectNewDocumentType>();
            App.Click(form, "buttonElectric");
            Assert.Equal(1, Drawings);
            Assert.Equal(GlobalDefines.eDocumentType.SurfaceElectronic, App.Settings.DocumentType);
        }

        [Fact]
        public void SaveAsAndOpen_BringBackTheDrawing()
        {
            List<bpHole> holes = Build.TiedRow(App);
            App.Do(() => holes[1].HoleLength = 12.5);
            string file = App.File("roundtrip.alledex");
            App.Type(eCommand.CommandFileSaveAs);
            App.FileDialog(file);
            Assert.True(File.Exists(file));
            Assert.False(App.Do(() => App.Doc.IsModified));
            Assert.Contains(file, App.Do(() => App.Main.RecentFiles.ToList()));

            App.Type(eCommand.CommandWindowCloseAllWindows);
            Assert.Equal(0, Drawings);
            App.Type(eCommand.CommandFileOpen);
            App.FileDialog(file);

            Assert.Equal(1, Drawings);
            Assert.Equal(GlobalDefines.eDocumentType.SurfaceNonElectric, App.Settings.DocumentType);
            Dictionary<string, bpHole> byId = App.Holes().ToDictionary(h => App.Do(() => h.HoleId));
            Assert.Equal(new[] { "A01", "A02", "A03" }, byId.Keys.OrderBy(k => k));
            Assert.Equal(5.0, App.Do(() => byId["A02"].Origin.x), 6);
            Assert.Equal(12.5, App.Do(() => byId["A02"].HoleLength), 6);
            List<bpHoleTie> ties = App.All<bpHoleTie>();
            App.Do(() => App.Doc.Update());
            Assert.Equal(2, ties.Count);
            Assert.Contains(ties, t => App.Do(() => t.HoleStart == byId["A01"] && t.HoleEnd == byId["A02"] && t.ProductData.ProductId == "17"));
            Assert.Contains(ties, t => App.Do(() => t.HoleStart == byId["A02"] && t.HoleEnd == byId["A03"] && t.ProductData.ProductId == "42"));
            Assert.Same(byId["A01"], App.Do(() => App.All<bpInitiationPoint>().Single().Hole));
            App.Do(() => App.Settings.BlastSets.GetOkToCalc(App.Doc, true));
            Assert.Equal(59, App.Do(() => byId["A03"].SurfaceFiringTime));
        }

        [Fact]
        public void SaveCommand_AsksForANameFirst_ThenKeepsTheOldFileAsABackup()
        {
            App.NewDrawing(true);
            Build.Holes(App, "0,0");
            string file = App.File("saved.alledex");
            App.Type(eCommand.CommandFileSave);
            App.FileDialog(file);
            Assert.True(File.Exists(file));

            Build.Holes(App, false, "5,0");
            App.Type(eCommand.CommandFileSave);
            Assert.True(File.Exists(App.File("saved_BAK.alledex")));
            Assert.True(new FileInfo(file).Length > new FileInfo(App.File("saved_BAK.alledex")).Length);
        }

        [Fact]
        public void OpenCommand_OffersACopyOfADrawingAlreadyOpen()
        {
            App.NewDrawing(true);
            string file = App.File("twice.alledex");
            App.Type(eCommand.CommandFileSaveAs);
            App.FileDialog(file);
            App.Type(eCommand.CommandFileOpen);
            App.FileDialog(file);
            string text = App.Message(DialogResult.Yes);

            // (the program joins the folder and the name with a backslash: Mono's path mapping reads it as a slash)
            string copy = App.File("twice-1.alledex");
            Assert.Contains(copy, text.Replace('\\', '/'));
            Assert.True(File.Exists(copy));
            Assert.Equal(2, Drawings);
            Assert.Equal(copy, App.Do(() => App.Doc.FileName).Replace('\\', '/'));
        }

        [Fact]
        public void OpenCommand_ReportsAFileThatIsNoDrawing_AndLeavesNoWindow()
        {
            string file = App.File("broken.alledex");
            File.WriteAllText(file, "not a drawing");
            App.Type(eCommand.CommandFileOpen);
            App.FileDialog(file);
            string text = App.Message();
            Assert.Contains("broken.alledex", text);
            App.Settle();
            Assert.Equal(0, Drawings);
        }

        [Fact]
        public void CloseAllWindowsCommand_AsksToSaveAChangedDrawing()
        {
            App.NewDrawing(true);
            App.NewDrawing(false);
            Build.Holes(App, "0,0");
            App.Type(eCommand.CommandWindowCloseAllWindows);
            App.Message(DialogResult.No);
            App.Settle();
            Assert.Equal(0, Drawings);
            Assert.Null(App.ShowingMessage());
        }

        [Fact]
        public void Commands_NeedingADrawing_AreIgnoredWithoutOne_AndOutsideTheirModes()
        {
            App.Type(eCommand.CommandDrawHole);
            Assert.False(App.Showing<formAddHole>());

            Build.TiedRow(App);
            App.Type(eCommand.CommandCalculateFiringSimulation);
            Assert.True(App.Do(() => App.Settings.Playback.InMode));
            App.Type(eCommand.CommandDrawHole);
            Assert.False(App.Showing<formAddHole>());
            Assert.Equal(3, App.Holes().Count);
        }

        [Fact]
        public void HelpAboutCommand_ShowsTheAboutBox()
        {
            App.Type(eCommand.CommandHelpAbout);
            Form about = App.Dialog<formAbout>();
            App.Do(() => about.Close());
            App.Settle();
            Assert.False(App.Showing<formAbout>());
        }
    }
}
