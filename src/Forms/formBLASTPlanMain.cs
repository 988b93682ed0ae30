/*
 * Hosts the application's MDI main window. On load it creates the docked tool windows, restores
 * their layout from global settings and opens the first drawing by running command-line commands;
 * on close it saves the layout and settings again. Most user actions are sent as command strings
 * to the VectorDraw command line, and its CommandExecute event is forwarded to
 * classCommandLineExtension. SuspendDrawStartupShutdown is shared state: it stays true until Load
 * has finished and is set again on close, and while it is true background painting, base resize
 * handling and layer menu updates are skipped. Device-change messages trigger a one-shot licence
 * recheck through a timer, and two more timers show memory use and force collections.
 */
using System;
using System.Windows.Forms;
using BLASTPlanControls.Docking;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Generics;
using BLASTPlanSystem.Globals;
using VectorDraw.WinMessages;
using System.Drawing;
using VectorDraw.Professional.vdPrimaries;
using System.Reflection;
using BLASTPlanSystem.Printing;
using VectorDraw.Professional.vdCollections;
using BLASTPlanSystem.Menus;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Commands;
using System.IO;
using BLASTPlanSystem.Analysis;
using System.Collections.Generic;
using BLASTPlanSystem.Licensing;
using BLASTPlanSystem.Datasets;


namespace BLASTPlanSystem.Forms
{
  public class formBLASTPlanMain : Form
  {

    /// <summary>
    /// Passed to the splash manager as the minimum time the startup splash stays up, in whatever
    /// unit ShowStartupSplashPanel uses.
    /// </summary>
    private const int STARTUP_SPLASH_MINIMUM_UP_TIME = 4;

    /// <summary>
    /// Windows device-change message and its wParam codes for device arrival, removal complete and
    /// device-node changes; any of the three codes re-arms the licence timer in WndProc.
    /// </summary>
    private const int WM_DEVICECHANGE = 0x0219;
    private const int DBT_DEVICEARRIVAL = 0x8000;
    private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
    private const int DBT_DEVNODES_CHANGED = 0x0007;

    /// <summary>
    /// Starts true, so nothing is tiled on the MDI background and base resize handling is skipped
    /// until MainForm_Load has laid out the first drawing.
    /// </summary>
    private bool mSuspendDrawStartupShutdown = true;
    /// <summary>
    /// The newest path sits at index 0; AddToRecentFiles keeps this list at RecentFilesCount
    /// entries and rebuilds the File menu from it.
    /// </summary>
    public vdArray<string> RecentFiles = new vdArray<string>();
    public int RecentFilesCount = 5;
    //
    public formGlobalSettings GlobalSetttingsForm = null;

    /// <summary>
    /// Default size, location and window state applied to the active drawing at the end of startup;
    /// they can be changed through the FormChild* properties and state before Load runs.
    /// </summary>
    private Size ChildSize = new Size(800, 450);
    private Point ChildLocation = new Point(0, 0);
    public FormWindowState state = FormWindowState.Normal;
    private vdSelection mCopySelection = null;
    //Docking Designer Windows
    private DeserializeDockContent m_deserializeDockContent;
    private formPropertiesWindow mPropertiesWindow = null;
    private formHoleTieProductSelectionWindow mHoleTieProductSelectionWindow = null;
    private formProductSelectionWindow mProductSelectionWindow = null;
    private formTimingPlayback mTimingPlaybackWindow = null;
    private formDecksPerDelay mDecksPerDelayWindow = null;
    private formInstantaneousChargePerDelay mInstantaneousChargePerDelayWindow = null;
    private formPrintSelectPrinterPaperScale mPrintSelectWindow = null;
    private formReliefColourTable mReliefColourTable = null;
    private formElectronicTimingCalculate mElectronicTimingCalculateWindow = null;
    private formXYZonesMaintenance mXYZoneMaintenanceWindow = null;
    private formVibrationAnalysisCalculate mVibrationAnalysisCalculateWindow = null;
    /// <summary>
    /// Empty means there is no startup file; the second constructor stores a path here only if that
    /// file exists.
    /// </summary>
    private string mInitialFile = string.Empty;
    private bool mCSVImport = false;
    /// <summary>
    /// Set by createForm before the drawing form is built, so the type requested for the newest
    /// document can be read through NewDocumentCreationDetonatorType.
    /// </summary>
    private Globals.GlobalDefines.eDocumentType mNewDocumentCreationDetonatorType = Globals.GlobalDefines.eDocumentType.SurfaceNonElectric;

    /// <summary>
    /// One dongle prompt is reused for every failed check; mDongleWindowActive keeps a second
    /// ShowDialog from starting while a prompt is up.
    /// </summary>
    private formUSBDongle mDongle = new formUSBDongle();
    private bool mDongleWindowActive = false;
    /// <summary>
    /// The MdiClient is found by MdiClientBackroundImage, and mLogo caches the tiling image after
    /// the first paint.
    /// </summary>
    private MdiClient mdi = null;
    private Bitmap mLogo = null;
    private System.ComponentModel.IContainer components = null;

    public VectorDraw.Professional.vdCommandLine.vdCommandLine commandLine
    {
      get { return this.vdCommandLine1; }
    }

    public string InitialFile
    {
      set { mInitialFile = value; }
      get { return mInitialFile; }
    }

    public Globals.GlobalDefines.eDocumentType NewDocumentCreationDetonatorType
    {
      set { mNewDocumentCreationDetonatorType = value; }
      get { return mNewDocumentCreationDetonatorType; }
    }

    public bool SuspendDrawStartupShutdown
    {
      set { mSuspendDrawStartupShutdown = value; }
      get { return mSuspendDrawStartupShutdown; }
    }


    public vdSelection CopySelection
    {
      set { mCopySelection = value; }
      get { return mCopySelection; }
    }

    public formPrintSelectPrinterPaperScale PrintSelectWindow
    {
      set { mPrintSelectWindow = value; }
      get { return mPrintSelectWindow; }
    }

    public formReliefColourTable ReliefColourTable
    {
        set { mReliefColourTable = value; }
        get { return mReliefColourTable; }
    }

    public formElectronicTimingCalculate ElectronicTimingCalculateWindow
    {
        set { mElectronicTimingCalculateWindow = value; }
        get { return mElectronicTimingCalculateWindow; }
    }

    public formXYZonesMaintenance XYZoneMaintenanceWindow
    {
        set { mXYZoneMaintenanceWindow = value; }
        get { return mXYZoneMaintenanceWindow; }
    }

    public formVibrationAnalysisCalculate VibrationAnalysisCalculateWindow
    {
        set { mVibrationAnalysisCalculateWindow = value; }
        get { return mVibrationAnalysisCalculateWindow; }
    }

    public formHoleTieProductSelectionWindow HoleTieProductSelectionWindow
    {
      set { mHoleTieProductSelectionWindow = value; }
      get { return mHoleTieProductSelectionWindow; }
    }

    public formProductSelectionWindow ProductSelectionWindow
    {
      set { mProductSelectionWindow = value; }
      get { return mProductSelectionWindow; }
    }

    public formTimingPlayback TimingPlaybackWindow
    {
      set { mTimingPlaybackWindow = value; }
      get { return mTimingPlaybackWindow; }
    }

