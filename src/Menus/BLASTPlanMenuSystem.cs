/*
 * Builds the main form's menu bar and docked toolbars, and keeps each command item's enabled,
 * visible and checked state in step with the open document. Initialise must run first: it docks
 * two ToolStripPanels, prepares the command system and text resources, then calls CreateToolStrips
 * and CreateMenus, which a subclass must supply. Every item is linked to its command by storing an
 * eCommand in Tag. The click handler, the check and enabled setters and the permission passes in
 * SetMenuState all find items through that tag. SaveMainFormLayout and RestoreMainFormLayout turn
 * recent files, window geometry and command-line height into line-based text held in global
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using VectorDraw.Render;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional;
using VectorDraw.Professional.PropertyCollection;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.memManager;
using System.Xml.Serialization;
using VectorDraw.Serialize;

using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Forms;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Licensing;

namespace BLASTPlanSystem.Menus
{
    /// <summary>
    /// Subclasses fill the protected menu and toolbar fields through the two virtual create
    /// methods. Those fields are the shared state that the state, lookup and layout methods all
    /// read, so a toolbar built but not added to mToolStripList is invisible to them.
    /// </summary>
    public class BLASTPlanMenuSystem
    {
        /// <summary>
        /// Replacing the strip through this setter changes which items the tag searches and
        /// SetMenuState walk, since they read mMainMenu directly.
        /// </summary>
        public System.Windows.Forms.MenuStrip MainMenu
        {
            get { return mMainMenu; }
            set { mMainMenu = value; }
        }

        /// <summary>
        /// These are assigned to the Name of the top and right ToolStripPanels in Initialise.
        /// </summary>
        public const string TOOLSTRIP_NAME_TSTOP = "TSTOP";
        public const string TOOLSTRIP_NAME_TSRIGHT = "TSRIGHT";

        public formBLASTPlanMain MainForm
        {
            get { return mMainForm; }
            set { mMainForm = value; }
        }

        /// <summary>
        /// These are instance fields read from resources when the object is constructed, not
        /// compile-time constants, despite their upper-case names.
        /// </summary>
        public string MENU_NAME_FILE = Properties.Resources.MENU_NAME_FILE;
        public string MENU_NAME_EDIT = Properties.Resources.MENU_NAME_EDIT;
        public string MENU_NAME_ANALYSE = Properties.Resources.MENU_NAME_ANALYSE;
        public string MENU_NAME_OBJECT = Properties.Resources.MENU_NAME_OBJECT;
        public string MENU_NAME_DRAW = Properties.Resources.MENU_NAME_DRAW;
        public string MENU_NAME_ZOOM = Properties.Resources.MENU_NAME_ZOOM;
        public string MENU_NAME_VIEW = Properties.Resources.MENU_NAME_VIEW;
        public string MENU_NAME_WINDOW = Properties.Resources.MENU_NAME_WINDOW;
        public string MENU_NAME_HELP = Properties.Resources.MENU_NAME_HELP;
        public string SUBMENU_NAME_RECENT_FILES = Properties.Resources.SUBMENU_NAME_RECENT_FILES;

        /// <summary>
        /// The top-level menus take their captions from resources here; whether they appear on
        /// mMainMenu is decided by the subclass's CreateMenus.
        /// </summary>
        protected MenuStrip mMainMenu = new MenuStrip();
        protected ToolStripMenuItem mFileMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameFile);
        protected ToolStripMenuItem mEditMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameEdit);
        protected ToolStripMenuItem mAnalyseMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameAnalyse);
        protected ToolStripMenuItem mObjectMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameBlastPlanObjects);
        protected ToolStripMenuItem mDrawMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameDraw);
        protected ToolStripMenuItem mZoomMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameZoomPan);
        protected ToolStripMenuItem mViewMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameView);
        protected ToolStripMenuItem mWindowMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameWindow);
        protected ToolStripMenuItem mHelpMenu = new ToolStripMenuItem(BLASTPlanSystem.Properties.Resources.MenuStripNameHelp);

        /// <summary>
        /// Every toolbar that SetMenuState, the tag lookups and AddInitialToolbar should see must
        /// be added to this list by the subclass.
        /// </summary>
        protected List<ToolStrip> mToolStripList = new List<ToolStrip>();
        protected List<Boolean> mProcessedToolStrips = new List<bool>();
        /// <summary>
        /// AddInitialToolbar finds these toolbars in mToolStripList by Name and takes the first
        /// match, so each needs a distinct name for its placement to land on the intended strip.
        /// </summary>
        protected ToolStrip mFileToolStrip = new ToolStrip();
        protected ToolStrip mEditToolStrip = new ToolStrip();
        protected ToolStrip mAnalyseToolStrip = new ToolStrip();
        protected ToolStrip mObjectToolStrip = new ToolStrip();
        protected ToolStrip mDrawToolStrip = new ToolStrip();
        protected ToolStrip mZoomToolStrip = new ToolStrip();
        protected ToolStrip mViewToolStrip = new ToolStrip();

        /// <summary>
        /// This stays null until Initialise runs, and most methods here dereference it, so they
        /// must not be called before Initialise.
        /// </summary>
        protected formBLASTPlanMain mMainForm = null;

        /// <summary>
        /// Toolbars are joined to these two panels. The top panel sits on the form itself, and the
        /// right panel sits inside the form's RightToolbarsPanel.
        /// </summary>
        protected ToolStripPanel mtsTop = new ToolStripPanel();
        protected ToolStripPanel mtsRight = new ToolStripPanel();
        
        /// <summary>
        /// The constructor does no setup, so field initialisers only create empty controls; all
        /// wiring happens in Initialise.
        /// </summary>
        public BLASTPlanMenuSystem()
        {
        }

        /// <summary>
        /// The steps run in a fixed order. The panels must be on their hosts before the width at
        /// the host panel is read, and the command manager must exist before the command line is
        /// fed and before CreateToolStrips runs, because AddToolStripButton queries it for command
        /// names and permissions.
        /// </summary>
        public void Initialise(formBLASTPlanMain mainForm, BLASTPlanCommandSystem commandSystem)
        {
            mMainForm = mainForm;

            // The vertical orientation makes toolbars joined to the right panel stack down the
            // right edge rather than across it.
            mtsRight.Height = 400;
            mtsTop.Dock = DockStyle.Top;
            mtsTop.Name = TOOLSTRIP_NAME_TSTOP;
            mtsTop.Orientation = Orientation.Horizontal;
            mtsRight.Dock = DockStyle.Right;
            mtsRight.Orientation = Orientation.Vertical;
            mtsRight.Name = TOOLSTRIP_NAME_TSRIGHT;

            // The right panel goes inside RightToolbarsPanel so that the host's width can be sized
            // to the toolbars, while the top panel docks directly on the form.
            mMainForm.RightToolbarsPanel.Controls.Add(mtsRight);
            mMainForm.Controls.Add(mtsTop);

            // The Paint handler keeps the host panel as wide as its first control plus 5 pixels,
            // and the ControlRemoved handler shrinks it to 5 pixels once the right panel is empty.
            mtsRight.Paint += new PaintEventHandler(tsRight_Paint);
            mtsRight.ControlRemoved += new ControlEventHandler(tsRight_ControlRemoved);

            // Controls[0] is the first control in RightToolbarsPanel, which is mtsRight when the
            // host had no earlier controls. For example, a 25-pixel-wide panel gives a 30-pixel
            // host.
            mMainForm.RightToolbarsPanel.Width = mMainForm.RightToolbarsPanel.Controls[0].Width + 5;

            // Command functions are exported to the command line so that the names
            // MenuCommandOnClick later posts there can be resolved when typed or posted.
            BLASTPlanSystemCommandManager.Initialise(commandSystem);
            SetVectorDrawTextResources();
            BLASTPlanSystemCommandManager.CommandSystem.ExportCommandFunctionsTovdCommandLine(mMainForm.commandLine);            
            // Toolbars are built before menus. Both methods throw in this base class, so
            // Initialise only completes for a subclass that overrides them.
            CreateToolStrips();
            CreateMenus();
        }

        /// <summary>
        /// This pass recomputes every item's state from the document's permissions. noDocument
        /// means no drawing is open, docSettings may be null, and documentType selects the
        /// detonator-type filters. It does nothing at all while the controller's main form has
        /// SuspendDrawStartupShutdown set.
        /// </summary>
        public void SetMenuState(bpDocumentSettings docSettings, bool noDocument, bool noIP, GlobalDefines.eDocumentType documentType, bool doHideMenus)
        {
            if (!BLASTPlanMenuController.MainForm.SuspendDrawStartupShutdown)
            {   
                ToolStripItem in1;
                bool hideSequential;
                bool allowPatterns;

                // Each top-level menu is processed recursively. Leaf commands get permission-based
                // state, and a parent is hidden when none of its children remain available.
                foreach (Object item1 in mMainMenu.Items)
                {
                    in1 = (ToolStripItem)item1;

                    ProcessSubMenuItemsState(in1, docSettings, noDocument, noIP, documentType);
                }

                ////Hide separators that have no controls before the next separator
                hideSequential = false;
                foreach (Object item1 in mMainMenu.Items)
                {
                    in1 = (ToolStripItem)item1;

                    // Only a second separator is hidden here, so [File, sep, sep, Edit] loses the
                    // second sep, while the first separator in any run stays as it is.
                    if (in1 is ToolStripSeparator)
                    {
                        if (hideSequential)
                        {
                            in1.Visible = false;
                        }
                        else
                        {
                            hideSequential = true;
                        }
                    }
                    else
                    {
                        if (in1 is ToolStripMenuItem)
                        {
                            // Available reflects the item's own visibility setting, whereas
                            // Visible also reads false when the parent is not shown, so Available
                            // is used to judge menus that are not currently displayed.
                            if (in1.Available == true)
                            {
                                hideSequential = false;
                            }
                        }
                        else
                        {
                            hideSequential = false;
                        }
                    }
                }

                // The two product selection windows only apply to the surface electronic and
                // surface non-electric document types. They are hidden for every other type, and
                // the matching View menu check marks are set to true when the windows are shown.
                allowPatterns = documentType == GlobalDefines.eDocumentType.SurfaceElectronic || documentType == GlobalDefines.eDocumentType.SurfaceNonElectric;
                mMainForm.HoleTieProductSelectionWindow.IsHidden = !allowPatterns;
                BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideTieProductSelection, allowPatterns);
                mMainForm.ProductSelectionWindow.IsHidden = !allowPatterns;
                BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideProductSelection, allowPatterns);

                // Toolbars are processed after the menus. Each one gets the same permission rules,
                // with its own separator tidying and hiding when empty.
                foreach (ToolStrip item in mToolStripList)
                {
                    ProcessToolStripItemsState(item, docSettings, noDocument, noIP, documentType);
                }

                // This extra rule only narrows the state the permissions gave. When the licence
                // flag is on and the calculate command is already enabled, it stays enabled only
                // if the vibration monitor table has at least one row; with zero rows it becomes
                // disabled.
                if (docSettings != null)
                {
                    if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards == true)
                    {
                        // If the command has both a menu item and a toolbar button, this reads the
                        // button's state, because GetMenuItemEnabledState lets the button
                        // overwrite the menu item's value.
                        if (GetMenuItemEnabledState(eCommand.CommandVibrationAnalysisCalculate) == true)
                        {
                            if (docSettings.VibrationAnalysisCalculate.MonitorPointsDataset.VibrationMonitorObject.Rows.Count > 0)
                            {
                                SetMenuItemEnabledState(eCommand.CommandVibrationAnalysisCalculate, true);
                            }
                            else
                            {
                                SetMenuItemEnabledState(eCommand.CommandVibrationAnalysisCalculate, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Produces the text form of the layout in a fixed order: recent files, then MainSize, an
        /// optional ClientSize, CommandLineHeight, and the toolbar sections. When the form is
        /// minimized it returns early, so the previously stored layout is kept instead of minimized
        /// geometry.
        /// </summary>
        public void SaveMainFormLayout()
        {
            if (mMainForm.WindowState == FormWindowState.Minimized) return;
            
            // Lines are collected in memory and then stored as one string. StreamWriter over a
            // stream writes UTF-8 without a byte-order mark, so decoding with UTF8Encoding gives
            // back exactly the written text.
            MemoryStream mem = new MemoryStream();
            StreamWriter s = new StreamWriter(mem);

            // RestoreMainFormLayout treats every line before the MainSize: line as a recent file,
            // so the recent files must be written first and the MainSize line must always follow
            // them.
            foreach (String recentFile in mMainForm.RecentFiles)
            {
                s.WriteLine(recentFile);
            }

            // The fields are width, height, WindowState as an integer, X and Y. For example, a
            // maximized 1024 by 768 form at the origin gives MainSize:1024:768:2:0:0, since
            // Maximized is 2 in FormWindowState.
            s.WriteLine("MainSize:" + mMainForm.Size.Width.ToString() + ":" + mMainForm.Size.Height.ToString() + ":" + ((int)mMainForm.WindowState).ToString() + ":" + mMainForm.Location.X.ToString() + ":" + mMainForm.Location.Y.ToString());
            // The ClientSize line is only written when the active MDI child is a formMDIDrawing,
            // and restore treats the line as optional.
            formMDIDrawing childForm = mMainForm.ActiveMdiChild as formMDIDrawing;
            if (childForm != null)
            {
                s.WriteLine("ClientSize:" + childForm.Size.Width.ToString() + ":" + childForm.Size.Height.ToString() + ":" + ((int)childForm.WindowState).ToString() + ":" + childForm.Location.X.ToString() + ":" + childForm.Location.Y.ToString());
            }
            // Restore matches this line by its CommandLine prefix and parses the number after the
            // colon.
            s.WriteLine("CommandLineHeight:" + mMainForm.panel1.Height.ToString());

            // Each toolbar is written as name;x;y;visible under a section header for its panel,
            // for example name;3;0;True, walking the panel's rows in order.
            s.WriteLine("TopToolStrip");
            foreach (ToolStripPanelRow row in mtsTop.Rows)
            {
                foreach (ToolStrip toolbar in row.Controls)
                {
                    String line = toolbar.Name + ";" + toolbar.Location.X.ToString() + ";" + toolbar.Location.Y.ToString() + ";" + toolbar.Visible.ToString();
                    s.WriteLine(line);
                }
            }

            s.WriteLine("RightToolStrip");
            foreach (ToolStripPanelRow row in mtsRight.Rows)
            {
                foreach (ToolStrip toolbar in row.Controls)
                {
                    String line = toolbar.Name + ";" + toolbar.Location.X.ToString() + ";" + toolbar.Location.Y.ToString() + ";" + toolbar.Visible.ToString();
                    s.WriteLine(line);
                }
            }


            // WriteLine adds its own line break after the \n, so the text ends with blank lines.
            s.WriteLine("\n");
            // The flush must come before ToArray, because characters still buffered in the writer
            // are not yet in the memory stream.
            s.Flush();

            byte[] buffer = mem.ToArray();
            GlobalSettingsManager.GlobalSettings.MainFormLayout = new UTF8Encoding().GetString(buffer);
            s.Close();
        }

        /// <summary>
        /// Reads the sections in the same order they were written and consumes each optional line
        /// only when the next line starts with its expected prefix. An empty stored layout
        /// maximizes the form instead. Either way, toolbars are then joined at fixed panels and
        /// rows.
        /// </summary>
        public void RestoreMainFormLayout()
        {
            // if empty don't try to set the layout
            if (GlobalSettingsManager.GlobalSettings.MainFormLayout != string.Empty)
            {
                UTF8Encoding Encoding1 = new UTF8Encoding();
                MemoryStream mem = new MemoryStream(Encoding1.GetBytes(GlobalSettingsManager.GlobalSettings.MainFormLayout));
                mem.Seek(0, System.IO.SeekOrigin.Begin);
                StreamReader s = new StreamReader(mem);
                
                // The stored text must contain a MainSize: line, because this loop keeps reading
                // lines as recent files until it meets one.
                String line = s.ReadLine().Trim();
                while (!line.StartsWith("MainSize:"))
                {
                    // Recent files are added back through AddItem in the order they were saved.
                    mMainForm.RecentFiles.AddItem(line);
                    line = s.ReadLine().Trim();
                }


                if (line.StartsWith("MainSize"))
                {
                    // Index 0 is the MainSize label, and indices 1 to 5 are width, height, window
                    // state, X and Y, matching the save format.
                    string[] sizes = line.Trim().Split(new char[] { ':' });
                    mMainForm.Width = int.Parse(sizes[1]);
                    mMainForm.Height = int.Parse(sizes[2]);
                    // The saved integer is cast straight back to FormWindowState, so 2 restores
                    // Maximized.
                    mMainForm.WindowState = (FormWindowState)int.Parse(sizes[3]);
                    mMainForm.Location = new Point(Int32.Parse(sizes[4]), Int32.Parse(sizes[5]));
                    line = s.ReadLine().Trim();
                }

                if (line.StartsWith("ClientSize"))
                {
                    string[] sizes = line.Split(new char[] { ':' });
                    // The child geometry is only stored on the main form here, for the drawing
                    // window that is opened later to pick up.
                    mMainForm.FormChildSizeWidth = int.Parse(sizes[1]);
                    mMainForm.FormChildSizeHeight = int.Parse(sizes[2]);
                    mMainForm.state = (FormWindowState)int.Parse(sizes[3]);
                    mMainForm.FormChildLocation = new Point(Int32.Parse(sizes[4]), Int32.Parse(sizes[5]));
                    line = s.ReadLine().Trim();
                }

                if (line.StartsWith("CommandLine"))
                {
                    string[] lineLocation = line.Split(new char[] { ':' });
                    int commandLineHeight = int.Parse(lineLocation[1]);
                    // A saved height equal to toolStrip1's height means only the strip was
                    // showing, so the collapsed state is rebuilt. For example, with a 25-pixel
                    // strip, a saved 25 hides the command line and pins panel1 and the splitter to
                    // 25, while a saved 150 just sets panel1 to 150.
                    if (commandLineHeight == mMainForm.toolStrip1.Height)
                    {
                        mMainForm.commandLine.Visible = false;
                        mMainForm.panel1.Height = mMainForm.toolStrip1.Height;
                        mMainForm.splitter2.MinSize = mMainForm.toolStrip1.Height;
                        mMainForm.panel1.MaximumSize = new Size(mMainForm.panel1.Width, mMainForm.toolStrip1.Height);
                    }
                    else
                        mMainForm.panel1.Height = commandLineHeight;
                    line = s.ReadLine().Trim();
                }
                s.Close();
            }
            else
            {
                mMainForm.WindowState = FormWindowState.Maximized;
            }

            // Position 0 joins a toolbar to the top panel and Position 1 to the right panel, and
            // the third argument is the panel row. Zoom goes on the second top row, while Draw and
            // Object go on the right panel.
            AddInitialToolbar(mViewToolStrip.Name, 0, 0, true);
            AddInitialToolbar(mAnalyseToolStrip.Name, 0, 0, true);
            AddInitialToolbar(mEditToolStrip.Name, 0, 0, true);
            AddInitialToolbar(mFileToolStrip.Name, 0, 0, true);
            AddInitialToolbar(mZoomToolStrip.Name, 0, 1, true);
            AddInitialToolbar(mDrawToolStrip.Name, 1, 0, true);
            AddInitialToolbar(mObjectToolStrip.Name, 1, 0, true);

            // These calls bring the View menu check marks in line with the docking windows' hidden
            // state now that the layout is applied.
            BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideProductSelection, !mMainForm.ProductSelectionWindow.IsHidden);
            BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideTieProductSelection, !mMainForm.HoleTieProductSelectionWindow.IsHidden);

            BLASTPlanMenuController.MenuSystem.SetMenuItemCheckState(eCommand.CommandViewHideProperties, !mMainForm.PropertiesWindow.IsHidden);
        }
       
        /// <summary>
        /// Only the first level of dropdown items under each top-level menu is searched, so
        /// commands inside nested submenus are not found. The first matching menu item and the
        /// first matching toolbar button are both updated, and with no match nothing changes.
        /// </summary>
        public void SetMenuItemCheckState(eCommand command, bool state)
        {
            ToolStripMenuItem menuItem = null;

            // The foreach casts each top-level entry to ToolStripMenuItem, so every item placed
            // directly on mMainMenu must be a ToolStripMenuItem.
            foreach (ToolStripMenuItem item in mMainMenu.Items)
            {
                foreach (Object item1 in item.DropDownItems)
                {
                    ToolStripItem in1 = (ToolStripItem)item1;
                    if (in1 is ToolStripMenuItem)
                    {
                        if (in1.Tag != null)
                        {
                            if (in1.Tag is eCommand)
                            {
                                if ((eCommand)in1.Tag == command)
                                {
                                    menuItem = (ToolStripMenuItem)in1;                  
                                    // This break only leaves the inner loop; the null check below
                                    // then stops the outer loop.
                                    break;
                                }
                            }
                        }
                    }
                }

                if (menuItem != null)
                {
                    break;
                }
            }

            ToolStripButton button = null;

            foreach (ToolStrip item in mToolStripList)
            {
                foreach (Object item1 in item.Items)
                {
                    ToolStripItem in1 = (ToolStripItem)item1;
                    if (in1 is ToolStripButton)
                    {
                        if (in1.Tag != null)
                        {
                            if (in1.Tag is eCommand)
                            {
                                if ((eCommand)in1.Tag == command)
                                {
                                    button = (ToolStripButton)in1;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (button != null)
                {
                    break;
                }
            }

            if (menuItem != null)
            {
                menuItem.Checked = state;
            }
            if (button != null)
            {
                button.Checked = state;
            }
        }

        /// <summary>
        /// The search is the same one-level lookup as SetMenuItemCheckState. A found button's
        /// Enabled is assigned last and so wins over the menu item's, and the result is false when
        /// the command has neither a menu item nor a button.
        /// </summary>
        public bool GetMenuItemEnabledState(eCommand command)
        {
            bool state = false;
            ToolStripMenuItem menuItem = null;

            foreach (ToolStripMenuItem item in mMainMenu.Items)
            {
                foreach (Object item1 in item.DropDownItems)
                {
                    ToolStripItem in1 = (ToolStripItem)item1;
                    if (in1 is ToolStripMenuItem)
                    {
                        if (in1.Tag != null)
                        {
                            if (in1.Tag is eCommand)
                            {
                                if ((eCommand)in1.Tag == command)
                                {
                                    menuItem = (ToolStripMenuItem)in1;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (menuItem != null)
                {
                    break;
                }
            }

            ToolStripButton button = null;

            foreach (ToolStrip item in mToolStripList)
            {
                foreach (Object item1 in item.Items)
                {
                    ToolStripItem in1 = (ToolStripItem)item1;
                    if (in1 is ToolStripButton)
                    {
                        if (in1.Tag != null)
                        {
                            if (in1.Tag is eCommand)
                            {
                                if ((eCommand)in1.Tag == command)
                                {
                                    button = (ToolStripButton)in1;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (button != null)
                {
                    break;
                }
            }

            if (menuItem != null)
            {
                state = menuItem.Enabled;
            }
            if (button != null)
            {
                state = button.Enabled;
            }

            return state;
        }

        /// <summary>
        /// Sets Enabled on both the first matching menu item and the first matching toolbar button,
        /// so the two stay consistent. A command that is not found is ignored.
        /// </summary>
        public void SetMenuItemEnabledState(eCommand command, bool state)
        {
            ToolStripMenuItem menuItem = null;

            foreach (ToolStripMenuItem item in mMainMenu.Items)
            {
                foreach (Object item1 in item.DropDownItems)
                {
                    ToolStripItem in1 = (ToolStripItem)item1;
                    if (in1 is ToolStripMenuItem)
                    {
                        if (in1.Tag != null)
                        {
                            if (in1.Tag is eCommand)
                            {
                                if ((eCommand)in1.Tag == command)
                                {
                                    menuItem = (ToolStripMenuItem)in1;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (menuItem != null)
                {
                    break;
                }
            }

            ToolStripButton button = null;

            foreach (ToolStrip item in mToolStripList)
            {
                foreach (Object item1 in item.Items)
                {
                    ToolStripItem in1 = (ToolStripItem)item1;
                    if (in1 is ToolStripButton)
                    {
                        if (in1.Tag != null)
                        {
                            if (in1.Tag is eCommand)
                            {
                                if ((eCommand)in1.Tag == command)
                                {
                                    button = (ToolStripButton)in1;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (button != null)
                {
                    break;
                }
            }

            if (menuItem != null)
            {
                menuItem.Enabled = state;
            }
            if (button != null)
            {
                button.Enabled = state;
            }
        }

        /// <summary>
        /// Initialise calls this, so a subclass must override it to fill the menus with
        /// AddMenuStripItem and add them to mMainMenu.
        /// </summary>
        protected virtual void CreateMenus()
        {
            throw new Exception("Must Override CreateMenus");
        }

        /// <summary>
        /// The override must create the toolbar buttons with AddToolStripButton and register each
        /// toolbar in mToolStripList, or SetMenuState and AddInitialToolbar will not see it.
        /// </summary>
        protected virtual void CreateToolStrips()
        {
            throw new Exception("Must Override CreateToolStrips");
        }

        /// <summary>
        /// GlobalizedDictionary is built from a file path, so the embedded resource text is written
        /// to a new temp file and the file is deleted right after construction. The constructor
        /// must therefore have finished reading the file before it returns.
        /// </summary>
        private void SetVectorDrawTextResources()
        {
            // Get test strings from embedded resource
            string resData = Properties.Resources.VDRes;

            // Create a temporary file to store the string
            string fileName = System.IO.Path.GetTempFileName();
            using (StreamWriter sr = File.CreateText(fileName))
            {
                sr.Write(resData);
            }
            GlobalizedDictionary.Dictionary = new GlobalizedDictionary(fileName);
            File.Delete(fileName);
        }

        /// <summary>
        /// The button's text comes from the resource named after the command plus _Menu, and a
        /// missing or empty entry throws, so every command used on a toolbar needs that resource. A
        /// value of "-" produces a separator instead of a button.
        /// </summary>
        protected void AddToolStripButton(ToolStrip baseToolStrip, Image itemImage, eCommand itemCommandTag)
        {
            string itemText = (string)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject(itemCommandTag.ToString() + "_Menu");
            if (itemText == null || itemText == string.Empty)
            {
                throw new Exception("Error - Missing Command Menu Name - " + itemCommandTag.ToString() + "_Menu");
            }
            // The cleaned text only becomes the tooltip, because the button displays an image
            // alone.
            itemText = classHelperFunctions.StripMenuAmpersandFromString(itemText);

            if (itemText != "-")
            {
                ToolStripButton tsb = new ToolStripButton(itemImage);
                tsb.ToolTipText = itemText;
                // The eCommand tag is what MenuCommandOnClick, the state lookups and
                // ProcessToolStripItemsState read to identify the button.
                tsb.Tag = itemCommandTag;
                tsb.DisplayStyle = ToolStripItemDisplayStyle.Image;;

                tsb.Click += new System.EventHandler(this.MenuCommandOnClick);

                tsb.ImageScaling = ToolStripItemImageScaling.SizeToFit;

                List<BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion> permissionList;
                string commandName = BLASTPlanSystemCommandManager.CommandSystem.GetCommandFunctionName(itemCommandTag, out permissionList);
                // Buttons whose command carries HideNoDocument start hidden, matching what
                // SetMenuState applies when no document is open. A null permission list leaves the
                // button visible.
                tsb.Visible = permissionList == null || !permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.HideNoDocument);
                

                baseToolStrip.Items.Add(tsb);
            }
            else
            {
                ToolStripSeparator s = new ToolStripSeparator();
                baseToolStrip.Items.Add(s);
            }
        }

        /// <summary>
        /// Works like AddToolStripButton for menus, but only a null resource throws, and the
        /// ampersand is kept in the text. A "-" entry adds a separator, and Keys.None means no
        /// shortcut is shown.
        /// </summary>
        protected void AddMenuStripItem(ToolStripMenuItem BaseToolStrip, Keys shortcutkeys, Image itemImage, eCommand itemCommandTag)
        {
            string itemText = (string)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject(itemCommandTag.ToString() + "_Menu");
            if (itemText == null)
            {
                throw new Exception("Error - Missing Command Menu Name - " + itemCommandTag.ToString() + "_Menu");
            }

            if (itemText == "-")
            {
                BaseToolStrip.DropDownItems.Add(new ToolStripSeparator());
            }
            else
            {
                ToolStripMenuItem menuItem = null;

                
                if (itemImage == null)
                {
                    menuItem = new ToolStripMenuItem(itemText);
                }
                else
                {
                    menuItem = new ToolStripMenuItem(itemText, itemImage);
                }
                menuItem.Tag = itemCommandTag;


                if (shortcutkeys != Keys.None)
                {
                    menuItem.ShortcutKeys = shortcutkeys;
                    menuItem.ShowShortcutKeys = true;
                }
                // Menu items and toolbar buttons share this handler, which resolves the command
                // from the sender's tag.
                menuItem.Click += new System.EventHandler(this.MenuCommandOnClick);
                BaseToolStrip.DropDownItems.Add(menuItem);
            }
        }

        /// <summary>
        /// Reads the eCommand from the sender's tag, checks the command's permission list against
        /// the active document's analysis objects, and posts the command's name to the command
        /// line. Senders without an eCommand tag resolve to CommandNone and are ignored.
        /// </summary>
        void MenuCommandOnClick(object sender, EventArgs e)
        {
            eCommand command = eCommand.CommandNone;

            if (sender is ToolStripMenuItem)
            {
                var command1 = (sender as ToolStripMenuItem).Tag;
                if (command1!= null && command1 is eCommand)
                {
                    command = (eCommand)(sender as ToolStripMenuItem).Tag;
                }
            }
            if (sender is ToolStripButton)
            {
                object command1 = (sender as ToolStripButton).Tag;
                if (command1 != null && command1 is eCommand)
                {
                    command = (eCommand)(sender as ToolStripButton).Tag;
                }
            }

            if (command != eCommand.CommandNone)
            {
                List<BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion> dummy1 = null;
                string commandName = BLASTPlanSystemCommandManager.CommandSystem.GetCommandFunctionName(command, out dummy1);
                // The permission check is repeated at click time because the document may have
                // changed since SetMenuState last enabled the item.
                if (ActiveDocumentSettings.DocumentSettings.AnalysisObjectList.CheckCommandPermissionsForList(dummy1))
                {
                    if (commandName != string.Empty)
                    {
                        try
                        {
                            // An empty command name is never posted, and any exception thrown
                            // while posting is swallowed, so a failing command leaves no trace
                            // here.
                            mMainForm.commandLine.PostExecuteCommand(commandName);
                        }
                        catch
                        {
                        }
                    }
                }

                //This is hack! After issue command form cmd line the focus in not made
                //active on the drawing area. Therefore keyboard commands are not working.
                //Next line is force focus
                if (mMainForm.ActiveMdiChild!=null)//from command line it is null
                {
                    // Focus is then returned to the drawing child, as the existing comment
                    // explains, so keyboard commands reach the drawing after a menu or button
                    // click.
                    formMDIDrawing form = mMainForm.ActiveMdiChild as formMDIDrawing;
                    form.Focus();
                }
            }
        }

        /// <summary>
        /// Finds the toolbar by Name and does nothing when the name is unknown. Position 0 joins it
        /// to the top panel and 1 to the right panel; any other value only sets its visibility.
        /// </summary>
        private void AddInitialToolbar(string name, int Position, int row, bool visible)
        {
            ToolStrip toolBar = null;
            foreach (ToolStrip item in mToolStripList)
            {
                if (item.Name == name)
                {
                    toolBar = item;
                    break;
                }
            }

            if (toolBar == null) return;

            toolBar.Visible = visible;

            if (Position == 0)
            {
                mtsTop.Join(toolBar, row);
            }
            else if (Position == 1)
            {
                mtsRight.Join(toolBar, row);

            }
        }

        /// <summary>
        /// Applies the permission rules to each button on one toolbar, tidies its separators and
        /// hides the whole toolbar when nothing is left available. Every button here must carry an
        /// eCommand tag, because the tag is unboxed without a check.
        /// </summary>
        private void ProcessToolStripItemsState(ToolStrip item, bpDocumentSettings docSettings, bool noDocument, bool noIP, GlobalDefines.eDocumentType documentType)
        {
            ToolStripItem in1;
            List<BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion> permissionList;
            bool enableButton;
            bool buttonVisible;
            bool hideSequential;
            int visibleToolBarCount = 0;
            int i;
            bool containsEnabled;

            foreach (Object item1 in item.Items)
            {
                in1 = (ToolStripItem)item1;

                if (in1 is ToolStripButton)
                {
                    
                    // Both flags start true, and each rule below can only turn them off.
                    string commandName = BLASTPlanSystemCommandManager.CommandSystem.GetCommandFunctionName((eCommand)in1.Tag, out permissionList);
                    enableButton = true;
                    buttonVisible = true;
                    if (permissionList != null)
                    {
                        // With no document, a button without NoDocument is disabled but stays
                        // visible unless it also carries HideNoDocument. Menu items are handled
                        // more strictly and are hidden as well.
                        if (noDocument)
                        {
                            if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.NoDocument) == false)
                            {
                                enableButton = false;
                            }
                            if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.HideNoDocument))
                            {
                                buttonVisible = false;
                            }
                        }
                        else
                        {
                            // When noIP is set, commands without NoInitPoint are disabled.
                            // Otherwise the document's analysis objects decide, and a null
                            // docSettings disables the button.
                            if (noIP && permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.NoInitPoint) == false)
                            {
                                enableButton = false;
                            }
                            else
                            {
                                if (docSettings != null)
                                {
                                    enableButton = docSettings.AnalysisObjectList.CheckCommandPermissionsForList(permissionList);
                                }
                                else
                                {
                                    enableButton = false;
                                }
                            }

                            // The document type filters then hide and disable commands. A
                            // non-electric document requires the NonElectricDetonators permission.
                            if (documentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                            {
                                if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.NonElectricDetonators) == false)
                                {
                                    enableButton = false;
                                    buttonVisible = false;
                                }
                            }

                            // An electronic document requires ElectronicDetonators, and a command
                            // tied to one specific electronic detonator type only survives when
                            // the active document uses that type. For example, a ZenneVia-tagged
                            // command in a TeldaRia document is hidden. Because this is an else-if
                            // chain, only the first specific type the command carries is checked.
                            if (documentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                            {
                                if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicDetonators) == false)
                                {
                                    enableButton = false;
                                    buttonVisible = false;
                                }
                                else if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicTeldaRia) == true && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType != GlobalDefines.eElectronicDetonatorType.TeldaRia)
                                {
                                    enableButton = false;
                                    buttonVisible = false;
                                }
                                else if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicZenneVia) == true && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType != GlobalDefines.eElectronicDetonatorType.ZenneVia)
                                {
                                    enableButton = false;
                                    buttonVisible = false;
                                }
                                else if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicGalmevo) == true && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType != GlobalDefines.eElectronicDetonatorType.Galmevo)
                                {
                                    enableButton = false;
                                    buttonVisible = false;
                                }
                                else if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicQuaronex) == true && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType != GlobalDefines.eElectronicDetonatorType.Quaronex)
                                {
                                    enableButton = false;
                                    buttonVisible = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        enableButton = false;      //Allows removal of command from libary
                    }

                    ((in1 as ToolStripButton)).Enabled = enableButton;
                    ((in1 as ToolStripButton)).Visible = buttonVisible;
                    if (enableButton)
                    {
                        visibleToolBarCount++;
                    }

                }

                // Separators are made visible again here so that the passes below recompute them
                // from scratch on every call.
                if (in1 is ToolStripSeparator)
                {
                    in1.Visible = true;
                }
            }

            //Hide separators that have no controls before the next separator
            hideSequential = false;
            // On toolbars, only a button whose Visible reads true clears the flag, so [Btn, sep,
            // hiddenBtn, sep] hides the second separator.
            foreach (Object item1 in item.Items)
            {
                in1 = (ToolStripItem)item1;

                if (in1 is ToolStripSeparator)
                {
                    if (hideSequential)
                    {
                        in1.Visible = false;
                    }
                    else
                    {
                        hideSequential = true;
                    }
                }
                else
                {
                    if (in1 is ToolStripButton)
                    {
                        if (in1.Visible == true)
                        {
                            hideSequential = false;
                        }
                    }
                }
            }

            //Hide separators at the top of list that have enabled items before them
            for (i = 0; i < item.Items.Count; i++)
            {
                // Leading separators are hidden up to the first visible button, so [sep,
                // hiddenBtn, sep, Btn] hides both separators.
                in1 = (ToolStripItem)item.Items[i];

                if (in1 is ToolStripSeparator)
                {
                    in1.Visible = false;
                }
                else
                {
                    if (in1 is ToolStripButton)
                    {
                        if (in1.Visible == true)
                        {
                            break;
                        }
                    }
                }
            }


            //Make sure the last item is not a just a separator
            for (i = (item.Items.Count - 1); i >=0 ; i--)
            {
                // The same rule is applied from the end, hiding trailing separators up to the last
                // visible button.
                in1 = (ToolStripItem)item.Items[i];

                if (in1 is ToolStripSeparator)
                {
                    in1.Visible = false;
                }
                else
                {
                    if (in1 is ToolStripButton)
                    {
                        if (in1.Visible == true)
                        {
                            break;
                        }
                    }
                }
            }


            //if no enabled items in toolbar hide toolbar
            containsEnabled = false;
            for (i = (item.Items.Count - 1); i >= 0; i--)
            {
                // Available counts buttons that are shown even when they are disabled, so a
                // toolbar whose buttons are all visible but disabled stays shown. Only a toolbar
                // with nothing placed on it is hidden.
                in1 = item.Items[i];

                if (in1 is ToolStripSeparator == false)
                {
                    if (in1.Available == true)
                    {
                        containsEnabled = true;
                        break;
                    }
                }
            }

            item.Visible = containsEnabled;
        }
        
        /// <summary>
        /// Works recursively on a menu tree. A leaf with an eCommand tag gets the permission rules,
        /// a leaf without one is simply enabled with its visibility untouched, and a parent
        /// processes its children first, then tidies separators and hides itself when no child is
        /// available.
        /// </summary>
        private void ProcessSubMenuItemsState(ToolStripItem item, bpDocumentSettings docSettings, bool noDocument, bool noIP, GlobalDefines.eDocumentType documentType)
        {
            ToolStripItem in1;
            List<BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion> permissionList;
            bool enableButton;
            bool buttonVisible;
            bool hideSequential;
            int i;
            bool containsEnabled;

            if (item is ToolStripMenuItem)
            {
                if ((item as ToolStripMenuItem).DropDownItems.Count == 0)
                {
                    // Leaves without an eCommand tag, such as plain container captions with no
                    // children, are enabled and left visible as they are.
                    if (item.Tag != null && item.Tag is eCommand)
                    {

                        string commandName = BLASTPlanSystemCommandManager.CommandSystem.GetCommandFunctionName((eCommand)item.Tag, out permissionList);
                        enableButton = true;
                        buttonVisible = true;
                        if (permissionList != null)
                        {
                            // With no document, a menu command lacking NoDocument is both disabled
                            // and hidden, whereas a toolbar button would only be disabled.
                            if (noDocument)
                            {
                                if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.NoDocument) == false)
                                {
                                    enableButton = false;
                                    buttonVisible = false;
                                }
                            }
                            else
                            {
                                // The noIP, analysis-object and document-type rules match the
                                // toolbar version exactly, so a change to one should be mirrored
                                // in the other.
                                if (noIP && permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.NoInitPoint) == false)
                                {
                                    enableButton = false;
                                }
                                else
                                {
                                    if (docSettings != null)
                                    {
                                        enableButton = docSettings.AnalysisObjectList.CheckCommandPermissionsForList(permissionList);
                                    }
                                    else
                                    {
                                        enableButton = false;
                                    }
                                }

                                if (documentType == GlobalDefines.eDocumentType.SurfaceNonElectric)
                                {
                                    if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.NonElectricDetonators) == false)
                                    {
                                        enableButton = false;
                                        buttonVisible = false;
                                    }
                                }

                                if (documentType == GlobalDefines.eDocumentType.SurfaceElectronic)
                                {
                                    if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicDetonators) == false)
                                    {
                                        enableButton = false;
                                        buttonVisible = false;
                                    }
                                    else if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicTeldaRia) == true && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType != GlobalDefines.eElectronicDetonatorType.TeldaRia)
                                    {
                                        enableButton = false;
                                        buttonVisible = false;
                                    }
                                    else if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicZenneVia) == true && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType != GlobalDefines.eElectronicDetonatorType.ZenneVia)
                                    {
                                        enableButton = false;
                                        buttonVisible = false;
                                    }
                                    else if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicGalmevo) == true && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType != GlobalDefines.eElectronicDetonatorType.Galmevo)
                                    {
                                        enableButton = false;
                                        buttonVisible = false;
                                    }
                                    else if (permissionList.Contains(BLASTPlanSystem.Commands.CommandFunction.eCommandPermssion.ElectronicQuaronex) == true && ActiveDocumentSettings.DocumentSettings.ElectronicDetonatorType != GlobalDefines.eElectronicDetonatorType.Quaronex)
                                    {
                                        enableButton = false;
                                        buttonVisible = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            enableButton = false;      //Allows removal of command from libary
                        }

                        (item as ToolStripMenuItem).Enabled = enableButton;
                        (item as ToolStripMenuItem).Visible = buttonVisible;
                    }
                    else
                    {
                        (item as ToolStripMenuItem).Enabled = true;
                    }
                }
                else
                {
                    // Children are processed before the tidy passes, so their final visibility is
                    // already set when the passes below read Available.
                    foreach (Object item1 in (item as ToolStripMenuItem).DropDownItems)
                    {
                        in1 = (ToolStripItem)item1;

                        if (in1 is ToolStripMenuItem)
                        {
                            ProcessSubMenuItemsState(in1, docSettings, noDocument, noIP, documentType);
                        }

                        if (in1 is ToolStripSeparator)
                        {
                            in1.Visible = true;
                        }
                    }

                    //Hide separators that have no controls before the next separator
                    hideSequential = false;
                    for (i = 0;  i < (item as ToolStripMenuItem).DropDownItems.Count; i++)
                    {
                        // Unlike the toolbar pass, any item that is not a menu item, such as a
                        // text box, also clears the flag, and a menu item clears it only when
                        // Available.
                        in1 = (item as ToolStripMenuItem).DropDownItems[i];

                        if (in1 is ToolStripSeparator)
                        {
                            if (hideSequential)
                            {
                                    in1.Visible = false;
                            }
                            else
                            {
                                hideSequential = true;
                            }
                        }
                        else 
                        {
                            if (in1 is ToolStripMenuItem)
                            {
                                if (in1.Available == true)
                                {
                                    hideSequential = false;
                                }
                            }
                            else
                            {
                                hideSequential = false;
                            }
                        }
                    }

                    //Hide separators at the top of list that have enabled items before them
                    for (i = 0; i < (item as ToolStripMenuItem).DropDownItems.Count; i++)
                    {
                        // This loop stops at the first menu item whether or not it is available,
                        // so a leading separator that follows a hidden item is left alone.
                        in1 = (item as ToolStripMenuItem).DropDownItems[i];

                        if (in1 is ToolStripSeparator)
                        {
                            in1.Visible = false;
                        }
                        else
                        {
                            if (in1 is ToolStripMenuItem)
                            {
                                break;
                            }
                        }
                    }

                    //Make sure the last item is not a just a separator
                    for (i = (item as ToolStripMenuItem).DropDownItems.Count - 1; i >= 0; i--)
                    {
                        // The trailing check likewise stops at the last menu item regardless of
                        // its availability, hiding only the separators after it.
                        in1 = (item as ToolStripMenuItem).DropDownItems[i];

                        if (in1 is ToolStripSeparator)
                        {
                            in1.Visible = false;
                        }
                        else
                        {
                            if (in1 is ToolStripMenuItem)
                            {
                                break;
                            }
                        }
                    }


                    //if no enabled items in submenu disable whole menus down this tree
                    containsEnabled = false;
                    for (i = (item as ToolStripMenuItem).DropDownItems.Count - 1; i >= 0; i--)
                    {
                        // Hiding a parent makes its own Available false, so an empty submenu also
                        // empties its parent, and the hiding can cascade up to the top-level menu.
                        in1 = (item as ToolStripMenuItem).DropDownItems[i];

                        if (in1 is ToolStripSeparator == false)
                        {
                            if (in1.Available == true)
                            {
                                containsEnabled = true;
                                break;
                            }
                        }
                    }

                    item.Visible = containsEnabled;
                }
            }
        }
        
        /// <summary>
        /// When the last toolbar leaves the right panel, the host panel shrinks to a 5-pixel strip
        /// instead of keeping the removed toolbar's width.
        /// </summary>
        void tsRight_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (mtsRight.Controls.Count == 0)
            {
                mMainForm.RightToolbarsPanel.Width = 5;
            }
        }

        void tsRight_Paint(object sender, PaintEventArgs e)
        {
            // This runs on every paint of the right panel, so the host width follows whatever
            // width the toolbars give the panel. For example, a 32-pixel panel gives a 37-pixel
            // host.
            mMainForm.RightToolbarsPanel.Width = mMainForm.RightToolbarsPanel.Controls[0].Width + 5;
        }

    }
}
