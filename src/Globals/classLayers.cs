/*
 * Keeps the program's fixed set of drawing layers and applies it to a VectorDraw document.
 * Initialise fills a static list pairing each eDefaultLayer value with a display label and default
 * frozen and locked flags. AddDefaultLayers then creates any listed layer the document lacks,
 * naming it by the enum value's text, and SetDocumentSettingsLayerList looks the same names back
 * up into a caller's list. The static list is shared by all callers and documents, and
 * AddDefaultLayers builds it on first use if Initialise has not been called.
 */
namespace BLASTPlanSystem.Globals
{
	using System.Collections.Generic;

	using VectorDraw.Professional.vdPrimaries;
	using VectorDraw.Professional.vdObjects;

	public static class classLayers
	{

		/// <summary>
		/// Layers are found in a document by the enum member's name (for example "HoleTracks"), not
		/// by its number, so renaming a member makes layers in existing documents unfindable under
		/// the new name.
		/// </summary>
		public enum eDefaultLayer
		{
			Default = 0
			, Holes = 1
			, HoleTracks = 2
			, HoleTies = 3
			, HoleText = 4
			, Contours = 5
			, Bench = 6
			, Imported = 7
			, PrintingBoxLayer = 8
			, PrintingFrozenLayer = 9
			, Relief = 10
			, HoleTimingHoleFiredText = 11
			, HoleTimingSurfaceFiredText = 12
			, HoleTimingInHoleDelayText = 13
			, HoleProductNoText = 14
			, HoleLengthText = 15
			, HoleAngleText = 16
			, HoleTieSurfaceDelayText = 17
			, ElectronicTimingContour = 18
			, ElectronicTimingContourBoundary = 19
			, Hookup = 20
			, HookupText = 21
			, RulerGrid = 22
			, XYZones = 23
            , VibrationMonitorPoints = 24
            , ZTimingZoneSurfaces = 25
        }

		/// <summary>
		/// One row of the layer table: which layer, the label shown to users, and the frozen and
		/// locked states a newly created layer starts with.
		/// </summary>
		public class BPLayer
		{
			public eDefaultLayer LayerType = eDefaultLayer.Default;
			public string LayerLabel = "";
			public bool DefaultLayerFrozenSetting = false;
			public bool DefaultLayerLockedSetting = false;

			public BPLayer(eDefaultLayer layerType, string layerLabel, bool defaultLayerFrozenSetting, bool defaultLayerLockedSetting)
			{
				LayerType = layerType;
				LayerLabel = layerLabel;
				DefaultLayerFrozenSetting = defaultLayerFrozenSetting;
				DefaultLayerLockedSetting = defaultLayerLockedSetting;
			}
		}

		/// <summary>
		/// Stays null until Initialise runs or the setter assigns a list.
		/// </summary>
		private static List<classLayers.BPLayer> mBPLayerList = null;

		public static List<classLayers.BPLayer> BPLayerList
		{
			get { return mBPLayerList; }
			set { mBPLayerList = value; }
		}

		/// <summary>
		/// Set only by Initialise; assigning BPLayerList does not change it.
		/// </summary>
		private static bool mInitialised = false;