    public formDecksPerDelay DecksPerDelayWindow
    {
      set { mDecksPerDelayWindow = value; }
      get { return mDecksPerDelayWindow; }
    }

    public formInstantaneousChargePerDelay InstantaneousChargePerDelayWindow
    {
        set { mInstantaneousChargePerDelayWindow = value; }
        get { return mInstantaneousChargePerDelayWindow; }
    }

    public formPropertiesWindow PropertiesWindow
    {
      set { mPropertiesWindow = value; }
      get { return mPropertiesWindow; }
    }

    /// <summary>
    /// Passes straight through to the properties window, which exists only after MainForm_Load has
    /// created it.
    /// </summary>
    public object PropertyDisplayObject
    {
      get { return mPropertiesWindow.SelectedObject; }
      set { mPropertiesWindow.SelectedObject = value; }
    }

    public int FormChildSizeWidth
    {
      set { ChildSize.Width = value; }
      get { return ChildSize.Width; }
    }

    public int FormChildSizeHeight
    {
      set { ChildSize.Height = value; }
      get { return ChildSize.Height; }
    }

    public Point FormChildLocation
    {
      set { ChildLocation = value; }
      get { return ChildLocation; }
    }

    public Timer GarbageCollectTimer
    {
        get { return timerGCCollectTimer; }
    }

    public Timer MemoryDisplayTimer
    {
        get { return timerMemoryDisplay; }
    }

    /// <summary>
    /// The VectorDraw culture is applied to the UI thread before any control is built, and the
    /// WinForms check for control access from other threads is turned off. This constructor leaves
    /// the memory timer and its label as the designer set them, so the timer stays disabled.
    /// </summary>
    public formBLASTPlanMain()
    {
      System.Threading.Thread.CurrentThread.CurrentCulture = VectorDraw.Serialize.Activator.GetCulture();
      Control.CheckForIllegalCrossThreadCalls = false;
      InitializeComponent();
    }

    /// <summary>
    /// Same setup as the parameterless constructor, plus the memory display and the startup file.
    /// csvImport decides whether MainForm_Load imports the file as a drill pattern into a new
    /// document or loads it directly.
    /// </summary>
    public formBLASTPlanMain(string initialFile, bool csvImport)
    {
      System.Threading.Thread.CurrentThread.CurrentCulture = VectorDraw.Serialize.Activator.GetCulture();
      Control.CheckForIllegalCrossThreadCalls = false;

      InitializeComponent();
      if (GlobalSettingsManager.GlobalSettings.DisplayMemoryUsage)
      {
          // Called once directly, so the label shows a value at once instead of after the first
          // 2000 ms interval.
          timerMemoryDisplay_Tick(this, new EventArgs());
          timerMemoryDisplay.Enabled = true;
      }
      else
      {
          timerMemoryDisplay.Enabled = false;
          toolStripSeparatorMemoryDisplay.Visible = false;
          MemoryDisplay.Visible = false;
      }
      mCSVImport = csvImport;
      // A missing path, or null (File.Exists returns false for it), leaves mInitialFile empty, and
      // Load then falls back to a new document.
      if (initialFile != string.Empty)
      {
          if (File.Exists(initialFile))
              mInitialFile = initialFile;
      }
    }


    /// <summary>
    /// Only a device-change message with one of the three codes, and only with a USB-based licence,
    /// arms the licence timer. The check itself runs in tmrLicenseCheck_Tick after the 2000 ms
    /// interval. Every message is still passed on to the base handler.
    /// </summary>
    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
        if (m.Msg == WM_DEVICECHANGE && (m.WParam.ToInt32() == DBT_DEVNODES_CHANGED || m.WParam.ToInt32() == DBT_DEVICEARRIVAL || m.WParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE))
        {
            if (LicenseSystem.IsUSB)
                tmrLicenseCheck.Enabled = true;
        }

        base.WndProc(ref m);
    }


    /// <summary>
    /// Disables its own timer first, so each arming by WndProc gives one check. If a USB licence
    /// fails validation, the dongle form is shown modally unless it is already active. In every
    /// other case the form is hidden and the flag is cleared, and this is the only place the flag
    /// is reset.
    /// </summary>
    private void tmrLicenseCheck_Tick(object sender, EventArgs e)
    {
        tmrLicenseCheck.Enabled = false;
        if (LicenseSystem.IsUSB && LicenseSystem.Validate() != eLicenseCheckReturn.OK)
        {
            if (!mDongleWindowActive)
            {
                mDongleWindowActive = true;
                mDongle.ShowDialog(this);
            }
        }
        else
        {
            mDongle.Hide();
            mDongleWindowActive = false;
        }
    }


    /// <summary>
    /// Helper override for returning your Application specific resource files
    /// </summary>
    public string GetResourcesPath()
    {
      // Directory of the entry executable plus a vdRes subfolder, with a trailing backslash so
      // file names can be appended directly.
      return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\vdRes\";
    }
    #region INITIALIZE

