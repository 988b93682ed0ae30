/*
 * Shared base for analysis modes that each pair an analysis object with a tool window on the main
 * form. An instance holds only the document settings, the window and an in-mode flag, plus empty
 * virtual hooks for derived classes. The static members do the mode switching. InvokeSetMode uses
 * reflection to find a SetMode declared on the given type and calls it with that type. SetMode
 * gets the type's window from GetAssociatedForm and lets SetModePropertiesOverride disable panels
 * and choose docked or floating placement. It then shows or hides the window and resets the menu
 * state from the active drawing's calculation state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Printing;

namespace BLASTPlanSystem.Analysis
{
    /// <summary>
    /// Mode switching is static and keyed by the derived Type, so it runs without an instance. The
    /// instance members only carry per-object state for the derived classes.
    /// </summary>
    public class AnalysisObjectBase
    {
        #region Variable Declarations

        protected Globals.bpDocumentSettings mDocSettings = null;
        protected formToolWindow mObjectForm = null; // Form associated with the object
        /// <summary>
        /// Read and written only through InMode; nothing else in this class touches it, so derived
        /// classes decide what it means.
        /// </summary>
        protected bool mInMode = false;

        #endregion
        #region Constructors

        /// <summary>
        /// Stores both references exactly as given; neither is checked for null here.
        /// </summary>
        public AnalysisObjectBase(Globals.bpDocumentSettings docSettings, formToolWindow associatedForm)
        {
            mDocSettings = docSettings;
            mObjectForm = associatedForm;
        }

        #endregion
        #region Static Methods

        // This static method aims to encapsulate the setting of the Mode for the form that all objects can 
        // immidiately call, with at most minimum over-ride properties that any specific class of this
        // type needs. 
        public static void SetMode(Type inheritedType, bool modeState, bool doOkToCalc, bool OkToCalcState)
        {
            formBLASTPlanMain mainForm = BLASTPlanMenuController.MainForm;
            // A null active child stays null through the cast and selects the no-document branch
            // below. A child of another form type makes the cast throw.
            formMDIDrawing formMdi = (formMDIDrawing)mainForm.ActiveMdiChild;
            // Resolved before the null check because both branches either show or hide this
            // window.
            formToolWindow assocForm = GetAssociatedForm(inheritedType, mainForm);

            if (formMdi != null)
            {
                if (modeState) // Going into state
                {
                    bool setWindowFixed = false;

                    // A true result asks for the generic floating placement. Types that dock
                    // themselves on the right return false and skip it, but the OkToCalc and menu
                    // steps below still run for them.
                    if (SetModePropertiesOverride(inheritedType, mainForm, formMdi, assocForm, out setWindowFixed))
                    {
                        // Centre the window over the main form. With the main form at X 100 and
                        // 1200 wide and the tool window 400 wide, X becomes 100 + (600 - 200) =
                        // 500. Y is found the same way from the heights.
                        Rectangle setRect = assocForm.Bounds;
                        setRect.X = mainForm.Bounds.X + (mainForm.Bounds.Width / 2 - assocForm.Bounds.Width / 2);
                        setRect.Y = mainForm.Bounds.Y + (mainForm.Bounds.Height / 2 - assocForm.Bounds.Height / 2);
                        assocForm.Show(mainForm.dockPanelMain, setRect);
                        // The floating pane's host form takes the window caption. Unless the
                        // override cleared setWindowFixed, it also gets a fixed tool-window border
                        // so it cannot be resized.
                        BLASTPlanControls.Docking.DockPane pane = mainForm.dockPanelMain.DockPaneFactory.CreateDockPane(assocForm, setRect, true);

                        if (pane != null)
                        {
                            if (pane.ParentForm != null)
                            {
                                if (setWindowFixed)
                                {
                                    pane.ParentForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                                }
                                pane.ParentForm.Text = assocForm.Text;
                            }
                        }
                    }

                    // With doOkToCalc the calculation state is read again from the active
                    // drawing's blast sets, and the passed OkToCalcState is ignored. The menu is
                    // then set with the negation of that state as its third argument.
                    bool newOkToCalc = OkToCalcState;
                    if (doOkToCalc)
                    {
                        newOkToCalc = Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(
                            formMdi.vdScrollableControlBase.BaseControl.ActiveDocument, false);
                    }

                    BLASTPlanMenuController.MenuSystem.SetMenuState(Globals.ActiveDocumentSettings.DocumentSettings,
                        false, (!newOkToCalc), Globals.ActiveDocumentSettings.DocumentSettings.DocumentType, false);

                    mainForm.Refresh();
                }
                else if (!modeState) // Leaving the state
                {
                    // Undo what SetModePropertiesOverride disabled on entry. Every panel is
                    // re-enabled whichever type was in mode, because this path does not branch on
                    // the type.
                    mainForm.PropertiesWindow.PropertyGridMain.Enabled = true;
                    formMdi.RefreshPropertyGrid();
                    mainForm.ProductSelectionWindow.Enabled = true;
                    mainForm.HoleTieProductSelectionWindow.Enabled = true;
                    assocForm.Hide();

                    bool newOkToCalc = OkToCalcState;
                    if (doOkToCalc)
                    {
                        newOkToCalc = Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(
                            formMdi.vdScrollableControlBase.BaseControl.ActiveDocument, false);
                    }

                    BLASTPlanMenuController.MenuSystem.SetMenuState(Globals.ActiveDocumentSettings.DocumentSettings,
                        false, (!newOkToCalc), Globals.ActiveDocumentSettings.DocumentSettings.DocumentType, false);

                    mainForm.Refresh();
                }
            }
            else
            {
                // No drawing is open. Restore the panels, hide the window and put the menu in its
                // no-document state instead of reading any calculation state.
                mainForm.PropertiesWindow.PropertyGridMain.Enabled = true;
                mainForm.ProductSelectionWindow.Enabled = true;
                mainForm.HoleTieProductSelectionWindow.Enabled = true;
                assocForm.Hide();
                BLASTPlanMenuController.MenuSystem.SetMenuState(null, true, false, 
                    Globals.GlobalDefines.eDocumentType.None, false);
                mainForm.Refresh();
            }
        }

        /// <summary>
        /// Maps each known analysis type to its window on the main form. The checks are
        /// independent, and a type that is not listed leaves the result null.
        /// </summary>
        protected static formToolWindow GetAssociatedForm(Type inheritedType, formBLASTPlanMain mainForm)
        {
            formToolWindow assocForm = null;

            if (inheritedType == typeof(classPlayback))
            {
                assocForm = mainForm.TimingPlaybackWindow;
            }

            if (inheritedType == typeof(classDrawingPrinting))
            {
                assocForm = mainForm.PrintSelectWindow;
            }

            if (inheritedType == typeof(classDecksPerDelay))
            {
                assocForm = mainForm.DecksPerDelayWindow;
            }

            if (inheritedType == typeof(classInstantaneousChargePerDelay))
            {
                assocForm = mainForm.InstantaneousChargePerDelayWindow;
            }

            if (inheritedType == typeof(classXYZonesMaintenance))
            {
                assocForm = mainForm.XYZoneMaintenanceWindow;
            }

            if (inheritedType == typeof(classElectronicTimingCalculate))
            {
                assocForm = mainForm.ElectronicTimingCalculateWindow;
            }

            if (inheritedType == typeof(classVibrationAnalysisCalculate))
            {
                assocForm = mainForm.VibrationAnalysisCalculateWindow;
            }

            return assocForm;
        }


        /// <summary>
        /// Disables the panels a mode must lock while it is active, and tells SetMode through the
        /// return value whether it should float the window itself. setWindowFixed starts true, and
        /// only the vibration analysis type clears it, which leaves its floating pane resizable.
        /// </summary>
        protected static bool SetModePropertiesOverride(Type inheritedType, formBLASTPlanMain mainForm,
            formMDIDrawing form, formToolWindow assocForm, out bool setWindowFixed)
        {
            bool setPropsGeneric = true;
            setWindowFixed = true;

            // Playback, XYZ zone maintenance, electronic timing and vibration analysis disable the
            // property grid and both product selection windows. Printing disables only the two
            // product windows and leaves the grid usable.
            if (inheritedType == typeof(classPlayback))
            {
                mainForm.PropertiesWindow.PropertyGridMain.Enabled = false;
                form.RefreshPropertyGrid();
                mainForm.ProductSelectionWindow.Enabled = false;
                mainForm.HoleTieProductSelectionWindow.Enabled = false;
            }
            if (inheritedType == typeof(classDrawingPrinting))
            {
                mainForm.ProductSelectionWindow.Enabled = false;
                mainForm.HoleTieProductSelectionWindow.Enabled = false;
            }
            // Special handling for these classes
            if (inheritedType == typeof(classDecksPerDelay))
            {
                // These two types dock their window to the right of the dock panel here and return
                // false, so SetMode does not also centre it as a float.
                mainForm.PropertiesWindow.PropertyGridMain.Enabled = false;
                form.RefreshPropertyGrid();
                mainForm.ProductSelectionWindow.Enabled = false;
                mainForm.HoleTieProductSelectionWindow.Enabled = false;

                assocForm.Show(mainForm.dockPanelMain, BLASTPlanControls.Docking.DockState.DockRight);
                BLASTPlanControls.Docking.DockPane pane = mainForm.dockPanelMain.DockPaneFactory.
                    CreateDockPane(assocForm, BLASTPlanControls.Docking.DockState.DockRight, true);
                setPropsGeneric = false;
            }

            if (inheritedType == typeof(classInstantaneousChargePerDelay))
            {
                mainForm.PropertiesWindow.PropertyGridMain.Enabled = false;
                form.RefreshPropertyGrid();
                mainForm.ProductSelectionWindow.Enabled = false;
                mainForm.HoleTieProductSelectionWindow.Enabled = false;

                assocForm.Show(mainForm.dockPanelMain, BLASTPlanControls.Docking.DockState.DockRight);
                BLASTPlanControls.Docking.DockPane pane = mainForm.dockPanelMain.DockPaneFactory.
                    CreateDockPane(assocForm, BLASTPlanControls.Docking.DockState.DockRight, true);
                setPropsGeneric = false;
            }

            if (inheritedType == typeof(classXYZonesMaintenance))
            {
                mainForm.PropertiesWindow.PropertyGridMain.Enabled = false;
                form.RefreshPropertyGrid();
                mainForm.ProductSelectionWindow.Enabled = false;
                mainForm.HoleTieProductSelectionWindow.Enabled = false;
            }

            if (inheritedType == typeof(classElectronicTimingCalculate))
            {
                mainForm.PropertiesWindow.PropertyGridMain.Enabled = false;
                form.RefreshPropertyGrid();
                mainForm.ProductSelectionWindow.Enabled = false;
                mainForm.HoleTieProductSelectionWindow.Enabled = false;
            }

            if (inheritedType == typeof(classVibrationAnalysisCalculate))
            {
                mainForm.PropertiesWindow.PropertyGridMain.Enabled = false;
                form.RefreshPropertyGrid();
                mainForm.ProductSelectionWindow.Enabled = false;
                mainForm.HoleTieProductSelectionWindow.Enabled = false;
            
                // Vibration analysis keeps the generic floating placement but without the fixed
                // border.
                setWindowFixed = false;
            }

            return setPropsGeneric;
        }


        /// <summary>
        /// GetMethod with Public and Static but no FlattenHierarchy finds only a SetMode declared
        /// on objectType itself, not the one inherited from this base. A type without its own
        /// SetMode therefore makes this call do nothing. The type is passed as the first argument
        /// so shared code can branch on it, and the method must accept these four arguments in this
        /// order.
        /// </summary>
        public static void InvokeSetMode(Type objectType, bool modeState, bool doOkToCalc, bool OkToCalcState)
        {
            MethodInfo modeSet = objectType.GetMethod("SetMode", BindingFlags.Public | BindingFlags.Static);
            if (modeSet != null)
            {
                modeSet.Invoke(null, new object[] { objectType, modeState, doOkToCalc, OkToCalcState });
            }
        }

        #endregion
        #region Initialization Methods

        /// <summary>
        /// InitialiseObjects, Initiate, Shutdown and SetFormState are empty here. Derived analysis
        /// classes override them, and the base versions do nothing when called.
        /// </summary>
        public virtual void InitialiseObjects()
        {
        }

        #endregion
        #region General Methods

        public virtual void Initiate()
        {

        }

        public virtual void Shutdown()
        {
        }

        public virtual void SetFormState()
        {
        }

        #endregion
        #region Property Methods

        public Globals.bpDocumentSettings DocSettings
        {
            get { return mDocSettings; }
            set { mDocSettings = value; }
        }

        protected formToolWindow ObjectForm
        {
            get { return mObjectForm; }
            set { mObjectForm = value; }
        }

        public bool InMode
        {
            get { return mInMode; }
            set { mInMode = value; }
        }

        #endregion
    }
}