		/// <summary>
		/// Each call replaces the list with a new one holding 26 entries, one per eDefaultLayer
		/// value in enum order, so changes made through BPLayerList are discarded.
		/// </summary>
		public static void Initialise()
		{
			mBPLayerList = new List<classLayers.BPLayer>();
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.Default, "Default", false, false));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.Holes, "Holes", false, false));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleTracks, "Hole Tracks", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleTies, "Hole Ties", false, false));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleText, "Hole Text", false, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.Contours, "Contours", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.Bench, "Bench", false, false));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.Imported, "Imported", false, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.PrintingBoxLayer, "Printing Box", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.PrintingFrozenLayer, "Printing Frozen", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.Relief, "Relief", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleTimingHoleFiredText, "Hole Timing - Hole Fired Text", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleTimingSurfaceFiredText, "Hole Timing - Surface Fired Text", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleTimingInHoleDelayText, "Hole Timing - In Hole Delay Text", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleProductNoText, "Hole Product Number Text", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleLengthText, "Hole Length Text", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleAngleText, "Hole Angle Text", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HoleTieSurfaceDelayText, "Hole Tie - Surface Delay Text", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.ElectronicTimingContour, "Electronic Timing Contour", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.ElectronicTimingContourBoundary, "Electronic Timing Contour Visual Only", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.Hookup, "Electronic Timing Hookup", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.HookupText, "Electronic Timing Hookup Text", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.RulerGrid, "Ruler Grid", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.XYZones, "X/Y Zones", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.VibrationMonitorPoints, "Vibration Monitor Points", true, true));
			mBPLayerList.Add(new classLayers.BPLayer(eDefaultLayer.ZTimingZoneSurfaces, "Z Timing Zone Surfaces", true, true));
			mInitialised = true;
		}

		/// <summary>
		/// Adds the default layers to vDoc.
		/// </summary>
		/// <param name="vDoc">V document.</param>
		/// <param name="vClearFirst">if set to <c>true</c> then the document is cleared of all layers first.</param>
		public static void AddDefaultLayers(vdDocument vDoc, bool vClearFirst)
		{
			// Undo recording is switched off for the layer changes below and switched back on in
			// the finally block, even if a step throws.
			vDoc.UndoHistory.PushEnable(false);
			try
			{
				if (!mInitialised)
				{
					Initialise();
				}

				// Clearing before adding means every listed layer is created fresh with its table
				// defaults; without clearing, only missing layers are created.
				if (vClearFirst)
				{ // remove the default layers
					vDoc.Layers.RemoveAll();
				}

				vdLayer neewLayer;
				vdLayer tmpLayer;

				foreach (BPLayer BPL in classLayers.mBPLayerList)
				{
					// A layer that already exists is left as it is, so its current frozen and
					// locked states are not reset to the table defaults.
					tmpLayer = vDoc.Layers.FindName(BPL.LayerType.ToString());
					if (tmpLayer == null)
					{
						neewLayer = new vdLayer();

						neewLayer.SetUnRegisterDocument(vDoc);

						neewLayer.setDocumentDefaults();
						// Name holds the enum text used for lookups, while Label holds the
						// readable text, e.g. HoleTracks gets the label "Hole Tracks".
						neewLayer.Name = BPL.LayerType.ToString();
						neewLayer.Label = BPL.LayerLabel;

						// Example: a new Contours layer starts frozen and locked (true, true),
						// while a new Holes layer starts neither (false, false).
						neewLayer.Frozen = BPL.DefaultLayerFrozenSetting;
						neewLayer.Lock = BPL.DefaultLayerLockedSetting;
						vDoc.Layers.AddItem(neewLayer);

						tmpLayer = neewLayer;
					}
				}

				// The active layer is only reset after a clear; otherwise the document keeps
				// whatever layer was active.
				if (vClearFirst)
				{
					vDoc.ActiveLayer = vDoc.Layers.FindName(eDefaultLayer.Default.ToString());
				}

			}
			finally
			{
				vDoc.UndoHistory.PopEnable();
			}
		}

		/// <summary>
		/// Empties the caller's list and refills it with one FindName result per eDefaultLayer
		/// value, 26 in all, in a fixed order, so callers can rely on position. A name missing from
		/// the document still takes its slot with whatever FindName returns, which AddDefaultLayers
		/// treats as null.
		/// </summary>
		public static void SetDocumentSettingsLayerList(vdDocument doc, List<vdLayer> layerList)
		{
			layerList.Clear();

			layerList.Add(doc.Layers.FindName(eDefaultLayer.Default.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.Holes.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleTracks.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleTies.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleText.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.Contours.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.Bench.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.Imported.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.PrintingBoxLayer.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.PrintingFrozenLayer.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.Relief.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleTimingHoleFiredText.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleTimingSurfaceFiredText.ToString()));
			// From here the order departs from the enum: HoleProductNoText sits at index 13
			// although its enum value is 14, and HoleTimingInHoleDelayText (value 13) comes after
			// HoleAngleText at index 16, so indexes into this list are not enum values.
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleProductNoText.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleLengthText.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleAngleText.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleTimingInHoleDelayText.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HoleTieSurfaceDelayText.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.ElectronicTimingContour.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.ElectronicTimingContourBoundary.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.Hookup.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.HookupText.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.RulerGrid.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.XYZones.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.VibrationMonitorPoints.ToString()));
			layerList.Add(doc.Layers.FindName(eDefaultLayer.ZTimingZoneSurfaces.ToString()));
		}
	}
}