    /// <summary>
    /// Nothing runs at design time. The order matters: the tool windows must exist before
    /// LoadMenusAndToolbars, because it shows and docks them and the layout deserializer returns
    /// these same instances.
    /// </summary>
    private void MainForm_Load(object sender, System.EventArgs e)
    {
      if (!this.DesignMode)
      {
          // The render and ortho toolbar toggles start off to match a new drawing; toolRuler is
          // not reset here.
          toolStripButtonSetRenderMode.Checked = false;
          toolStripButtonSetRenderMode.Text = Properties.Resources.RenderModeOffText;
          toolOrtho.Checked = false;
          toolOrtho.Text = Properties.Resources.OrthoOffText;

          Misc.StartupSplashScreenManager.ShowStartupSplashPanel(STARTUP_SPLASH_MINIMUM_UP_TIME);


          GlobalSetttingsForm = new formGlobalSettings(false);
          PrintBorder.Initialise();
          // Hooks the background painter now, but it draws nothing until
          // SuspendDrawStartupShutdown is cleared further down.
          MdiClientBackroundImage();
          // From here on, every command run on the command line is forwarded to CommandExecute,
          // including the startup commands below.
          commandLine.CommandExecute += new VectorDraw.Professional.vdCommandLine.CommandExecuteEventHandler(this.CommandExecute);
          mPropertiesWindow = new formPropertiesWindow();
          mHoleTieProductSelectionWindow = new formHoleTieProductSelectionWindow();
          mProductSelectionWindow = new formProductSelectionWindow(GlobalDataSets.ProductData);
          mProductSelectionWindow.FilterData();
          mTimingPlaybackWindow = new formTimingPlayback();
          mDecksPerDelayWindow = new formDecksPerDelay();
          mInstantaneousChargePerDelayWindow = new formInstantaneousChargePerDelay();
          mPrintSelectWindow = new formPrintSelectPrinterPaperScale();
          mReliefColourTable = new formReliefColourTable();
          mElectronicTimingCalculateWindow = new formElectronicTimingCalculate();
          mXYZoneMaintenanceWindow = new formXYZonesMaintenance();
          mVibrationAnalysisCalculateWindow = new formVibrationAnalysisCalculate();

          this.m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
          LoadMenusAndToolbars();

          this.SuspendLayout();
          formMDIDrawing drw = null;
          try
          {

              // The last hole-tie and product selections are restored from settings before any
              // document is created.
              mHoleTieProductSelectionWindow.RestoreDataFromArray(GlobalSettingsManager.GlobalSettings.HoleTieProductsArray, GlobalSettingsManager.GlobalSettings.HoleTieProductSelectedIndex);
              mProductSelectionWindow.RestoreData(GlobalSettingsManager.GlobalSettings.LastProductRangeIdSelected, GlobalSettingsManager.GlobalSettings.LastProductTypeIdSelected, GlobalSettingsManager.GlobalSettings.LastProductIdSelected);
              GlobalKrigingObject.Initialise();
              GlobalTriangulateObject.Initialise();
              GlobalContourPolygonsObject.Initialise();

              // New-document path, taken when there is no usable initial file or when a CSV import
              // was requested. Example: a CSV file whose format resolves to SurfaceElectronic
              // creates an electronic document and then runs the drill pattern import. If it
              // resolves to None, the default startup type is kept, but the import still runs,
              // because only a null result skips it.
              if (string.IsNullOrEmpty(mInitialFile) || mCSVImport)
              {
                  formALLEDEXContentSetup.CyretraReadMethod = false;
                  GlobalDefines.eDocumentType dtype = BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric;
                  dtype = GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType;
                  GlobalDefines.eDocumentType? DocResult = null;
                  if (mCSVImport && !string.IsNullOrEmpty(mInitialFile))
                  {
                      // The splash is hidden before the file is examined; HideStartupSplashPanel
                      // is called again once startup is over.
                      StartupSplashScreenManager.HideStartupSplashPanel();
                      DocResult = DrillPatternImport.GetBLASTPLANFormatDocumentType(mInitialFile);
                      if (DocResult != null && DocResult != GlobalDefines.eDocumentType.None)
                          dtype = DocResult.Value;
                  }
                  // Only SurfaceNonElectric and SurfaceElectronic create a document here; any
                  // other default type leaves no drawing open. CyretraReadMethod is set true only
                  // after the non-electric new-document command.
                  if (dtype == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
                  {
                      commandLine.ExecuteCommand(Properties.Resources.CommandFileNewSurfaceNonElectric);
                      formALLEDEXContentSetup.CyretraReadMethod = true;
                  }
                  else
                  {
                      if (dtype == BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceElectronic)
                          commandLine.ExecuteCommand(Properties.Resources.CommandFileNewSurfaceElectronic);
                  }

                  if (mCSVImport && DocResult != null)
                  {
                      // Cleared again before the import command, so the import never runs with it
                      // set.
                      formALLEDEXContentSetup.CyretraReadMethod = false;
                      commandLine.ExecuteCommand(Properties.Resources.CommandStartupDrillPatternImport);
                  }
              }
              else
              {
                  formALLEDEXContentSetup.CyretraReadMethod = false;
                  // An existing initial file without CSV import is opened by command; the path
                  // stays readable through InitialFile.
                  commandLine.ExecuteCommand(Properties.Resources.CommandStartupInitialFileLoad);
              }

              // Whatever drawing the commands left active gets the stored location, size and
              // window state; with no drawing open this is skipped.
              drw = this.ActiveMdiChild as formMDIDrawing;
              if (drw != null)
              {
                  drw.Location = ChildLocation;
                  drw.Size = ChildSize;
                  drw.WindowState = state;
              }
          }
          finally
          {
              // Layout is resumed in finally, so a failing startup command cannot leave the form
              // with layout suspended.
              this.ResumeLayout();
          }
          // Must be cleared before SetBasicLayerMenuStates below, which does nothing while the
          // flag is set. Clearing it also lets the MDI background paint from now on.
          SuspendDrawStartupShutdown = false;
          if (drw != null)
          {
              vdDocument doc = drw.vdScrollableControlBase.BaseControl.ActiveDocument;
              if (doc != null)
              {
                  bpDocumentSettings docsettings = bpDocumentSettings.GetDocumentSettingsObject(doc);
                  if (docsettings != null)
                  {
                      // The menu state receives the negation of the GetOkToCalc result for the
                      // document's blast sets.
                      bool filtered = Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(doc, false);
                      Menus.BLASTPlanMenuController.MenuSystem.SetMenuState(docsettings, false, !filtered, docsettings.DocumentType, true);
                  }
                  SetBasicLayerMenuStates(doc);
                  drw.RefreshPropertyGrid();
              }
          }
          // Reset whatever branch ran, so the flag does not stay set after startup.
          formALLEDEXContentSetup.CyretraReadMethod = false;
          StartupSplashScreenManager.HideStartupSplashPanel();
          //do this after hide
          mProductSelectionWindow.BringToFront();
          mHoleTieProductSelectionWindow.BringToFront();
          mPropertiesWindow.BringToFront();
          // A double-click on the history box clears it through vdCommandLine1_DoubleClick, the
          // same handler the designer attaches to the command line itself.
          commandLine.History.DoubleClick += new EventHandler(vdCommandLine1_DoubleClick);

      }
    }




    /// <summary>
    /// Shutdown order: stop the licence timer so no dongle prompt appears while closing, suppress
    /// background painting and resize handling, store the dock layout in settings, save the
    /// settings, then free the global analysis objects. The close is never cancelled here.
    /// </summary>
    private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        tmrLicenseCheck.Enabled = false;
        SuspendDrawStartupShutdown = true;
        System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
        MemoryStream ms = new MemoryStream();
        // Written with the same ASCII encoding that LoadMenusAndToolbars uses to read the layout
        // back; both sides must change together or the saved layout cannot be restored.
        dockPanelMain.SaveAsXml(ms, encoding);
        byte[] barray = ms.ToArray();
        GlobalSettingsManager.GlobalSettings.DockLayout = encoding.GetString(barray);

        SaveApplicationsSettings();

        Analysis.GlobalKrigingObject.FreeObject();
        Analysis.GlobalTriangulateObject.FreeObject();
        Analysis.GlobalContourPolygonsObject.FreeObject();
        e.Cancel = false;
    }

