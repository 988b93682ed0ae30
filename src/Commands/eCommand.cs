namespace BLASTPlanSystem.Commands {
	/// <summary>
	/// Enumeration used to define and access all the commands used by the application.
	/// </summary>
	/// <remarks>
	/// This is used by the Button control to execute the appropriate action. The Button 
	/// control is populated  in a dictionary which points to a particular instance of a 
	/// eCommand object.
	/// </remarks>
	public enum eCommand {
		/// <summary>
		/// No command.
		/// </summary>
		CommandNone = 0, 
			
		/// <summary>
		/// File - New command.
		/// </summary>
		CommandFileNew = 1,

		/// <summary>
		/// File - New Non Electric Surface command.
		/// </summary>
		CommandFileNewSurfaceNonElectric = 2,

		/// <summary>
		/// File - New Electronic Surface command.
		/// </summary>
		CommandFileNewSurfaceElectronic = 3,

		/// <summary>
		/// File - Open command.
		/// </summary>
		CommandFileOpen = 4,

		/// <summary>
		/// File - Save command.
		/// </summary>
		CommandFileSave = 5,

		/// <summary>
		/// File - Save As command.
		/// </summary>
		CommandFileSaveAs = 6,

		/// <summary>
		/// File - Print command.
		/// </summary>
		CommandFilePrint = 7,

		/// <summary>
		/// File - Export To Drawing command.
		/// </summary>
		CommandExportToDrawing = 8,

		/// <summary>
		/// File - Export To Bitmap command.
		/// </summary>
		CommandExportToBitmap = 9,

		/// <summary>
		/// File - Export To CSV command.
		/// </summary>
		CommandExportToCSV = 10,

		/// <summary>
		/// File - Import From Drawing command.
		/// </summary>
		CommandImportFromDrawing = 11,

		/// <summary>
		/// File - Global Settings command.
		/// </summary>
		CommandGlobalSettings = 12,

		/// <summary>
		/// File - Advanced Document Settings command.
		/// </summary>
		CommandAdvancedDocumentSettings = 13,

		/// <summary>
		/// File - Product Maintenance command.
		/// </summary>
		CommandProductMaintenance = 14,

		/// <summary>
		/// Edit - Redraw command.
		/// </summary>
		CommandEditRedraw = 15,

		/// <summary>
		/// Edit - Regen command.
		/// </summary>
		CommandEditRegen = 16,

		/// <summary>
		/// Edit - Undo command.
		/// </summary>
		CommandEditUndo = 17,

		/// <summary>
		/// Edit - Redo command.
		/// </summary>
		CommandEditRedo = 18,

		/// <summary>
		/// Edit - Zoom All command.
		/// </summary>
		CommandZoomAll = 19,

		/// <summary>
		/// Edit - Zoom Extents command.
		/// </summary>
		CommandZoomExtents = 20,

		/// <summary>
		/// Edit - Zoom Previous command.
		/// </summary>
		CommandZoomPrevious = 21,

		/// <summary>
		/// Edit - Zoom Window command.
		/// </summary>
		CommandZoomWindow = 22,

		/// <summary>
		/// Edit - Zoom In (ZOOM 1.5X) command.
		/// </summary>
		CommandZoomIn = 23,

		/// <summary>
		/// Edit - Zoom Out (ZOOM .67X) command.
		/// </summary>
		CommandZoomOut = 24,

		/// <summary>
		/// Edit - Zoom Pan command.
		/// </summary>
		CommandZoomPan = 25,

		/// <summary>
		/// Edit - OSnaps End command.
		/// </summary>
		CommandEditOSnapsEnd = 26,

		/// <summary>
		/// Edit - OSnaps Centre command.
		/// </summary>
		CommandEditOSnapsCentre = 27,

		/// <summary>
		/// Edit - OSnaps Middle command.
		/// </summary>
		CommandEditOSnapsMiddle = 28,

		/// <summary>
		/// Edit - OSnaps Insert command.
		/// </summary>
		CommandEditOSnapsIns = 29,

		/// <summary>
		/// Edit - OSnaps Perpendicular command.
		/// </summary>
		CommandEditOSnapsPerpendicular = 30,

		/// <summary>
		/// Edit - OSnaps Nearest command.
		/// </summary>
		CommandEditOSnapsNearest = 31,

		/// <summary>
		/// Edit - OSnaps Intersection command.
		/// </summary>
		CommandEditOSnapsIntersect = 32,

		/// <summary>
		/// Edit - OSnaps Node command.
		/// </summary>
		CommandEditOSnapsNode = 33,

		/// <summary>
		/// Edit - OSnaps Quadrant command.
		/// </summary>
		CommandEditOSnapsQuadratic = 34,

		/// <summary>
		/// Edit - OSnaps Tangent command.
		/// </summary>
		CommandEditOSnapsTangent = 35,

		/// <summary>
		/// Edit - OSnaps Apparent Intersection command.
		/// </summary>
		CommandEditOSnapsApparentInt = 36,

		/// <summary>
		/// Edit - OSnaps Cancel command.
		/// </summary>
		CommandEditOSnapsCancel = 37,

		/// <summary>
		/// Edit - Clipboard Copy command.
		/// </summary>
		CommandEditClipCopy = 38,

		/// <summary>
		/// Edit - Clipboard Paste command.
		/// </summary>
		CommandEditClipPaste = 39,

		/// <summary>
		/// Edit - Rotate command.
		/// </summary>
		CommandEditRotate = 40,

		/// <summary>
		/// Edit - Erase command.
		/// </summary>
		CommandEditErase = 41,

		/// <summary>
		/// Edit - Copy command.
		/// </summary>
		CommandEditCopy = 42,

		/// <summary>
		/// Edit - Move command.
		/// </summary>
		CommandEditMove = 43,

		/// <summary>
		/// Edit - Select command.
		/// </summary>
		CommandEditSelect = 44,

		/// <summary>
		/// Edit - Polygon Select command.
		/// </summary>
		CommandEditPolygonSelect = 45,
		
		/// <summary>
		/// Edit - Distance command.
		/// </summary>
		CommandEditDistance = 46,

		/// <summary>
		/// Edit - Select Like Ties command.
		/// </summary>
		CommandEditSelectLikeTies = 47,

		/// <summary>
		/// Edit - Change Tie Product command.
		/// </summary>
		CommandEditChangeTieProduct = 48,

		/// <summary>
		/// Edit - Change Hole Product command.
		/// </summary>
		CommandEditChangeHoleProduct = 49,

		/// <summary>
		/// Draw - Hole command.
		/// </summary>
		CommandDrawHole = 50, 

		/// <summary>
		/// Draw - Dummy Hole command.
		/// </summary>
		CommandDrawDummyHole = 51,

		/// <summary>
		/// Draw - Hole Pattern command.
		/// </summary>
		CommandDrawHolePattern = 52,

		/// <summary>
		/// Draw - Tie command.
		/// </summary>
		CommandDrawHoleTie = 53,

		/// <summary>
		/// Draw - AutoTie command.
		/// </summary>
		CommandDrawAutoHoleTie = 54,

		/// <summary>
		/// Draw - Wire Up command.
		/// </summary>
		CommandDrawWireUp = 55,

		/// <summary>
		/// Draw - Auto Wire Up command.
		/// </summary>
		CommandDrawAutoWireUp = 56,

		/// <summary>
		/// Draw - Incremental Timing Arrow command.
		/// </summary>
		CommandDrawIncrementalTimingArrow = 57,

		/// <summary>
		/// Draw - Auto Incremental Timing Arrow command.
		/// </summary>
		CommandDrawAutoIncrementalTimingArrow = 58,

		/// <summary>
		/// Draw - Initiation Point command.
		/// </summary>
		CommandDrawInitiationPoint = 59,

		/// <summary>
		/// Draw - Vibration monitor point command.
		/// </summary>
		CommandDrawVibrationMonitorPoint = 60,

		/// <summary>
		/// Draw - Line command.
		/// </summary>
		CommandDrawLine = 61,

		/// <summary>
		/// Draw - Text command.
		/// </summary>
		CommandDrawText = 62,

		/// <summary>
		/// Draw - Multiline Text command.
		/// </summary>
		CommandDrawMultiLineText = 63,

		/// <summary>
		/// Draw - Leader command.
		/// </summary>
		CommandDrawLeader = 64,

		/// <summary>
		/// Draw - Circle command.
		/// </summary>
		CommandDrawCircle = 65,

		/// <summary>
		/// Draw - Bench command.
		/// </summary>
		CommandDrawBench = 66,

		/// <summary>
		/// Draw - Dimensions - VerticalDimension command.
		/// </summary>
		CommandDrawDimensionsVerticalDimension = 67, 
			
		/// <summary>
		/// Draw - Dimensions - HorizontalDimension command.
		/// </summary>
		CommandDrawDimensionsHorizontalDimension = 68,

		/// <summary>
		/// Draw - Dimensions - AlignedDimension command.
		/// </summary>
		CommandDrawDimensionsAlignedDimension = 69,

		/// <summary>
		/// Draw - Dimensions - AngularDimension command.
		/// </summary>
		CommandDrawDimensionsAngularDimension = 70, 
			
		/// <summary>
		/// Draw - Dimensions - DiameterDimension command.
		/// </summary>
		CommandDrawDimensionsDiameterDimension = 71,

		/// <summary>
		/// Draw - Dimensions - RadialDimension command.
		/// </summary>
		CommandDrawDimensionsRadialDimension = 72,

		/// <summary>
		/// Draw - Image command.
		/// </summary>
		CommandDrawImage = 73,

		/// <summary>
		/// View - Rotate3D command.
		/// </summary>
		CommandView3DRotate3D = 74,

		/// <summary>
		/// View - SetRotationPoint command.
		/// </summary>
		CommandViewSetRotationPoint = 75,

		/// <summary>
		/// View - Top command.
		/// </summary>
		CommandView3DViewTop = 76,

		/// <summary>
		/// View - Bottom command.
		/// </summary>
		CommandView3DViewBottom = 77,

		/// <summary>
		/// View - Left command.
		/// </summary>
		CommandView3DViewLeft = 78,

		/// <summary>
		/// View - Right command.
		/// </summary>
		CommandView3DViewRight = 79,

		/// <summary>
		/// View - Front command.
		/// </summary>
		CommandView3DViewFront = 80,

		/// <summary>
		/// View - Back command.
		/// </summary>
		CommandView3DViewBack = 81,

		/// <summary>
		/// View - NorthEast command.
		/// </summary>
		CommandView3DViewNorthEast = 82,

		/// <summary>
		/// View - NorthWest command.
		/// </summary>
		CommandView3DViewNorthWest = 83,

		/// <summary>
		/// View - SouthEast command.
		/// </summary>
		CommandView3DViewSouthEast = 84,

		/// <summary>
		/// View - SouthWest command.
		/// </summary>
		CommandView3DViewSouthWest = 85,

		/// <summary>
		/// View - VWorld command.
		/// </summary>
		CommandView3DVWorld = 86, 

        /// <summary>
		/// View - View Hide Id command.
		/// </summary>
		CommandViewHideHoleId = 87,

		/// <summary>
		/// View - View Hide Surface Firing Time command.
		/// </summary>
		CommandViewHideHoleSurfaceFiringTime = 88,

		/// <summary>
		/// View - View Hide Hole Firing Time command.
		/// </summary>
		CommandViewHideHoleHoleFiringTime = 89,

		/// <summary>
		/// View - View Hide Delay Time command.
		/// </summary>
		CommandViewHideHoleDelayTime = 90,

		/// <summary>
		/// View - View Hide Product No. command.
		/// </summary>
		CommandViewHideHoleProductNo = 91,

		/// <summary>
		/// View - View Hide Length command.
		/// </summary>
		CommandViewHideHoleLength = 92,

		/// <summary>
		/// View - View Hide Angle command.
		/// </summary>
		CommandViewHideHoleAngle = 93,

		/// <summary>
		/// View - View Hide Tracks command.
		/// </summary>
		CommandViewHideHoleTracks = 94,

		/// <summary>
		/// View - View Hide Tie Id command.
		/// </summary>
		CommandViewHideHoleTieId = 95,

		/// <summary>
		/// View - View Hide Hookup Id command.
		/// </summary>
		CommandViewHideHookupId = 96,

		/// <summary>
		/// View - View Hide Bench command.
		/// </summary>
		CommandViewHideBench = 97,

		/// <summary>
		/// View - View Hide Electronic Timing Contours command.
		/// </summary>
		CommandViewHideElectronicTimingContour = 98,

		/// <summary>
		/// View - View Hide Z Timing Zone Surfaces command.
		/// </summary>
		CommandViewHideZTimingZoneSurfaces = 99,

		/// <summary>
		/// View - Wire command.
		/// </summary>
		CommandWire2D = 100,

		/// <summary>
		/// Window - Cascade command.
		/// </summary>
		CommandWindowCascade = 101,

		/// <summary>
		/// Window - TileHorizontal command.
		/// </summary>
		CommandWindowTileHorizontal = 102,

		/// <summary>
		/// Window - TileVertical command.
		/// </summary>
		CommandWindowTileVertical = 103,

		/// <summary>
		/// Window - ArrangeIcons command.
		/// </summary>
		CommandWindowArrangeIcons = 104,

		/// <summary>
		/// Window - CloseAllWindows command.
		/// </summary>
		CommandWindowCloseAllWindows = 105,

		/// <summary>
		/// Help - Help command.
		/// </summary>
		CommandHelp = 106,

		/// <summary>
		/// Help - About command.
		/// </summary>
		CommandHelpAbout = 107,

		/// <summary>
		/// Dialog - Layers command.
		/// </summary>
		CommandDialogLayers = 108,

		/// <summary>
		/// Calculation - Direction Of Movement command.
		/// </summary>
		CommandCalculateDirectionOfMovement = 109,

		/// <summary>
		/// Calculation - Decks Per Delay command.
		/// </summary>
		CommandCalculateDecksPerDelay = 110,

		/// <summary>
		/// Calculation - Instantaneous Charge Per Delay command.
		/// </summary>
		CommandCalculateInstantaneousChargePerDelay = 111,

		/// <summary>
		/// Calculation - Contours command.
		/// </summary>
		CommandCalculateContours = 112,

		/// <summary>
		/// Calculation - Firing Simulation command.
		/// </summary>
		CommandCalculateFiringSimulation = 113,

		/// <summary>
		/// Actions - Relief command.
		/// </summary>
		CommandCalculateRelief = 114,

		/// <summary>
		/// Import - Invoke drill rig import command.
		/// </summary>
		CommandDrillPatternImport = 115,

		/// <summary>
		/// Import - Invoke drill rig import at form startup command.
		/// </summary>
		CommandStartupDrillPatternImport = 116,

		/// <summary>
		/// Window - exit command.
		/// </summary>
		CommandExit = 117,

		/// <summary>
		/// Export - Data Points 3D Field command.
		/// </summary>
		CommandExportDataPoints3DField = 118,

		/// <summary>
		/// Export - Data Points ASCII command.
		/// </summary>
		CommandExportDataPointsDM = 119,

		/// <summary>
		/// Edit - Explode hole into lines, circle,text etc
		/// </summary>
		CommandExplode = 120,

		/// <summary>
		/// Reports - Invoke Items Used command
		/// </summary>
		CommandItemsUsedReport = 121,

		/// <summary>
		/// Invoke the timing contour and calculation.
		/// </summary>
		CommandElectronicTimingContourAndCalculate = 122,

		/// <summary>
		/// Reports - Invoke Electronic Hookups command
		/// </summary>
		CommandElectronicTimingHookupsReport = 123,

				/// <summary>
		/// Reports - Charge Sheet command
		/// </summary>
		CommandChargeSheetReport = 124,

        /// <summary>
        /// Timing exports (export to TeldaRia firing simulator).
        /// </summary>
        CommandTeldaRiaTimingExport = 125,

        /// <summary>
        /// Timing exports (export to ZenneVia firing simulator).
        /// </summary>
        CommandZenneViaTimingExport = 126,

        /// <summary>
        /// Timing exports (export to Galmevo firing simulator).
        /// </summary>
        CommandGalmevoTimingExport = 127,

        /// <summary>
        /// Timing exports (export to Quaronex firing simulator).
        /// </summary>
        CommandQuaronexTimingExport = 128,

		/// <summary>
		/// Edit the document charge standard for hole sizing changes
		/// </summary>
		CommandDocumentChargeStandardEditor = 129,

		/// <summary>
		/// Set the charge standard used for the selected hole
		/// </summary>
		CommandSetHoleChargeStandard  = 130,

		/// <summary>
		/// Xyz zones maintenence
		/// </summary>
		CommandXYZonesMaintenance = 131,

		/// <summary>
		/// View/Hide XYZ Zones
		/// </summary>
		CommandViewHideXYZones = 132,

		/// <summary>
		/// Perform and analysis for vibration exposure
		/// </summary>
		CommandVibrationAnalysisCalculate = 133,

		/// <summary>
		/// Hide Vibration monitor points
		/// </summary>
		CommandViewHideVibrationMonitorPoints = 134,


		/// <summary>
		/// Shut down any analysis processes or file objects
		/// </summary>
		CommandShutDownAnalysisObject = 135,

		/// <summary>
		/// command to set the rednder mode to wiremode
		/// </summary>
		CommandRenderModeWire3D = 136,
		
		/// <summary>
		/// command to set the render mode to render
		/// </summary>
		CommandRenderModeRender = 137,

        /// <summary>
        /// Hide properties
        /// </summary>
        CommandViewHideProperties = 138,
        CommandViewHideProductSelection = 139,
        CommandViewHideTieProductSelection = 140,

	}
}
