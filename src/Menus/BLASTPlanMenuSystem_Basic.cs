/*
 * Builds the main form's menu bar and its toolbars by overriding the two construction hooks of
 * BLASTPlanMenuSystem, and fills menu and toolbar objects inherited from that base class. Each
 * entry pairs an eCommand value with an icon read from
 * BLASTPlanSystemResources.BLASTPlanSystemResourceManager and turned into a bitmap; menu entries
 * also get a shortcut key. The inherited helpers AddMenuStripItem and AddToolStripButton take
 * those values. Calls with eCommand.CommandNone and no icon sit between groups of related
 * commands. Which entries are added depends on
 * LicenseSystem.EnableElectronicDetonatorsAndChargeStandards and, for one export,
 * LicenseSystem.EnableSavePoints, as read while the methods run. CreateMenus also hooks the menu
 * bar into mMainForm, and CreateToolStrips registers every toolbar it fills in mToolStripList
 * alongside a false entry in mProcessedToolStrips.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BLASTPlanControls;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.Licensing;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Menus
{
	/// <summary>
	/// Declares no members of its own besides the two overrides. mMainForm, mMainMenu, the per-menu
	/// and per-toolbar objects, the two lists, the MENU_NAME_ constants and both helpers are all
	/// inherited from BLASTPlanMenuSystem. Every toolbar built here has a menu of the same group,
	/// but the toolbars hold fewer entries: the File toolbar leaves out the exports, imports, most
	/// settings and Exit. The Window and Help menus have no toolbar at all.
	/// </summary>
	public class BLASTPlanMenuSystem_Basic : BLASTPlanMenuSystem
	{

		#region Menus

		/// <summary>
		/// Builds the menus in one pass. It first attaches the menu bar to the form. Then, for each
		/// of the nine top-level menus, it appends the menu to mMainMenu.Items, names it and passes
		/// its entries to AddMenuStripItem. Items.Add appends, so the bar's order is File, Edit,
		/// Analyse, Object, Draw, Zoom, View, Window, Help. Apart from the two license flags every
		/// argument is fixed, so the menu contents vary only with those flags.
		/// </summary>
		protected override void CreateMenus()
		{
			// Control Menu.
			mMainMenu.Parent = mMainForm;
			// Adds the strip exposed through the MainMenu property to the form's Controls
			// collection; a MenuStrip is only laid out and drawn once it is in a form's control
			// tree.
			mMainForm.Controls.Add(MainMenu);
			// Form.MainMenuStrip marks this strip as the form's primary menu. Windows Forms uses
			// that for keyboard menu activation and for merging the menus of MDI child forms into
			// it; an unmarked strip gets neither.
			mMainForm.MainMenuStrip = MainMenu;

			// =============
			// = File menu =
			// =============
			mMainMenu.Items.Add(mFileMenu);
			// ToolStripItem.Name is the key that collection lookups such as Find and the string
			// indexer match against. This inherited constant, not the visible text, therefore
			// identifies the menu, and each of the nine menus gets its own MENU_NAME_ constant the
			// same way.
			mFileMenu.Name = MENU_NAME_FILE;
			// Every icon goes through the same chain. ResourceManager.GetObject looks the key up,
			// the cast needs the resource stored as an Icon, and Icon.ToBitmap makes a new Bitmap
			// from it. A missing key makes GetObject return null, so ToBitmap throws
			// NullReferenceException; a resource of another type throws InvalidCastException.
			// Either one aborts the rest of CreateMenus, so each key reached under the current
			// flags must exist as an Icon. Keys.N | Keys.Control combines the letter with the
			// Control modifier flag, giving Ctrl+N.
			AddMenuStripItem(mFileMenu, Keys.N | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileNewNonElectric")).ToBitmap(), eCommand.CommandFileNewSurfaceNonElectric);
			// The electronic New entry is added only when the flag is true at this moment, and its
			// icon is not even loaded otherwise. The flag is read again before each later gated
			// block, so all gated groups in both methods follow one value unless it changes during
			// the build.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mFileMenu, Keys.N | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileNewElectronic")).ToBitmap(), eCommand.CommandFileNewSurfaceElectronic);
			}

			// Keys values are bit flags, so Keys.O | Keys.Control is a single value meaning
			// Ctrl+O; Save and Print build theirs the same way.
			AddMenuStripItem(mFileMenu, Keys.O | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileOpen")).ToBitmap(), eCommand.CommandFileOpen);
			AddMenuStripItem(mFileMenu, Keys.S | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileSave")).ToBitmap(), eCommand.CommandFileSave);
			// Save As adds Keys.Shift to the combination, giving Ctrl+Shift+A, the one shortcut
			// here with two modifiers.
			AddMenuStripItem(mFileMenu, Keys.A | Keys.Shift | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileSaveAs")).ToBitmap(), eCommand.CommandFileSaveAs);
			AddMenuStripItem(mFileMenu, Keys.P | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFilePrint")).ToBitmap(), eCommand.CommandFilePrint);
			// This is the first of five no-icon CommandNone calls in the File menu. They come
			// between printing and the exports, before the reports, before the settings, before
			// Exit and once more after Exit. With both license flags off the File menu receives 20
			// calls, 5 of them of this kind.
			AddMenuStripItem(mFileMenu, Keys.None, null, eCommand.CommandNone);
			// Keys.None has the value 0 and carries no key. The only entries with a shortcut are
			// File New, Open, Save, Save As and Print, the Edit clipboard and undo/redo entries,
			// and Help.
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconExportToDrawing")).ToBitmap(), eCommand.CommandExportToDrawing);
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconExportToBitmap")).ToBitmap(), eCommand.CommandExportToBitmap);

			// CSV and DM exports join the export group only with the electronic flag set. With
			// that flag on and EnableSavePoints off, the File menu gets 29 calls: the 20
			// unconditional ones, the electronic New entry, these two exports and the six report
			// and timing entries.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconExportToCSV")).ToBitmap(), eCommand.CommandExportToCSV);
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconExportToDM")).ToBitmap(), eCommand.CommandExportDataPointsDM);
			}
			// EnableSavePoints is tested on its own, so the 3D field export can appear whichever
			// way the electronic flag is set. With both flags on the File menu receives 30 calls,
			// and with only this one on it receives 21.
			if (LicenseSystem.EnableSavePoints)
			{
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconExportTo3DField")).ToBitmap(), eCommand.CommandExportDataPoints3DField);
			}
			// Icon keys and command names need not match: this entry reads
			// "DrawImportDrillPattern" for the drill-pattern import command. The pairing is made
			// purely by argument position, as in several entries below.
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawImportDrillPattern")).ToBitmap(), eCommand.CommandDrillPatternImport);
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconImportFromDrawing")).ToBitmap(), eCommand.CommandImportFromDrawing);
			// CommandDrawImage is placed in the File menu's import group, under the
			// "IconImportGraphicsFile" icon, not in the Draw menu.
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconImportGraphicsFile")).ToBitmap(), eCommand.CommandDrawImage);
			AddMenuStripItem(mFileMenu, Keys.None, null, eCommand.CommandNone);

			// The products-used report is always present. The reports and timing exports that
			// follow it in the same group depend on the electronic flag.
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconProductsUsed")).ToBitmap(), eCommand.CommandItemsUsedReport);

			// The hookups and charge-sheet reports and the TeldaRia, ZenneVia, Galmevo and
			// Quaronex timing exports are added together. No CommandNone call separates them from
			// the products-used report, so they extend that group.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconHookupsReport")).ToBitmap(), eCommand.CommandElectronicTimingHookupsReport);
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconChargeSheetReport")).ToBitmap(), eCommand.CommandChargeSheetReport);
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconTeldaRiaExport")).ToBitmap(), eCommand.CommandTeldaRiaTimingExport);
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconZenneViaExport")).ToBitmap(), eCommand.CommandZenneViaTimingExport);
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconGalmevoExport")).ToBitmap(), eCommand.CommandGalmevoTimingExport);
				AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconQuaronexExport")).ToBitmap(), eCommand.CommandQuaronexTimingExport);
			}

			// This break closes the reports group before the settings entries, whether or not the
			// gated block above added anything.
			AddMenuStripItem(mFileMenu, Keys.None, null, eCommand.CommandNone);
			// Global settings, advanced document settings and product maintenance form an ungated
			// group. Only the first of them also appears on the File toolbar.
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconGlobalSettings")).ToBitmap(), eCommand.CommandGlobalSettings);
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconAdvancedDocumentSettings")).ToBitmap(), eCommand.CommandAdvancedDocumentSettings);
			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconProductMaintenance")).ToBitmap(), eCommand.CommandProductMaintenance);

			AddMenuStripItem(mFileMenu, Keys.None, null, eCommand.CommandNone);

			AddMenuStripItem(mFileMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileExit")).ToBitmap(), eCommand.CommandExit);
			// Exit is followed by one more CommandNone call, so the File menu's final call is of
			// the no-icon kind. Every other menu here ends on a real command.
			AddMenuStripItem(mFileMenu, Keys.None, null, eCommand.CommandNone);

			// ==============
			// = Edit menu. =
			// ==============
			mMainMenu.Items.Add(mEditMenu);
			// The Edit menu has no license checks and always receives 11 calls. The clipboard pair
			// and the undo/redo pair carry the Ctrl+C, Ctrl+V, Ctrl+Z and Ctrl+Y shortcuts and are
			// separated from each other and from the editing tools by CommandNone calls.
			mEditMenu.Name = MENU_NAME_EDIT;
			AddMenuStripItem(mEditMenu, Keys.C | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditClipCopy")).ToBitmap(), eCommand.CommandEditClipCopy);
			AddMenuStripItem(mEditMenu, Keys.V | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditClipPaste")).ToBitmap(), eCommand.CommandEditClipPaste);
			AddMenuStripItem(mEditMenu, Keys.None, null, eCommand.CommandNone);
			AddMenuStripItem(mEditMenu, Keys.Z | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditUndo")).ToBitmap(), eCommand.CommandEditUndo);
			AddMenuStripItem(mEditMenu, Keys.Y | Keys.Control, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditRedo")).ToBitmap(), eCommand.CommandEditRedo);

			AddMenuStripItem(mEditMenu, Keys.None, null, eCommand.CommandNone);
			// Rotate, Erase, Copy, Move and polygon selection follow without shortcuts.
			// CommandEditCopy is a different command from the clipboard CommandEditClipCopy above
			// and uses a different icon key.
			AddMenuStripItem(mEditMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditRotate")).ToBitmap(), eCommand.CommandEditRotate);
			AddMenuStripItem(mEditMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditErase")).ToBitmap(), eCommand.CommandEditErase);
			AddMenuStripItem(mEditMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditCopy")).ToBitmap(), eCommand.CommandEditCopy);
			AddMenuStripItem(mEditMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditMove")).ToBitmap(), eCommand.CommandEditMove);
			AddMenuStripItem(mEditMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditPolygonSelect")).ToBitmap(), eCommand.CommandEditPolygonSelect);

			// ================
			// = Analyse Menu =
			// ================
			mMainMenu.Items.Add(mAnalyseMenu);
			// The five calculation entries are always added. The vibration-analysis entry and the
			// break before it come only with the electronic flag, so the menu gets 5 or 7 calls.
			mAnalyseMenu.Name = MENU_NAME_ANALYSE;
			AddMenuStripItem(mAnalyseMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateDecksPerDelay")).ToBitmap(), eCommand.CommandCalculateDecksPerDelay);
			AddMenuStripItem(mAnalyseMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateInstantaneousChargePerDelay")).ToBitmap(), eCommand.CommandCalculateInstantaneousChargePerDelay);
			AddMenuStripItem(mAnalyseMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateContours")).ToBitmap(), eCommand.CommandCalculateContours);
			AddMenuStripItem(mAnalyseMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateFiringSimulation")).ToBitmap(), eCommand.CommandCalculateFiringSimulation);
			AddMenuStripItem(mAnalyseMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateRelief")).ToBitmap(), eCommand.CommandCalculateRelief);
			// The break sits inside the gated block, so without the flag the menu ends on
			// CommandCalculateRelief with no trailing CommandNone call.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mAnalyseMenu, Keys.None, null, eCommand.CommandNone);
				AddMenuStripItem(mAnalyseMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("VibrationAnalysisCalculate")).ToBitmap(), eCommand.CommandVibrationAnalysisCalculate);
			}
			
			// ==============
			// = Object Menu =
			// ==============
			mMainMenu.Items.Add(mObjectMenu);
			// The hole-drawing, hole-product, tie and initiation-point entries are always added,
			// 13 calls in all; the electronic flag adds 11 more, making 24.
			mObjectMenu.Name = MENU_NAME_OBJECT;
			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawHole")).ToBitmap(), eCommand.CommandDrawHole);
			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawHolePattern")).ToBitmap(), eCommand.CommandDrawHolePattern);
			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawDummyHole")).ToBitmap(), eCommand.CommandDrawDummyHole);
			AddMenuStripItem(mObjectMenu, Keys.None, null, eCommand.CommandNone);
			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditChangeHoleProduct")).ToBitmap(), eCommand.CommandEditChangeHoleProduct);
			// The two charge-standard entries extend the hole-product group and share the breaks
			// already around it, so this block adds no CommandNone call.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ChargeHoleStandardEdit")).ToBitmap(), eCommand.CommandDocumentChargeStandardEditor);
				AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ChargeHoleStandardSet")).ToBitmap(), eCommand.CommandSetHoleChargeStandard);
			}
			AddMenuStripItem(mObjectMenu, Keys.None, null, eCommand.CommandNone);
			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawHoleTie")).ToBitmap(), eCommand.CommandDrawHoleTie);
			// Single and automatic tie drawing form their own group between two breaks; the tie
			// selection and product entries after the next break act on the same ties.
			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawAutoHoleTie")).ToBitmap(), eCommand.CommandDrawAutoHoleTie);
			AddMenuStripItem(mObjectMenu, Keys.None, null, eCommand.CommandNone);
			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditSelectLikeTies")).ToBitmap(), eCommand.CommandEditSelectLikeTies);
			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditChangeTieProduct")).ToBitmap(), eCommand.CommandEditChangeTieProduct);
			AddMenuStripItem(mObjectMenu, Keys.None, null, eCommand.CommandNone);

			AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawInitiationPoint")).ToBitmap(), eCommand.CommandDrawInitiationPoint);
			// This block brings its own breaks, one before each of its four groups: XY zones,
			// timing contour, wire-up and vibration monitor point. The breaks therefore disappear
			// together with the entries when the flag is off, and the menu then ends on the
			// initiation-point entry.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mObjectMenu, Keys.None, null, eCommand.CommandNone);
				AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("XYZonesMaintenance")).ToBitmap(), eCommand.CommandXYZonesMaintenance);
				AddMenuStripItem(mObjectMenu, Keys.None, null, eCommand.CommandNone);
				AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawElectronicTimingContour")).ToBitmap(), eCommand.CommandElectronicTimingContourAndCalculate);
				AddMenuStripItem(mObjectMenu, Keys.None, null, eCommand.CommandNone);
				AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawWireUpSingle")).ToBitmap(), eCommand.CommandDrawWireUp);
				AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawWireUpMultiple")).ToBitmap(), eCommand.CommandDrawAutoWireUp);
				AddMenuStripItem(mObjectMenu, Keys.None, null, eCommand.CommandNone);
				AddMenuStripItem(mObjectMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawVibrationMonitorPoint")).ToBitmap(), eCommand.CommandDrawVibrationMonitorPoint);
			}
			
			// =============
			// = Draw menu =
			// =============
			mMainMenu.Items.Add(mDrawMenu);
			// Six drawing entries, a break, then the two object-snap entries make 9 calls with no
			// license checks.
			mDrawMenu.Name = MENU_NAME_DRAW;
			AddMenuStripItem(mDrawMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawLine")).ToBitmap(), eCommand.CommandDrawLine);
			// The "DrawPolyline" icon is paired with CommandDrawBench, another case where icon key
			// and command name differ.
			AddMenuStripItem(mDrawMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawPolyline")).ToBitmap(), eCommand.CommandDrawBench);
			AddMenuStripItem(mDrawMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawCircle")).ToBitmap(), eCommand.CommandDrawCircle);
			AddMenuStripItem(mDrawMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawText")).ToBitmap(), eCommand.CommandDrawText);
			AddMenuStripItem(mDrawMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawLeader")).ToBitmap(), eCommand.CommandDrawLeader);
			AddMenuStripItem(mDrawMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawDimensionsAlignedDimension")).ToBitmap(), eCommand.CommandDrawDimensionsAlignedDimension);
			AddMenuStripItem(mDrawMenu, Keys.None, null, eCommand.CommandNone);
			// The object-snap centre and cancel entries form the Draw menu's last group and come
			// right after its only break.
			AddMenuStripItem(mDrawMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditOSnapsCentre")).ToBitmap(), eCommand.CommandEditOSnapsCentre);
			AddMenuStripItem(mDrawMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditOSnapsCancel")).ToBitmap(), eCommand.CommandEditOSnapsCancel);

			// ==============
			// = Zoom menu. =
			// ==============
			mMainMenu.Items.Add(mZoomMenu);
			// The Zoom menu has five zoom entries and a break, then the 3D rotate and
			// rotation-point entries. These run straight into nine fixed-view entries with no
			// break between them, followed by another break and Pan. That makes 19 calls with no
			// license checks.
			mZoomMenu.Name = MENU_NAME_ZOOM;
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomExtents")).ToBitmap(), eCommand.CommandZoomExtents);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomPrevious")).ToBitmap(), eCommand.CommandZoomPrevious);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomWindow")).ToBitmap(), eCommand.CommandZoomWindow);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomIn")).ToBitmap(), eCommand.CommandZoomIn);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomOut")).ToBitmap(), eCommand.CommandZoomOut);
			AddMenuStripItem(mZoomMenu, Keys.None, null, eCommand.CommandNone);

			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DRotate3D")).ToBitmap(), eCommand.CommandView3DRotate3D);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewSetRotationPoint")).ToBitmap(), eCommand.CommandViewSetRotationPoint);

			// Top, Left, Right, Front and Back come before the four diagonal views NorthEast,
			// NorthWest, SouthEast and SouthWest; the Zoom toolbar repeats this order exactly.
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewTop")).ToBitmap(), eCommand.CommandView3DViewTop);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewLeft")).ToBitmap(), eCommand.CommandView3DViewLeft);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewRight")).ToBitmap(), eCommand.CommandView3DViewRight);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewFront")).ToBitmap(), eCommand.CommandView3DViewFront);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewBack")).ToBitmap(), eCommand.CommandView3DViewBack);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewNorthEast")).ToBitmap(), eCommand.CommandView3DViewNorthEast);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewNorthWest")).ToBitmap(), eCommand.CommandView3DViewNorthWest);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewSouthEast")).ToBitmap(), eCommand.CommandView3DViewSouthEast);
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewSouthWest")).ToBitmap(), eCommand.CommandView3DViewSouthWest);
			AddMenuStripItem(mZoomMenu, Keys.None, null, eCommand.CommandNone);
			// Pan stands alone after the final break, the last entry of the Zoom menu.
			AddMenuStripItem(mZoomMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomPan")).ToBitmap(), eCommand.CommandZoomPan);

			// =============
			// = View Menu =
			// =============
			mMainMenu.Items.Add(mViewMenu);
			// The layers dialog comes first, then a break and the hide toggles. With the flag off
			// the View menu receives 14 calls, and with it 21.
			mViewMenu.Name = MENU_NAME_VIEW;
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconViewLayers")).ToBitmap(), eCommand.CommandDialogLayers);
			AddMenuStripItem(mViewMenu, Keys.None, null, eCommand.CommandNone);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleId")).ToBitmap(), eCommand.CommandViewHideHoleId);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleLength")).ToBitmap(), eCommand.CommandViewHideHoleLength);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleAngle")).ToBitmap(), eCommand.CommandViewHideHoleAngle);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleSurfaceFiringTime")).ToBitmap(), eCommand.CommandViewHideHoleSurfaceFiringTime);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleHoleFiringTime")).ToBitmap(), eCommand.CommandViewHideHoleHoleFiringTime);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleDelayTime")).ToBitmap(), eCommand.CommandViewHideHoleDelayTime);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleProductNo")).ToBitmap(), eCommand.CommandViewHideHoleProductNo);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleTracks")).ToBitmap(), eCommand.CommandViewHideHoleTracks);
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleTieId")).ToBitmap(), eCommand.CommandViewHideHoleTieId);
			// The hookup-ID toggle reads the same "ViewHideHoleTieId" key as the tie-ID toggle
			// just above it, so both show the same image. Each call still builds its own Bitmap
			// through ToBitmap.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleTieId")).ToBitmap(), eCommand.CommandViewHideHookupId);
			}
			AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideBench")).ToBitmap(), eCommand.CommandViewHideBench);
			// The flag is tested twice in a row because the ungated bench toggle sits between the
			// two gated parts. The timing-contour, XY-zone, Z timing zone surface and
			// vibration-monitor toggles therefore come after the bench toggle.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideElectronicTimingContour")).ToBitmap(), eCommand.CommandViewHideElectronicTimingContour);
				AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideXYZones")).ToBitmap(), eCommand.CommandViewHideXYZones);
				AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideZTimingZoneSurfaces")).ToBitmap(), eCommand.CommandViewHideZTimingZoneSurfaces);
				AddMenuStripItem(mViewMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideVibrationMonitorPoints")).ToBitmap(), eCommand.CommandViewHideVibrationMonitorPoints);
			}

			// The last group follows a break. CommandViewHideProperties, and with the flag the two
			// product-selection entries, get a null icon although their commands are real, so a
			// null image alone does not mark a CommandNone call. None of these three has a toolbar
			// button.
			AddMenuStripItem(mViewMenu, Keys.None, null, eCommand.CommandNone);
			AddMenuStripItem(mViewMenu, Keys.None, null, eCommand.CommandViewHideProperties);
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddMenuStripItem(mViewMenu, Keys.None, null, eCommand.CommandViewHideProductSelection);
				AddMenuStripItem(mViewMenu, Keys.None, null, eCommand.CommandViewHideTieProductSelection);
			}

			// ==============
			// = Window Menu =
			// ==============
			mMainMenu.Items.Add(mWindowMenu);
			// Cascade, the two tile modes, arrange icons and close-all are five ungated calls,
			// with no breaks and no matching toolbar.
			mWindowMenu.Name = MENU_NAME_WINDOW;
			AddMenuStripItem(mWindowMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("WindowCascade")).ToBitmap(), eCommand.CommandWindowCascade);
			AddMenuStripItem(mWindowMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("WindowTileHorizontal")).ToBitmap(), eCommand.CommandWindowTileHorizontal);
			AddMenuStripItem(mWindowMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("WindowTileVertical")).ToBitmap(), eCommand.CommandWindowTileVertical);
			AddMenuStripItem(mWindowMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("WindowArrangeIcons")).ToBitmap(), eCommand.CommandWindowArrangeIcons);
			AddMenuStripItem(mWindowMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("WindowCloseAllWindows")).ToBitmap(), eCommand.CommandWindowCloseAllWindows);

			// ===============
			// = Help menu   =
			// ===============
			mMainMenu.Items.Add(mHelpMenu);
			mHelpMenu.Name = MENU_NAME_HELP;
			// F1 is the only shortcut here with no modifier; About gets none.
			AddMenuStripItem(mHelpMenu, Keys.F1, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("Help")).ToBitmap(), eCommand.CommandHelp);
			AddMenuStripItem(mHelpMenu, Keys.None, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("HelpAbout")).ToBitmap(), eCommand.CommandHelpAbout);
		}

		#endregion

		#region Toolstrips

		/// <summary>
		/// Fills the seven toolbars in the menus' group order, leaving out Window and Help. Each
		/// toolbar gets its Name from a resource string and is appended to mToolStripList, with a
		/// false appended to mProcessedToolStrips. It then receives its buttons through
		/// AddToolStripButton, which takes no shortcut key. Each command gated by the electronic
		/// flag on a toolbar is gated by the same flag in its menu. EnableSavePoints is not read
		/// here, and nothing in this method adds the toolbars to mMainForm's controls.
		/// </summary>
		protected override void CreateToolStrips()
		{
			// =============
			// = File menu =
			// =============
			mFileToolStrip.Name = Properties.Resources.ToolStripNameFile;
			// mToolStripList and mProcessedToolStrips are appended to in pairs, so after this
			// method both have grown by seven. If the lists started equally long, the flag for a
			// toolbar sits at the same index as the toolbar. A new toolbar needs both Add calls
			// together to keep them aligned.
			mToolStripList.Add(mFileToolStrip);
			// Every toolbar starts with false here, and nothing in this class sets it to true.
			mProcessedToolStrips.Add(false);

			// The File toolbar holds a subset of the File menu: New, Open, Save, Save As, Print,
			// the reports and global settings. That makes 9 calls with the flag off and 16 with it
			// on.
			AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileNewNonElectric")).ToBitmap(), eCommand.CommandFileNewSurfaceNonElectric);
			
			// Same gate as the menu's electronic New entry; the icon is loaded only when the flag
			// is set.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileNewElectronic")).ToBitmap(), eCommand.CommandFileNewSurfaceElectronic);
			}

			AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileOpen")).ToBitmap(), eCommand.CommandFileOpen);
			AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileSave")).ToBitmap(), eCommand.CommandFileSave);
			AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFileSaveAs")).ToBitmap(), eCommand.CommandFileSaveAs);
			AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconFilePrint")).ToBitmap(), eCommand.CommandFilePrint);
			
			// Breaks use the same null-image, CommandNone pairing as the menus. One sits here
			// between printing and the reports, and another before global settings.
			AddToolStripButton(mFileToolStrip, null, eCommand.CommandNone);

			AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconProductsUsed")).ToBitmap(), eCommand.CommandItemsUsedReport);
			
			// Only the reports and timing exports are gated here. The File menu's CSV, DM and
			// 3D-field exports have no buttons.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconHookupsReport")).ToBitmap(), eCommand.CommandElectronicTimingHookupsReport);
				AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconChargeSheetReport")).ToBitmap(), eCommand.CommandChargeSheetReport);
				AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconTeldaRiaExport")).ToBitmap(), eCommand.CommandTeldaRiaTimingExport);
				AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconZenneViaExport")).ToBitmap(), eCommand.CommandZenneViaTimingExport);
				AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconGalmevoExport")).ToBitmap(), eCommand.CommandGalmevoTimingExport);
				AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconQuaronexExport")).ToBitmap(), eCommand.CommandQuaronexTimingExport);
			}

			AddToolStripButton(mFileToolStrip, null, eCommand.CommandNone);
			
			// The File toolbar ends on global settings. The other settings entries, the imports
			// and Exit exist only in the menu.
			AddToolStripButton(mFileToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconGlobalSettings")).ToBitmap(), eCommand.CommandGlobalSettings);

			// ==============
			// = Edit menu. =
			// ==============
			mEditToolStrip.Name = Properties.Resources.ToolStripNameEdit;
			// The Edit toolbar makes the same 11 calls in the same order as the Edit menu, breaks
			// included, without shortcuts.
			mToolStripList.Add(mEditToolStrip);
			mProcessedToolStrips.Add(false);

			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditClipCopy")).ToBitmap(), eCommand.CommandEditClipCopy);
			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditClipPaste")).ToBitmap(), eCommand.CommandEditClipPaste);

			AddToolStripButton(mEditToolStrip, null, eCommand.CommandNone);
			
			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditUndo")).ToBitmap(), eCommand.CommandEditUndo);
			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditRedo")).ToBitmap(), eCommand.CommandEditRedo);
			AddToolStripButton(mEditToolStrip, null, eCommand.CommandNone);
			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditRotate")).ToBitmap(), eCommand.CommandEditRotate);
			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditErase")).ToBitmap(), eCommand.CommandEditErase);
			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditCopy")).ToBitmap(), eCommand.CommandEditCopy);
			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditMove")).ToBitmap(), eCommand.CommandEditMove);
			AddToolStripButton(mEditToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditPolygonSelect")).ToBitmap(), eCommand.CommandEditPolygonSelect);

			// ================
			// = Analyse Menu =
			// ================
			mAnalyseToolStrip.Name = Properties.Resources.ToolStripNameAnalyse;
			// Five calculation buttons are always added. A break and vibration analysis follow
			// when the flag is set, the same 5 or 7 calls as the menu.
			mToolStripList.Add(mAnalyseToolStrip);
			mProcessedToolStrips.Add(false);

			AddToolStripButton(mAnalyseToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateDecksPerDelay")).ToBitmap(), eCommand.CommandCalculateDecksPerDelay);
			AddToolStripButton(mAnalyseToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateInstantaneousChargePerDelay")).ToBitmap(), eCommand.CommandCalculateInstantaneousChargePerDelay);
			AddToolStripButton(mAnalyseToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateContours")).ToBitmap(), eCommand.CommandCalculateContours);
			AddToolStripButton(mAnalyseToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateFiringSimulation")).ToBitmap(), eCommand.CommandCalculateFiringSimulation);
			AddToolStripButton(mAnalyseToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("CalculateRelief")).ToBitmap(), eCommand.CommandCalculateRelief);
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddToolStripButton(mAnalyseToolStrip, null, eCommand.CommandNone);
				AddToolStripButton(mAnalyseToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("VibrationAnalysisCalculate")).ToBitmap(), eCommand.CommandVibrationAnalysisCalculate);
			}

			// ==============
			// = Object Menu =
			// ==============
			mObjectToolStrip.Name = Properties.Resources.ToolStripNameObject;
			// The Object toolbar follows the Object menu call for call: 13 buttons without the
			// flag and 24 with it.
			mToolStripList.Add(mObjectToolStrip);
			mProcessedToolStrips.Add(false);
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawHole")).ToBitmap(), eCommand.CommandDrawHole);
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawHolePattern")).ToBitmap(), eCommand.CommandDrawHolePattern);
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawDummyHole")).ToBitmap(), eCommand.CommandDrawDummyHole);
			AddToolStripButton(mObjectToolStrip, null, eCommand.CommandNone);
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditChangeHoleProduct")).ToBitmap(), eCommand.CommandEditChangeHoleProduct);
			// As in the menu, the charge-standard buttons join the hole-product group without
			// breaks of their own.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ChargeHoleStandardEdit")).ToBitmap(), eCommand.CommandDocumentChargeStandardEditor);
				AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ChargeHoleStandardSet")).ToBitmap(), eCommand.CommandSetHoleChargeStandard);
			}
			AddToolStripButton(mObjectToolStrip, null, eCommand.CommandNone);
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawHoleTie")).ToBitmap(), eCommand.CommandDrawHoleTie);
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawAutoHoleTie")).ToBitmap(), eCommand.CommandDrawAutoHoleTie);
			AddToolStripButton(mObjectToolStrip, null, eCommand.CommandNone);
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditSelectLikeTies")).ToBitmap(), eCommand.CommandEditSelectLikeTies);
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditChangeTieProduct")).ToBitmap(), eCommand.CommandEditChangeTieProduct);
			AddToolStripButton(mObjectToolStrip, null, eCommand.CommandNone);
			
			AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawInitiationPoint")).ToBitmap(), eCommand.CommandDrawInitiationPoint);
			// The gated tail again brings a break before each of its four groups, so turning the
			// flag off removes breaks and buttons together.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddToolStripButton(mObjectToolStrip, null, eCommand.CommandNone);
				AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("XYZonesMaintenance")).ToBitmap(), eCommand.CommandXYZonesMaintenance);
				AddToolStripButton(mObjectToolStrip, null, eCommand.CommandNone);
				AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawElectronicTimingContour")).ToBitmap(), eCommand.CommandElectronicTimingContourAndCalculate);
				AddToolStripButton(mObjectToolStrip, null, eCommand.CommandNone);
				AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawWireUpSingle")).ToBitmap(), eCommand.CommandDrawWireUp);
				AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawWireUpMultiple")).ToBitmap(), eCommand.CommandDrawAutoWireUp);
				AddToolStripButton(mObjectToolStrip, null, eCommand.CommandNone);
				AddToolStripButton(mObjectToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawVibrationMonitorPoint")).ToBitmap(), eCommand.CommandDrawVibrationMonitorPoint);
			}

			// =============
			// = Draw menu =
			// =============
			mDrawToolStrip.Name = Properties.Resources.ToolStripNameDraw;
			// The Draw toolbar makes the same nine calls as the Draw menu, including the break
			// before the object-snap pair.
			mToolStripList.Add(mDrawToolStrip);
			mProcessedToolStrips.Add(false);
			AddToolStripButton(mDrawToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawLine")).ToBitmap(), eCommand.CommandDrawLine);
			AddToolStripButton(mDrawToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawPolyline")).ToBitmap(), eCommand.CommandDrawBench);
			AddToolStripButton(mDrawToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawCircle")).ToBitmap(), eCommand.CommandDrawCircle);
			AddToolStripButton(mDrawToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawText")).ToBitmap(), eCommand.CommandDrawText);
			AddToolStripButton(mDrawToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawLeader")).ToBitmap(), eCommand.CommandDrawLeader);
			AddToolStripButton(mDrawToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("DrawDimensionsAlignedDimension")).ToBitmap(), eCommand.CommandDrawDimensionsAlignedDimension);
			AddToolStripButton(mDrawToolStrip, null, eCommand.CommandNone);
			AddToolStripButton(mDrawToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditOSnapsCentre")).ToBitmap(), eCommand.CommandEditOSnapsCentre);
			AddToolStripButton(mDrawToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditOSnapsCancel")).ToBitmap(), eCommand.CommandEditOSnapsCancel);

			// ==============
			// = Zoom menu. =
			// ==============
			mZoomToolStrip.Name = Properties.Resources.ToolStripNameZoom;
			// The Zoom toolbar makes the same nineteen calls as the Zoom menu, with the fixed
			// views in the same order.
			mToolStripList.Add(mZoomToolStrip);
			mProcessedToolStrips.Add(false);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomExtents")).ToBitmap(), eCommand.CommandZoomExtents);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomPrevious")).ToBitmap(), eCommand.CommandZoomPrevious);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomWindow")).ToBitmap(), eCommand.CommandZoomWindow);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomIn")).ToBitmap(), eCommand.CommandZoomIn);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomOut")).ToBitmap(), eCommand.CommandZoomOut);
			AddToolStripButton(mZoomToolStrip, null, eCommand.CommandNone);
			
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DRotate3D")).ToBitmap(), eCommand.CommandView3DRotate3D);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewSetRotationPoint")).ToBitmap(), eCommand.CommandViewSetRotationPoint);

			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewTop")).ToBitmap(), eCommand.CommandView3DViewTop);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewLeft")).ToBitmap(), eCommand.CommandView3DViewLeft);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewRight")).ToBitmap(), eCommand.CommandView3DViewRight);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewFront")).ToBitmap(), eCommand.CommandView3DViewFront);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewBack")).ToBitmap(), eCommand.CommandView3DViewBack);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewNorthEast")).ToBitmap(), eCommand.CommandView3DViewNorthEast);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewNorthWest")).ToBitmap(), eCommand.CommandView3DViewNorthWest);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewSouthEast")).ToBitmap(), eCommand.CommandView3DViewSouthEast);
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("View3DViewSouthWest")).ToBitmap(), eCommand.CommandView3DViewSouthWest);
			// This break before Pan mirrors the menu's, keeping Pan in a group of its own.
			AddToolStripButton(mZoomToolStrip, null, eCommand.CommandNone);
			
			AddToolStripButton(mZoomToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("EditZoomPan")).ToBitmap(), eCommand.CommandZoomPan);

			// =============
			// = View Menu =
			// =============
			mViewToolStrip.Name = Properties.Resources.ToolStripNameView;
			// The View toolbar matches the View menu up to its second gated block: 12 calls
			// without the flag and 17 with it. The properties and product-selection entries, and
			// the break before them, exist only in the menu.
			mToolStripList.Add(mViewToolStrip);
			mProcessedToolStrips.Add(false);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("IconViewLayers")).ToBitmap(), eCommand.CommandDialogLayers);
			AddToolStripButton(mViewToolStrip, null, eCommand.CommandNone);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleId")).ToBitmap(), eCommand.CommandViewHideHoleId);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleLength")).ToBitmap(), eCommand.CommandViewHideHoleLength);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleAngle")).ToBitmap(), eCommand.CommandViewHideHoleAngle);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleSurfaceFiringTime")).ToBitmap(), eCommand.CommandViewHideHoleSurfaceFiringTime);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleHoleFiringTime")).ToBitmap(), eCommand.CommandViewHideHoleHoleFiringTime);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleDelayTime")).ToBitmap(), eCommand.CommandViewHideHoleDelayTime);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleProductNo")).ToBitmap(), eCommand.CommandViewHideHoleProductNo);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleTracks")).ToBitmap(), eCommand.CommandViewHideHoleTracks);
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleTieId")).ToBitmap(), eCommand.CommandViewHideHoleTieId);
			// As in the menu, the hookup-ID button reuses the tie-ID icon key and sits right after
			// the tie-ID button.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideHoleTieId")).ToBitmap(), eCommand.CommandViewHideHookupId);
			}
			AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideBench")).ToBitmap(), eCommand.CommandViewHideBench);
			// The four remaining hide toggles come after the bench toggle and end the toolbar.
			// With the flag off, the View toolbar's last button is the bench toggle.
			if (LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
			{
				AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideElectronicTimingContour")).ToBitmap(), eCommand.CommandViewHideElectronicTimingContour);
				AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideXYZones")).ToBitmap(), eCommand.CommandViewHideXYZones);
				AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideZTimingZoneSurfaces")).ToBitmap(), eCommand.CommandViewHideZTimingZoneSurfaces);
				AddToolStripButton(mViewToolStrip, ((Icon)BLASTPlanSystemResources.BLASTPlanSystemResourceManager.GetObject("ViewHideVibrationMonitorPoints")).ToBitmap(), eCommand.CommandViewHideVibrationMonitorPoints);
			}
		}

		#endregion
	}

}