    /// <summary>
    /// Processes Command Keys (user pressed keys) for the whole application.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        //when no any MDI form is open
        if (this.ActiveMdiChild == null)
        {
            // With no drawing open, F1, Ctrl+N and Ctrl+O run their commands directly and return
            // false without calling the base, so the key is not reported as handled. The Ctrl
            // shortcuts are matched by comparing the flag text of the key data.
            if (keyData == Keys.F1)
            {
                commandLine.Focus();
                commandLine.ExecuteCommand(Properties.Resources.CommandHelp);
                return false;
            }
            else if (keyData.ToString() == (Keys.N | Keys.Control).ToString())
            {
                commandLine.Focus();
                commandLine.ExecuteCommand(Properties.Resources.CommandFileNew);
                return false;
            }
            else if (keyData.ToString() == (Keys.O | Keys.Control).ToString())
            {
                commandLine.Focus();
                commandLine.ExecuteCommand(Properties.Resources.CommandFileOpen);
                return false;
            }
        }
        // Escape, with or without a drawing, only moves focus to the command line and then
        // continues through normal key processing.
        if (keyData == (Keys.Escape))
            commandLine.Focus();
        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Refreshes menu state for the current MDI situation. With a drawing open, the blast-set
    /// filter result drives the menus, and noDocument also re-applies the analysis mode and the
    /// document's relief visibility. Without a drawing, every analysis type listed below is
    /// switched off, relief is turned off, and the menus are set for eDocumentType.None.
    /// </summary>
    internal void UpdateMenu(bool noDocument)
    {
        this.SuspendLayout();
        try
        {
            if (this.ActiveMdiChild != null)
            {
                bool filtered = BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.BlastSets.GetOkToCalc(BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.Document, false);
                if (noDocument)
                {
                    BLASTPlanSystem.Globals.ActiveDocumentSettings.DocumentSettings.AnalysisObjectList.DoSetMode(false, filtered);
                    classContourAndReliefCalculate.SetReliefMode(Globals.ActiveDocumentSettings.DocumentSettings.ReliefVisible);
                    Menus.BLASTPlanMenuController.MenuSystem.SetMenuState(Globals.ActiveDocumentSettings.DocumentSettings, noDocument, !filtered, Globals.ActiveDocumentSettings.DocumentSettings.DocumentType,true);
                }
                else
                {
                    Menus.BLASTPlanMenuController.MenuSystem.SetMenuState(Globals.ActiveDocumentSettings.DocumentSettings, noDocument, !filtered, Globals.ActiveDocumentSettings.DocumentSettings.DocumentType,true);
                }
            }
            else
            {
                classContourAndReliefCalculate.SetReliefMode(false);
                AnalysisObjectBase.SetMode(typeof(classPlayback), false, true, false);
                AnalysisObjectBase.SetMode(typeof(classDrawingPrinting), false, true, false);
                AnalysisObjectBase.SetMode(typeof(classDecksPerDelay), false, true, false);
                AnalysisObjectBase.SetMode(typeof(classInstantaneousChargePerDelay), false, true, false);
                AnalysisObjectBase.SetMode(typeof(classElectronicTimingCalculate), false, true, false);
                AnalysisObjectBase.SetMode(typeof(classXYZonesMaintenance), false, true, false);
                AnalysisObjectBase.SetMode(typeof(classVibrationAnalysisCalculate), false, true, false);
                Menus.BLASTPlanMenuController.MenuSystem.SetMenuState(null, true, false, Globals.GlobalDefines.eDocumentType.None,true);
            }

        }
        finally
        {
            this.ResumeLayout();
        }
    }

    /// <summary>
    /// Builds the menus and toolbars and docks the three persisted tool windows. It must run after
    /// those windows exist; it ends by building the recent-files submenu through
    /// AddToRecentFiles(null).
    /// </summary>
    private void LoadMenusAndToolbars()
    {

        DockPane DktPane;

        this.SuspendLayout();
        //set up main menus
        try
        {
            // The two virtual methods are called here, and their base versions throw, so startup
            // needs a derived form that overrides both.
            BLASTPlanMenuController.Initialise(GetBLASTPlanMenuSystem(), GetBLASTPlanCommandSystem(),this);

            //show windows if no dock layout saved
            if (GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                mHoleTieProductSelectionWindow.Visible = false;
            // With no saved layout, the hole-tie, product and properties windows are docked left
            // in that order.
            if (GlobalSettingsManager.GlobalSettings.DockLayout.Trim() == string.Empty)
            {
                this.mHoleTieProductSelectionWindow.Show(dockPanelMain, DockState.DockLeft);
                DktPane = this.dockPanelMain.DockPaneFactory.CreateDockPane(this.mHoleTieProductSelectionWindow, DockState.DockLeft, (GlobalDefines.eDocumentType.SurfaceNonElectric == GlobalSettingsManager.GlobalSettings.DefaultStartupNewDocumentType));

                this.mProductSelectionWindow.Show(dockPanelMain, DockState.DockLeft);
                DktPane = this.dockPanelMain.DockPaneFactory.CreateDockPane(this.mProductSelectionWindow, DockState.DockLeft, true);

                this.mPropertiesWindow.Show(this.dockPanelMain, DockState.DockLeft);
                DktPane = this.dockPanelMain.DockPaneFactory.CreateDockPane(this.mPropertiesWindow, DockState.DockLeft, true);

            }
            else
            {
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                MemoryStream ms = new MemoryStream(encoding.GetBytes(GlobalSettingsManager.GlobalSettings.DockLayout.Trim()));
                ms.Seek(0, SeekOrigin.Begin);
                // Only windows whose persist string GetContentFromPersistString recognises are
                // restored from the XML.
                dockPanelMain.LoadFromXml(ms, this.m_deserializeDockContent);
            }

            // A window saved as auto-hidden on the left comes back pinned to the left dock.
            if (mHoleTieProductSelectionWindow.DockState == DockState.DockLeftAutoHide)
            {
                mHoleTieProductSelectionWindow.DockState = DockState.DockLeft;
            }
            if (mProductSelectionWindow.DockState == DockState.DockLeftAutoHide)
            {
                mProductSelectionWindow.DockState = DockState.DockLeft;
            }
            if (mPropertiesWindow.DockState == DockState.DockLeftAutoHide)
            {
                mPropertiesWindow.DockState = DockState.DockLeft;
            }

            BLASTPlanMenuController.MenuSystem.RestoreMainFormLayout();
            
            //add mdi window handling
            ToolStripItem[] items = BLASTPlanMenuController.MenuSystem.MainMenu.Items.Find(Menus.BLASTPlanMenuController.MenuSystem.MENU_NAME_WINDOW, false);
            // The Window menu gets a separator and becomes the MDI window list, so WinForms
            // appends the open drawings under it. This is skipped unless exactly one top-level
            // item has that name.
            if (items.GetLength(0) == 1)
            {
                ToolStripMenuItem item = items[0] as ToolStripMenuItem;
                if (item != null)
                {
                    item.DropDownItems.Add(new System.Windows.Forms.ToolStripSeparator());
                    BLASTPlanMenuController.MenuSystem.MainMenu.MdiWindowListItem = item;
                }
            }

            // Populate the recent opened files
            AddToRecentFiles(null);
        }
        finally
        {
            this.ResumeLayout();
        }
    }

    /// <summary>
    /// The base versions only throw; a derived main form must supply the menu and command systems.
    /// </summary>
    protected virtual BLASTPlanMenuSystem GetBLASTPlanMenuSystem()
    {
        throw new Exception("Must Set GetBLASTPlanMenuSystem Menu");
    }

    protected virtual BLASTPlanCommandSystem GetBLASTPlanCommandSystem()
    {
        throw new Exception("Must Set GetBLASTPlanCommandSystem System");
    }

    /// <summary>
    /// Writes the hole-tie product list and its selected index into settings, then the menu layout,
    /// and saves last so the earlier writes are persisted.
    /// </summary>
    private void SaveApplicationsSettings()
    {
        int prodIndex = 0;
        mHoleTieProductSelectionWindow.SaveDataToArray(GlobalSettingsManager.GlobalSettings.HoleTieProductsArray, ref prodIndex);
        GlobalSettingsManager.GlobalSettings.HoleTieProductSelectedIndex = prodIndex;
        BLASTPlanMenuController.MenuSystem.SaveMainFormLayout();
        GlobalSettingsManager.Save();
    }




    /// <summary>
    /// The MdiClient is the control WinForms adds when IsMdiContainer is set; its Paint event draws
    /// the logo background.
    /// </summary>
    private void MdiClientBackroundImage()
    {
      foreach (Control c in this.Controls)
      {
        if (c is MdiClient)
        {
          mdi = c as MdiClient;
          break;
        }
      }
      if (mdi != null)
      {
        mdi.Paint += new PaintEventHandler(this.mdi_Paint);
      }
    }

    /// <summary>
    /// Tiles the logo across the MDI background; even rows are shifted left by half a tile and get
    /// one extra tile. Example: a 1000x700 client with a 300x300 logo gives 1000/300 = 3 columns,
    /// raised to 4 because 900 &lt; 1000, and 700/300 = 2 rows, raised to 3. Even rows then draw 5
    /// tiles starting at x = -150, and odd rows draw 4 tiles starting at x = 0.
    /// </summary>
    private void mdi_Paint(object sender, PaintEventArgs e)
    {
      //when startup do nothing
      if (!SuspendDrawStartupShutdown)
      {
        Control MDIform = sender as Control;
        // Get the Image used to tile the MDI form's background
        if (mLogo == null)
          mLogo = GetLogoImage();
        Bitmap Logo = mLogo;
        // Determine how many images we need to tile the background
        int columns = MDIform.ClientRectangle.Width / Logo.Width;
        if (columns * Logo.Width < MDIform.ClientRectangle.Width) columns++;
        int rows = MDIform.ClientRectangle.Height / Logo.Height;
        if (rows * Logo.Height < MDIform.ClientRectangle.Height) rows++;

        int j = 0;
        for (int row = 0; row < rows; row++)
        {
          int i = 0;
          int cols = columns;
          if ((row % 2) == 0) //stagger the images 
          {
            i -= Logo.Width / 2;
            cols++;
          }
          for (int col = 0; col < cols; col++)
          {
            e.Graphics.DrawImage(Logo, new Rectangle(i, j,
                                 Logo.Width, Logo.Height));
            i += Logo.Width;
          }
          j += Logo.Height;
        }
      }
    }

    /// <summary>
    /// Virtual so a derived form can supply another tiling image; mdi_Paint reads it once and
    /// caches it in mLogo.
    /// </summary>
    protected virtual Bitmap GetLogoImage()
    {
       return Properties.Resources.logo;
    }

    /// <summary>
    /// During startup and shutdown the base handler is skipped, so SizeChanged subscribers are not
    /// notified.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      if (!SuspendDrawStartupShutdown)
      {
        base.OnSizeChanged(e);
      }

    }

