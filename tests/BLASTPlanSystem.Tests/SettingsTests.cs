// Settings: the global settings dialog, a drawing's advanced settings (with the blaster check), saved hole patterns and
// hole defaults.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace BLASTPlanSystem.Tests
{
    public class SettingsTests : AppTest
    {
        public SettingsTests(App app) : base(app) { }

        /// <summary>A copy of the global settings (the dialog writes them all back), to put back after the test.</summary>
        static GlobalSettings Copy(GlobalSettings gs)
        {
            var f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var m = new System.IO.MemoryStream())
            {
                f.Serialize(m, gs);
                m.Position = 0;
                return (GlobalSettings)f.Deserialize(m);
            }
        }

        [Fact]
        public void GlobalSettingsCommand_SavesTheChangedDefaults()
        {
            GlobalSettings before = Copy(GlobalSettingsManager.GlobalSettings);
            try
            {
                App.Type(eCommand.CommandGlobalSettings);
                formGlobalSettings form = App.Dialog<formGlobalSettings>();
                App.Do(() =>
                {
                    App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorDefaultContourInterval").Value = 37;
                    App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorHoleTieLineWidth").Value = 3;
                });
                App.Ok(form);
                GlobalSettings gs = GlobalSettingsManager.GlobalSettings;
                Assert.Equal(37, gs.DefaultContourInterval);
                Assert.Equal(3, gs.HoleTieLineWidth);
                Assert.Equal(before.DefaultHoleDefaultProductId, gs.DefaultHoleDefaultProductId);
                // saved in the user's settings (the program keeps its Settings class to itself)
                Type settings = typeof(formBLASTPlanMain).Assembly.GetType("BLASTPlanSystem.Properties.Settings");
                object store = settings.GetProperty("Default").GetValue(null, null);
                Assert.Contains(">37<", (string)settings.GetProperty("GlobalSettings").GetValue(store, null));
                // a new drawing starts from them
                App.NewDrawing(false);
                Assert.Equal(37, App.Do(() => App.Settings.ContourInterval));
            }
            finally
            {
                App.Do(() =>
                {
                    GlobalSettingsManager.GlobalSettings = before;
                    GlobalSettingsManager.Save();
                });
            }
        }

        [Fact]
        public void AdvancedDocumentSettings_ChangeTheDrawingsUnitsDropTypeAndReliefStep()
        {
            App.NewDrawing(false);
            App.Type(eCommand.CommandAdvancedDocumentSettings);
            formAdvancedDocumentSettings form = App.Dialog<formAdvancedDocumentSettings>();
            App.Do(() =>
            {
                App.Ctl<ComboBox>(form, "comboBoxDefaultMeasurementUnits").SelectedIndex = 1;
                App.Ctl<RadioButton>(form, "radioButtonDropAngle").Checked = true;
                App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorReliefStepsMilliseconds").Value = 7;
            });
            App.Ok(form);
            Assert.Equal(GlobalDefines.eMeasurementUnits.Feet, App.Do(() => App.Settings.MeasurementUnits));
            Assert.Equal(eHoleDropType.Angle, App.Do(() => App.Settings.DefaultHoleDropType));
            Assert.Equal(7, App.Do(() => App.Settings.ReliefMillisecondStep));
        }

        [Fact]
        public void AdvancedDocumentSettings_RefuseABlasterTooSmallForTheWiringPaths()
        {
            App.NewDrawing(true);
            App.Do(() =>
            {
                App.Settings.ElectronicDetonatorType = GlobalDefines.eElectronicDetonatorType.Galmevo;
                App.Settings.GalmevoBlasterType = GlobalDefines.eGalmevoBlaster.Blaster1600;   // 8 paths
            });
            Build.Holes(App, "0,0", "5,0", "0,20", "5,20", "0,40", "5,40");
            foreach (string y in new[] { "0", "20", "40" })
            {
                App.Type(eCommand.CommandDrawWireUp);
                App.Answer("0," + y, "5," + y, "");
            }
            Assert.Equal(3, App.Do(() => App.Settings.HookupSequences.WiringPathCount));

            App.Type(eCommand.CommandAdvancedDocumentSettings);
            formAdvancedDocumentSettings form = App.Dialog<formAdvancedDocumentSettings>();
            Assert.True(App.Do(() => App.Ctl<GroupBox>(form, "gbGalmevoBlasterModel").Visible));
            App.Do(() => App.Ctl<ComboBox>(form, "cbGalmevoBlaster").SelectedIndex = (int)GlobalDefines.eGalmevoBlaster.Blaster400);   // 2 paths
            App.Ok(form);
            Assert.StartsWith(App.Text("ExpORBlastModelInsufficientMsg"), App.Message());
            // the dialog stays open for another choice, but not under Mono: there OK's DialogResult closes the dialog
            // before its click handler runs, and the handler's DialogResult.None comes too late
            if (App.Showing<formAdvancedDocumentSettings>()) App.Click(form, "buttonCancel");
            Assert.Equal(GlobalDefines.eGalmevoBlaster.Blaster1600, App.Do(() => App.Settings.GalmevoBlasterType));
            Assert.Equal(3, App.Do(() => App.Settings.HookupSequences.WiringPathCount));
        }

        [Fact]
        public void HolePatternDialog_SavesAPatternUnderAName_LoadsItBack_AndSetsItAsTheDefault()
        {
            GlobalSettings before = Copy(GlobalSettingsManager.GlobalSettings);
            GlobalSettings gs = GlobalSettingsManager.GlobalSettings;
            try
            {
                App.NewDrawing(true);
                App.Type(eCommand.CommandDrawHolePattern);
                formAddHolePattern form = App.Dialog<formAddHolePattern>();
                App.Do(() =>
                {
                    App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorBurden").Value = 3.5;
                    App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorSpacing").Value = 4.5;
                    App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorRows").Value = 4;
                    App.Ctl<RadioButton>(form, "radioButtonPatternStaggerRight").Checked = true;
                });
                App.Click(form, "buttonSavePattern");
                formSavePatternGetName name = App.Dialog<formSavePatternGetName>();
                App.Do(() => name.textBoxHolePatternName.Text = "Bänk 4");
                App.Ok(name);
                App.WaitUntil(() => name.IsDisposed, "the pattern saved");
                Assert.NotNull(App.Do(() => GlobalDataSets.DataSetHolePattern.SavedHolePattern.Rows.Find("Bänk 4")));
                Assert.Contains("Bänk 4", gs.SavedHolePatterns);

                App.Do(() =>
                {
                    App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorBurden").Value = 9.0;
                    App.Ctl<RadioButton>(form, "radioButtonPatternSquare").Checked = true;
                });
                App.Click(form, "buttonLoadPattern");
                formSavedHolePatterns list = App.Dialog<formSavedHolePatterns>();
                BindingSource patterns = App.Field<BindingSource>(list, "bindingSourceHolePattern");
                App.Do(() => patterns.Position = patterns.Find("PatternName", "Bänk 4"));
                App.Click(list, "buttonSelect");
                App.WaitUntil(() => list.IsDisposed, "the pattern taken over");    // Mono hides the dialog before it returns
                Assert.Equal(3.5, App.Do(() => (double)App.Ctl<UltraNumericEditor>(form, "ultraNumericEditorBurden").Value), 6);
                Assert.True(App.Do(() => App.Ctl<RadioButton>(form, "radioButtonPatternStaggerRight").Checked));

                App.Click(form, "buttonSetDefault");
                Assert.Equal(3.5, gs.DefaultHoleBurden, 6);
                Assert.Equal(4.5, App.Do(() => App.Settings.DefaultHoleSpacing), 6);
                App.Do(() => form.DialogResult = DialogResult.Cancel);
            }
            finally
            {
                App.Do(() =>
                {
                    GlobalSettingsManager.GlobalSettings = before;
                    System.Data.DataRow row = GlobalDataSets.DataSetHolePattern.SavedHolePattern.Rows.Find("Bänk 4");
                    if (row != null) row.Delete();
                    GlobalDataSets.SaveHolePatternData();
                });
            }
        }
    }
}