    /// <summary>
    /// The clicked item's Tag holds the command text, which is posted to the command line.
    /// </summary>
    private void item_Click(object sender, System.EventArgs e)
    {
      string cmd = (string)((ToolStripItem)sender).Tag;
      commandLine.PostExecuteCommand(cmd);
    }

    #endregion
    #region FORMS

    /// <summary>
    /// Stores the requested type first, then opens a maximised drawing child and sets the activator
    /// types on its document.
    /// </summary>
    public void createForm(Globals.GlobalDefines.eDocumentType detonatorType)
    {
        mNewDocumentCreationDetonatorType = detonatorType;
        formMDIDrawing frm = new formMDIDrawing();
        frm.MdiParent = this;
        frm.WindowState = FormWindowState.Maximized;
        frm.Show();
        frm.vdScrollableControlBase.BaseControl.ActiveDocument.UndoHistory.PushEnable(false);
        frm.vdScrollableControlBase.BaseControl.ActiveDocument.UndoHistory.PopEnable();
        Misc.classHelperFunctions.SetDocumentActivatorTypes(frm.vdScrollableControlBase.BaseControl.ActiveDocument);
    }

    #endregion
    #region EVENT HANDLERS


    private void CommandExecute(string commandname, bool isDefaultImplemented, ref bool success)
    {
        classCommandLineExtension.CommandExecute(this, commandname, isDefaultImplemented, ref success);
    }

    /// <summary>
    /// The menu text is the full path; a click on an entry whose file no longer exists does
    /// nothing.
    /// </summary>
    private void RecentFilesClick(object sender, EventArgs e)
    {
      ToolStripItem mi = sender as ToolStripItem;
      if (mi != null && File.Exists(mi.Text))
      {
        Commands.classCommandLineExtension.OpenBLASTPlanDocument(this, mi.Text, false);
      }
    }

    /// <summary>
    /// Adds a path at the front unless it is already listed, in which case the order stays as it
    /// is; null or empty only trims the list and rebuilds the menu. At most one entry is dropped
    /// per call: with RecentFilesCount 5 and five entries, a new path makes six and the oldest is
    /// removed. An existing submenu is cleared and refilled; if none exists, one is created and
    /// appended to the File menu only when the list is not empty.
    /// </summary>
    public void AddToRecentFiles(string value)
    {
        if (value != null && value != "")
        {
            bool Exsits = false;
            foreach (string fileName in RecentFiles)
            {
                if (fileName == value)
                {
                    Exsits = true;
                    break;
                }
            }
            if (!Exsits)
                RecentFiles.InsertAt(0, value);
        }
        if (RecentFiles.Count > RecentFilesCount)
            RecentFiles.RemoveLast();

        MenuStrip menustrip = this.MainMenuStrip;

        ToolStripItem[] items = menustrip.Items.Find(Menus.BLASTPlanMenuController.MenuSystem.MENU_NAME_FILE, false);
        if (items.GetLength(0) == 1)
        {
            ToolStripMenuItem main = items[0] as ToolStripMenuItem;
            if (main != null)
            {
                //get recent files
                ToolStripItem[] subitems = main.DropDownItems.Find(Menus.BLASTPlanMenuController.MenuSystem.SUBMENU_NAME_RECENT_FILES, false);
                if (subitems != null && subitems.Length != 0)
                {
                    ToolStripMenuItem recentSub = subitems[0] as ToolStripMenuItem;
                    if (recentSub != null)
                    {
                        recentSub.DropDownItems.Clear();
                        foreach (string fileName in RecentFiles)
                            recentSub.DropDownItems.Add(fileName, null, new EventHandler(RecentFilesClick));
                    }
                }
                else
                {
                    ToolStripMenuItem recentSub = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.RecentFilesMenuNameText);
                    recentSub.Name = Menus.BLASTPlanMenuController.MenuSystem.SUBMENU_NAME_RECENT_FILES;
                    recentSub.Text = BLASTPlanSystem.Properties.Resources.RecentFilesMenuNameText;
                    if (RecentFiles.Count != 0)
                    {
                        foreach (string fileName in RecentFiles)
                            recentSub.DropDownItems.Add(fileName, null, new EventHandler(RecentFilesClick));
                        main.DropDownItems.Insert(main.DropDownItems.Count, recentSub);
                    }
                }
            }
        }
    }








    /// <summary>
    /// Ruler state is kept in the document settings, so the button shows the state of the drawing
    /// it was toggled in.
    /// </summary>
    private void toolRuler_Click(object sender, EventArgs e)
    {
      formMDIDrawing drw = this.ActiveMdiChild as formMDIDrawing;
      if (drw != null)
      {
        vdDocument doc = drw.vdScrollableControlBase.BaseControl.ActiveDocument;
        bpDocumentSettings docsettings = bpDocumentSettings.GetDocumentSettingsObject(doc);
        docsettings.RulerState = !docsettings.RulerState;
        if (docsettings.RulerState)
        {
          toolRuler.Checked = true;
          toolRuler.Text = Properties.Resources.RulerOnText;
        }
        else
        {
          toolRuler.Checked = false;
          toolRuler.Text = Properties.Resources.RulerOffText;
        }
      }
    }

    /// <summary>
    /// Ortho mode is toggled on the VectorDraw document itself, and the button's check and text
    /// follow the new state.
    /// </summary>
    private void toolOrtho_Click(object sender, EventArgs e)
    {
      formMDIDrawing drw = this.ActiveMdiChild as formMDIDrawing;
      if (drw != null)
      {
        vdDocument doc = drw.vdScrollableControlBase.BaseControl.ActiveDocument;
        doc.OrthoMode = !doc.OrthoMode;
        if (doc.OrthoMode)
        {
          toolOrtho.Checked = true;
          toolOrtho.Text = Properties.Resources.OrthoOnText;
        }
        else
        {
          toolOrtho.Checked = false;
          toolOrtho.Text = Properties.Resources.OrthoOffText;
        }
      }
    }

    private void toolOsnap_Click(object sender, EventArgs e)
    {
      formMDIDrawing drw = this.ActiveMdiChild as formMDIDrawing;
      if (drw != null)
      {
        vdDocument doc = drw.vdScrollableControlBase.BaseControl.ActiveDocument;
        VectorDraw.Professional.Dialogs.OSnapDialog.Show(doc, doc.ActionControl);
      }
    }

    /// <summary>
    /// Switches between Wire3D and rendered mode; the custom render type name is set on the
    /// document before the render command is posted. Any mode other than Wire3D switches back to
    /// Wire3D, and the document is updated and redrawn either way.
    /// </summary>
    private void toolStripButtonSetRenderMode_Click(object sender, EventArgs e)
    {
      formMDIDrawing drw = this.ActiveMdiChild as formMDIDrawing;
      if (drw != null)
      {
        vdDocument doc = drw.vdScrollableControlBase.BaseControl.ActiveDocument;
        if (doc.RenderMode == vdRender.Mode.Wire3D)
        {
            doc.GlobalRenderProperties.CustomRenderTypeName = "VectorDraw.Render.opengllist#VectorDraw.Professional.dll";
            commandLine.PostExecuteCommand(Properties.Resources.CommandRenderModeRender);
            toolStripButtonSetRenderMode.Checked = true;
            toolStripButtonSetRenderMode.Text = Properties.Resources.RenderModeOnText;
        }
        else
        {
            commandLine.PostExecuteCommand(Properties.Resources.CommandRenderModeWire3D);
            toolStripButtonSetRenderMode.Checked = false;
            toolStripButtonSetRenderMode.Text = Properties.Resources.RenderModeOffText;
        }
        doc.Update();
        doc.Redraw(true);
      }
    }

    /// <summary>
    /// Hides the base method, so the check applies only to calls made through this type.
    /// </summary>
    public new void ActivateMdiChild(Form form)
    {
      // Mono cannot deactivate (null); there, activating the active child again tells of its activation
      if ((form != null) || (Type.GetType("Mono.Runtime") == null))
        base.ActivateMdiChild(form);
    }

    /// <summary>
    /// Maps the type-name persist strings in the dock XML to the single existing instances; any
    /// other name returns null, so that content is not restored.
    /// </summary>
    private IDockContent GetContentFromPersistString(string persistString)
    {
      if (persistString == typeof(formPropertiesWindow).ToString())
        return this.mPropertiesWindow;
      // Check for persist string, and return the singleton instance.
      else if (persistString == typeof(formHoleTieProductSelectionWindow).ToString())
        return this.mHoleTieProductSelectionWindow;
      // Check for persist string, and return the singleton instance.
      else if (persistString == typeof(formProductSelectionWindow).ToString())
        return this.mProductSelectionWindow;
      return null;
    }

    #region Events

    /// <summary>
    /// Looks up the command name for the layers dialog and posts it to the command line.
    /// </summary>
    private void toolStripButtonSetVisibleItems_Click(object sender, EventArgs e)
    {

        formMDIDrawing drw = (formMDIDrawing)this.ActiveMdiChild;
        if (drw != null)
        {
            List<CommandFunction.eCommandPermssion> permList = null;
            string cmd = BLASTPlanSystemCommandManager.CommandSystem.GetCommandFunctionName(eCommand.CommandDialogLayers, out permList);
            commandLine.PostExecuteCommand(cmd);
        }
    }


    /// <summary>
    /// Runs every 30000 ms, since the designer enables it: a VectorDraw memory collect, then a full
    /// GC and a wait for pending finalizers, all on the UI thread.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
        VectorDraw.Professional.Memory.vdMemory.Collect();
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    #endregion

    private void vdCommandLine1_DoubleClick(object sender, EventArgs e)
    {
      this.commandLine.History.Text = string.Empty;
    }


    /// <summary>
    /// Each View hide item is checked when its default layer is not frozen. The method is skipped
    /// for a null document and while startup or shutdown is in progress.
    /// </summary>
    public void SetBasicLayerMenuStates(vdDocument doc)
    {
      if (doc != null && !SuspendDrawStartupShutdown)
      {
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleId, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleSurfaceFiringTime, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTimingSurfaceFiredText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleHoleFiringTime, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTimingHoleFiredText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleDelayTime, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTimingInHoleDelayText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleProductNo, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleProductNoText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleLength, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleLengthText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleAngle, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleAngleText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleTracks, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTracks));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHoleTieId, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HoleTieSurfaceDelayText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideHookupId, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.HookupText));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideBench, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.Bench));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideElectronicTimingContour, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.ElectronicTimingContour));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideXYZones, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.XYZones));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideVibrationMonitorPoints, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.VibrationMonitorPoints));
          BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideZTimingZoneSurfaces, !classHelperFunctions.GetLayerFrozenState(doc, global::BLASTPlanSystem.Globals.classLayers.eDefaultLayer.ZTimingZoneSurfaces));
      }
    }



    #endregion

    /// <summary>
    /// GetTotalMemory(true) runs a collection before measuring; the byte count is divided by 1024
    /// and shown with two decimals, so 2,097,152 bytes shows "2048.00 kb".
    /// </summary>
    private void timerMemoryDisplay_Tick(object sender, EventArgs e)
    {
        MemoryDisplay.Text = ((double)GC.GetTotalMemory(true) / 1024.00).ToString("0.00") + " kb";
    }


    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer components, including the three timers, are disposed only on an explicit Dispose,
      // not from a finalizer.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region INIT
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formBLASTPlanMain));
        BLASTPlanControls.Docking.DockPanelSkin dockPanelSkin1 = new BLASTPlanControls.Docking.DockPanelSkin();
        BLASTPlanControls.Docking.AutoHideStripSkin autoHideStripSkin1 = new BLASTPlanControls.Docking.AutoHideStripSkin();
        BLASTPlanControls.Docking.DockPanelGradient dockPanelGradient1 = new BLASTPlanControls.Docking.DockPanelGradient();
        BLASTPlanControls.Docking.TabGradient tabGradient1 = new BLASTPlanControls.Docking.TabGradient();
        BLASTPlanControls.Docking.DockPaneStripSkin dockPaneStripSkin1 = new BLASTPlanControls.Docking.DockPaneStripSkin();
        BLASTPlanControls.Docking.DockPaneStripGradient dockPaneStripGradient1 = new BLASTPlanControls.Docking.DockPaneStripGradient();
        BLASTPlanControls.Docking.TabGradient tabGradient2 = new BLASTPlanControls.Docking.TabGradient();
        BLASTPlanControls.Docking.DockPanelGradient dockPanelGradient2 = new BLASTPlanControls.Docking.DockPanelGradient();
        BLASTPlanControls.Docking.TabGradient tabGradient3 = new BLASTPlanControls.Docking.TabGradient();
        BLASTPlanControls.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new BLASTPlanControls.Docking.DockPaneStripToolWindowGradient();
        BLASTPlanControls.Docking.TabGradient tabGradient4 = new BLASTPlanControls.Docking.TabGradient();
        BLASTPlanControls.Docking.TabGradient tabGradient5 = new BLASTPlanControls.Docking.TabGradient();
        BLASTPlanControls.Docking.DockPanelGradient dockPanelGradient3 = new BLASTPlanControls.Docking.DockPanelGradient();
        BLASTPlanControls.Docking.TabGradient tabGradient6 = new BLASTPlanControls.Docking.TabGradient();
        BLASTPlanControls.Docking.TabGradient tabGradient7 = new BLASTPlanControls.Docking.TabGradient();
        this.panel1 = new System.Windows.Forms.Panel();
        this.vdCommandLine1 = new VectorDraw.Professional.vdCommandLine.vdCommandLine();
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.CoordDisplay = new System.Windows.Forms.ToolStripLabel();
        this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
        this.status = new System.Windows.Forms.ToolStripLabel();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.MemoryDisplay = new System.Windows.Forms.ToolStripLabel();
        this.toolStripSeparatorMemoryDisplay = new System.Windows.Forms.ToolStripSeparator();
        this.toolOrtho = new System.Windows.Forms.ToolStripButton();
        this.toolRuler = new System.Windows.Forms.ToolStripButton();
        this.toolOsnap = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonSetVisibleItems = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonSetRenderMode = new System.Windows.Forms.ToolStripButton();
        this.splitter2 = new System.Windows.Forms.Splitter();
        this.RightToolbarsPanel = new System.Windows.Forms.Panel();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.saveFileTimingDialog3dField = new System.Windows.Forms.SaveFileDialog();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.openImportFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.timerGCCollectTimer = new System.Windows.Forms.Timer(this.components);
        this.dockPanelMain = new BLASTPlanControls.Docking.DockPanel();
        this.saveFileTimingDialogDM = new System.Windows.Forms.SaveFileDialog();
        this.timerMemoryDisplay = new System.Windows.Forms.Timer(this.components);
        this.tmrLicenseCheck = new System.Windows.Forms.Timer(this.components);
        this.saveFileDialogCSV = new System.Windows.Forms.SaveFileDialog();
        this.panel1.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.vdCommandLine1);
        this.panel1.Controls.Add(this.toolStrip1);
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Name = "panel1";
        // 
        // vdCommandLine1
        // 
        resources.ApplyResources(this.vdCommandLine1, "vdCommandLine1");
        this.vdCommandLine1.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
        this.vdCommandLine1.Name = "vdCommandLine1";
        this.vdCommandLine1.ProcessKeyMessages = true;
        this.vdCommandLine1.DoubleClick += new System.EventHandler(this.vdCommandLine1_DoubleClick);
        // 
        // toolStrip1
        // 
        resources.ApplyResources(this.toolStrip1, "toolStrip1");
        this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CoordDisplay,
            this.ProgressBar,
            this.status,
            this.toolStripSeparator1,
            this.MemoryDisplay,
            this.toolStripSeparatorMemoryDisplay,
            this.toolOrtho,
            this.toolRuler,
            this.toolOsnap,
            this.toolStripButtonSetVisibleItems,
            this.toolStripButtonSetRenderMode});
        this.toolStrip1.Name = "toolStrip1";
        // 
        // CoordDisplay
        // 
        this.CoordDisplay.Name = "CoordDisplay";
        resources.ApplyResources(this.CoordDisplay, "CoordDisplay");
        // 
        // ProgressBar
        // 
        this.ProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.ProgressBar.Name = "ProgressBar";
        resources.ApplyResources(this.ProgressBar, "ProgressBar");
        // 
        // status
        // 
        this.status.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.status.Name = "status";
        resources.ApplyResources(this.status, "status");
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
        // 
        // MemoryDisplay
        // 
        this.MemoryDisplay.Name = "MemoryDisplay";
        resources.ApplyResources(this.MemoryDisplay, "MemoryDisplay");
        // 
        // toolStripSeparatorMemoryDisplay
        // 
        this.toolStripSeparatorMemoryDisplay.Name = "toolStripSeparatorMemoryDisplay";
        resources.ApplyResources(this.toolStripSeparatorMemoryDisplay, "toolStripSeparatorMemoryDisplay");
        // 
        // toolOrtho
        // 
        this.toolOrtho.AutoToolTip = false;
        this.toolOrtho.DisplayStyle = ToolStripItemDisplayStyle.Text;
        resources.ApplyResources(this.toolOrtho, "toolOrtho");
        this.toolOrtho.Name = "toolOrtho";
        this.toolOrtho.Click += new System.EventHandler(this.toolOrtho_Click);
        // 
        // toolRuler
        // 
        this.toolRuler.AutoToolTip = false;
        this.toolRuler.DisplayStyle = ToolStripItemDisplayStyle.Text;
        resources.ApplyResources(this.toolRuler, "toolRuler");
        this.toolRuler.Name = "toolRuler";
        this.toolRuler.Click += new System.EventHandler(this.toolRuler_Click);
        // 
        // toolOsnap
        // 
        this.toolOsnap.AutoToolTip = false;
        this.toolOsnap.DisplayStyle = ToolStripItemDisplayStyle.Text;
        resources.ApplyResources(this.toolOsnap, "toolOsnap");
        this.toolOsnap.Name = "toolOsnap";
        this.toolOsnap.Click += new System.EventHandler(this.toolOsnap_Click);
        // 
        // toolStripButtonSetVisibleItems
        // 
        this.toolStripButtonSetVisibleItems.AutoToolTip = false;
        this.toolStripButtonSetVisibleItems.DisplayStyle = ToolStripItemDisplayStyle.Text;
        resources.ApplyResources(this.toolStripButtonSetVisibleItems, "toolStripButtonSetVisibleItems");
        this.toolStripButtonSetVisibleItems.Name = "toolStripButtonSetVisibleItems";
        this.toolStripButtonSetVisibleItems.Click += new System.EventHandler(this.toolStripButtonSetVisibleItems_Click);
        // 
        // toolStripButtonSetRenderMode
        // 
        this.toolStripButtonSetRenderMode.AutoToolTip = false;
        this.toolStripButtonSetRenderMode.DisplayStyle = ToolStripItemDisplayStyle.Text;
        resources.ApplyResources(this.toolStripButtonSetRenderMode, "toolStripButtonSetRenderMode");
        this.toolStripButtonSetRenderMode.Name = "toolStripButtonSetRenderMode";
        this.toolStripButtonSetRenderMode.Click += new System.EventHandler(this.toolStripButtonSetRenderMode_Click);
        // 
        // splitter2
        // 
        resources.ApplyResources(this.splitter2, "splitter2");
        this.splitter2.Name = "splitter2";
        this.splitter2.TabStop = false;
        // 
        // RightToolbarsPanel
        // 
        resources.ApplyResources(this.RightToolbarsPanel, "RightToolbarsPanel");
        this.RightToolbarsPanel.Name = "RightToolbarsPanel";
        // 
        // openFileDialog
        // 
        this.openFileDialog.DefaultExt = "alledex";
        this.openFileDialog.FileName = "Document1";
        resources.ApplyResources(this.openFileDialog, "openFileDialog");
        // 
        // toolStripButton4
        // 
        this.toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
        resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
        this.toolStripButton4.Name = "toolStripButton4";
        // 
        // saveFileDialog
        // 
        this.saveFileDialog.DefaultExt = "alledex";
        this.saveFileDialog.FileName = "Document1";
        resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
        // 
        // saveFileTimingDialog3dField
        // 
        this.saveFileTimingDialog3dField.DefaultExt = "dat";
        this.saveFileTimingDialog3dField.FileName = "Document1";
        resources.ApplyResources(this.saveFileTimingDialog3dField, "saveFileTimingDialog3dField");
        // 
        // saveFileDialog1
        // 
        this.saveFileDialog1.DefaultExt = "dat";
        this.saveFileDialog1.FileName = "Document1";
        resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
        // 
        // openImportFileDialog
        // 
        this.openImportFileDialog.DefaultExt = "dxf";
        resources.ApplyResources(this.openImportFileDialog, "openImportFileDialog");
        // 
        // timerGCCollectTimer
        // 
        this.timerGCCollectTimer.Enabled = true;
        this.timerGCCollectTimer.Interval = 30000;
        this.timerGCCollectTimer.Tick += new System.EventHandler(this.timer1_Tick);
        // 
        // dockPanelMain
        // 
        this.dockPanelMain.ActiveAutoHideContent = null;
        resources.ApplyResources(this.dockPanelMain, "dockPanelMain");
        this.dockPanelMain.DockBackColor = System.Drawing.SystemColors.Control;
        this.dockPanelMain.DocumentStyle = BLASTPlanControls.Docking.DocumentStyle.SystemMdi;
        this.dockPanelMain.Name = "dockPanelMain";
        this.dockPanelMain.ShowDocumentIcon = true;
        dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
        dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
        autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
        tabGradient1.EndColor = System.Drawing.SystemColors.Control;
        tabGradient1.StartColor = System.Drawing.SystemColors.Control;
        tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
        autoHideStripSkin1.TabGradient = tabGradient1;
        dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
        tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
        tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
        tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
        dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
        dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
        dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
        dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
        tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
        tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
        tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
        dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
        dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
        tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
        tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
        tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
        dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
        tabGradient5.EndColor = System.Drawing.SystemColors.Control;
        tabGradient5.StartColor = System.Drawing.SystemColors.Control;
        tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
        dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
        dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
        dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
        dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
        tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
        tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
        tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
        dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
        tabGradient7.EndColor = System.Drawing.Color.Transparent;
        tabGradient7.StartColor = System.Drawing.Color.Transparent;
        tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
        dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
        dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
        dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
        this.dockPanelMain.Skin = dockPanelSkin1;
        // 
        // saveFileTimingDialogDM
        // 
        this.saveFileTimingDialogDM.DefaultExt = "txt";
        this.saveFileTimingDialogDM.FileName = "Document1";
        resources.ApplyResources(this.saveFileTimingDialogDM, "saveFileTimingDialogDM");
        // 
        // timerMemoryDisplay
        // 
        this.timerMemoryDisplay.Interval = 2000;
        this.timerMemoryDisplay.Tick += new System.EventHandler(this.timerMemoryDisplay_Tick);
        // 
        // tmrLicenseCheck
        // 
        this.tmrLicenseCheck.Interval = 2000;
        this.tmrLicenseCheck.Tick += new System.EventHandler(this.tmrLicenseCheck_Tick);
        // 
        // saveFileDialogCSV
        // 
        this.saveFileDialogCSV.DefaultExt = "csv";
        resources.ApplyResources(this.saveFileDialogCSV, "saveFileDialogCSV");
        // 
        // formBLASTPlanMain
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.dockPanelMain);
        this.Controls.Add(this.RightToolbarsPanel);
        this.Controls.Add(this.splitter2);
        this.Controls.Add(this.panel1);
        this.DoubleBuffered = true;
        this.IsMdiContainer = true;
        this.Name = "formBLASTPlanMain";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion
    #endregion

      public System.Windows.Forms.Panel panel1;
      public System.Windows.Forms.ToolStrip toolStrip1;
      internal System.Windows.Forms.ToolStripLabel CoordDisplay;
      internal System.Windows.Forms.ToolStripProgressBar ProgressBar;
      internal System.Windows.Forms.ToolStripLabel status;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      private System.Windows.Forms.ToolStripButton toolStripButton4;
      internal System.Windows.Forms.ToolStripButton toolRuler;
      internal System.Windows.Forms.ToolStripButton toolOrtho;
      internal System.Windows.Forms.ToolStripButton toolOsnap;
      public System.Windows.Forms.OpenFileDialog openFileDialog;

      public System.Windows.Forms.Panel RightToolbarsPanel;
      public System.Windows.Forms.Splitter splitter2;
      public System.Windows.Forms.SaveFileDialog saveFileDialog;
      private System.Windows.Forms.ToolStripButton toolStripButtonSetVisibleItems;
      public DockPanel dockPanelMain;
      public System.Windows.Forms.SaveFileDialog saveFileTimingDialog3dField;
      public System.Windows.Forms.SaveFileDialog saveFileDialog1;
      public System.Windows.Forms.OpenFileDialog openImportFileDialog;
      /// <summary>
      /// Enabled at design time with a 30000 ms interval; each tick runs timer1_Tick.
      /// </summary>
      private System.Windows.Forms.Timer timerGCCollectTimer;
      public System.Windows.Forms.SaveFileDialog saveFileTimingDialogDM;
      
      private VectorDraw.Professional.vdCommandLine.vdCommandLine vdCommandLine1;
      /// <summary>
      /// Registered once, when the class is first used; Windows returns the same message id to
      /// every caller that registers this name.
      /// </summary>
      private static int commandExecute = MessageManager.RegisterWindowMessage("CommandExecute");
      private System.Windows.Forms.ToolStripLabel MemoryDisplay;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparatorMemoryDisplay;
      /// <summary>
      /// 2000 ms interval; only the second constructor enables it, and only when memory display is
      /// switched on in settings.
      /// </summary>
      private System.Windows.Forms.Timer timerMemoryDisplay;
      internal System.Windows.Forms.ToolStripButton toolStripButtonSetRenderMode;
      /// <summary>
      /// 2000 ms interval; WndProc arms it, and both its own tick and form closing disarm it.
      /// </summary>
      private System.Windows.Forms.Timer tmrLicenseCheck;
      public System.Windows.Forms.SaveFileDialog saveFileDialogCSV;
  }
}
