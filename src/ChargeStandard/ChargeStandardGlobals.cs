/*
 * Holds the shared constants, enums and colour tables for charge standards, and the helpers that
 * move a DSChargeStandard dataset to and from .bmics files and XML strings kept in the global
 * settings. Every load and save path first fills in a missing DeckFiredColour or
 * DeckFiredColourRGB on each ZTimingZone row from the hole timing-state colour table in bpHole.
 * The load paths then rebuild the Color from the stored ARGB integer.
 * LoadDefaultChargeStandardGlobalDataSets ties the pieces together: it reads a default file, may
 * apply the global default non-electric product, serialises the dataset to a string into
 * GlobalSettingsManager.GlobalSettings, and then saves the settings.
 */
using System;
using System.Text;
using System.Reflection;
using System.Data;
using System.Drawing;
using System.IO;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.ActionUtilities.ADComplementary;

namespace BLASTPlanSystem.ChargeStandard
{    
    public static class ChargeStandardGlobals
    {
        public enum eDeckPositionReferenceType
        {
            HoleCollar,
            HoleToe,
            DeckNextLowerPoint,
            DeckPreviousUpperPoint
        }
        public enum ePrimerPositionReferenceType
        {
            DeckLower,
            DeckUpper
        }
        public enum eChargeStandardPrimerType
        {
            NonElectric,
            Electronic
        }
        public enum eDeckType
        {
            InertAir,
            InertCutting,
            InertAggregate,
            InertGasBag,
            ExplosiveBulk,
            ExplosivePackaged
        }
        public delegate void DelegateChargeStandardDataChanged();
        public enum eChargeStandardEditLayers
        {
            ChargeStandardLayer,
            DeckAndDetonatorLayer
        }

        public const double DEFAULT_EXPLOSIVE_DENSITY = 0.8;
        public const double DEFAULT_EXPLOSIVE_PACKAGE_DIAMETER_METRIC = 32.0;
        public const double DEFAULT_EXPLOSIVE_PACKAGE_DIAMETER_IMPERIAL = 1.5;

        /// <summary>
        /// The trailing comment gives this value in metres; the deck and primer minimums beside it
        /// carry no unit of their own here.
        /// </summary>
        public const double MINIMUM_HOLE_LENGTH = 0.5;//Metres
        public const double MINIMUM_DECK_LENGTH = 0.1;
        public const double MINIMUM_PRIMER_POSITION = 0.1;
        //Hole, Deck and Primer Display
        public const double HOLE_DISPLAY_WIDTH = 3.0;
        public const double DECK_DISPLAY_WIDTH = 2.4;
        public const double DECK_DISPLAY_OFFSET = 0.00;
        public const double DECK_INNER_FILL_OFFSET = 0.05;
        public const double DECK_DIMENSION_OFFSET = 0.25;
        public const double PRIMER_EDGE_OFFSET = 5.0;
        public const double PRIMER_DISPLAY_WIDTH = 0.5;
        public const double PRIMER_DISPLAY_HEIGHT = 0.5;
        public const double HOLE_DISPLAY_EDGE_LENGTH = 3.0; //The length of the first and last pieces of the hole
        public const double ZTIMING_ZONE_EDGE_OFFSET = 9.0; //The distance from the end of the blast hole to the Z-Timing-Zone marker
        public const double ZTIMING_ZONE_MARKER_LENGTH = 1.0; //The length of the Z-Timing-Zone Markers

        public const double TEXT_EDGE_OFFSET = 0.5;
        public const double TEXT_DISPLAY_Y_OFFSET = 2.0;
        public const double LENGTHS_TEXT_MAIN_HEIGHT = 1.5;
        public const double DIMENSIONS_TEXT_HEIGHT = 0.5;
        public const double BORDER_RECTANGLE_EXTRA = 4.0;

        public const int DECK_FIRING_TIME_MAX_FOR_CALC = 10000000;

        //Pattern Filling
        public const double PF_BURDEN_DEFAULT_METRES = 5.0;
        public const double PF_SPACING_DEFAULT_METRES = 5.0;
        public const double PF_SUBDRILL_DEFAULT_METRES = 1.5;
        public const double PF_BURDEN_DEFAULT_FEET = 20.0;
        public const double PF_SPACING_DEFAULT_FEET = 20.0;
        public const double PF_SUBDRILL_DEFAULT_FEET = 3.0;
        public const bool PF_PRESPLIT_DEFAULT = false;
        public const bool PF_IS_SUBGRADE_DEFAULT = false;
        
        //Colours Variables
        public static Color[] DeckTypeBorderColours = { Color.White, Color.White, Color.White, Color.White, Color.White, Color.White };
        /// <summary>
        /// These three arrays each hold six entries, the same count as eDeckType has members; a new
        /// deck type needs an entry in all three if they are indexed by it.
        /// </summary>
        public static Color[] DeckTypeFillColours = { Color.Blue, Color.DarkGray, Color.DarkGray, Color.DarkGray, Color.Gold, Color.Gold };
        public static Color[] DeckTypeExplosiveDensityColours = { Color.Yellow, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black };
        public static double GAS_BAG_DECK_LENGTH_METRES = 0.4; // 400 mm        
        /// <summary>
        /// 1.3 ft × 0.3048 = 0.396 m, which is why this is noted as roughly the same 400 mm as the
        /// metric value; unlike the constants above, both lengths are mutable statics.
        /// </summary>
        public static double GAS_BAG_DECK_LENGTH_FEET = 1.3; // 400 mm        
        public static Color PRIMER_OUTER_COLOUR = Color.Red;
        public static Color PRIMER_HASH_COLOUR_FULL = Color.Black;
        public static Color PRIMER_HASH_COLOUR_FULL_HASH = Color.White;
        
        #region Dataset Control Functions

        /// <summary>
        /// Ensures a ZTimingZone table is usable. When it is empty, it adds a single zone with ID 0
        /// and the hole-state fired colour. Otherwise it fills in the fired colour on existing rows
        /// where either colour column is null. The dataset is modified in place and nothing is
        /// returned.
        /// </summary>
        public static void InitialiseChargeStandardDataset(DSChargeStandard dataset)
        {
            if (dataset.ZTimingZone.Rows.Count == 0)
            {
                DSChargeStandard.ZTimingZoneRow newZTimingZone = dataset.ZTimingZone.NewZTimingZoneRow();
                newZTimingZone.ID = 0;
                newZTimingZone.ZTimingZoneName = "Z Timing Zone 1";
                // The Color and its ARGB integer are set from the same table entry so that the two
                // columns agree; the load methods later trust the integer over the Color.
                newZTimingZone.DeckFiredColour = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole];
                newZTimingZone.DeckFiredColourRGB = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole].ToArgb();
                dataset.ZTimingZone.Rows.Add(newZTimingZone);
            }
            else
            {
                //Check for Null colours. Its possible that the users settings are from an older version without the new colour field
                foreach (DataRow currZTimingZoneDataRow in dataset.ZTimingZone.Rows)
                {
                    DSChargeStandard.ZTimingZoneRow currZTimingZoneRow = (DSChargeStandard.ZTimingZoneRow)currZTimingZoneDataRow;
                    if (currZTimingZoneRow.IsDeckFiredColourNull() || currZTimingZoneRow.IsDeckFiredColourRGBNull())
                    {
                        currZTimingZoneRow.DeckFiredColour = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole];
                        currZTimingZoneRow.DeckFiredColourRGB = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole].ToArgb();
                    }
                }
            }
        }
        /// <summary>
        /// Reads XML with its embedded schema from the file into the caller's dataset, repairs null
        /// fired colours, and then rebuilds each row's Color from its ARGB integer. Any exception,
        /// such as a missing file or malformed XML, is swallowed and reported only as false, so a
        /// caller cannot tell failure causes apart.
        /// </summary>
        public static bool LoadChargeStandardFileToDataSet(string fileName, DSChargeStandard chargeStandardDataset)
        {
            bool ret = false;
            try
            {
                chargeStandardDataset.ReadXml(fileName, XmlReadMode.ReadSchema);
                // Fix the Colours that are read in as white        
                foreach (DSChargeStandard.ZTimingZoneRow currZTimingZoneRow in chargeStandardDataset.ZTimingZone.Rows)
                {
                    if (currZTimingZoneRow.IsDeckFiredColourNull() || currZTimingZoneRow.IsDeckFiredColourRGBNull())
                    {
                        currZTimingZoneRow.DeckFiredColour = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole];
                        currZTimingZoneRow.DeckFiredColourRGB = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole].ToArgb();
                    }
                    // This runs for every row, not just repaired ones, so after loading the RGB
                    // integer column is the source of truth: for example, -16776961 (0xFF0000FF)
                    // yields opaque blue whatever the Color column was read as.
                    currZTimingZoneRow.DeckFiredColour = Color.FromArgb(currZTimingZoneRow.DeckFiredColourRGB);
                }
                ret = true;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Fills any null fired colours before writing, so the rows written out carry both colour
        /// columns. It writes with the schema so that a later ReadSchema load can rebuild the
        /// tables. It returns false instead of throwing on any write error.
        /// </summary>
        public static bool SaveChargeStandardDataSetToFile(DSChargeStandard chargeStandardDataset, string fileName)
        {
            bool ret = false;
            try
            {
                // Fix the Colours that are read in as white        
                foreach (DSChargeStandard.ZTimingZoneRow currZTimingZoneRow in chargeStandardDataset.ZTimingZone.Rows)
                {
                    if (currZTimingZoneRow.IsDeckFiredColourNull() || currZTimingZoneRow.IsDeckFiredColourRGBNull())
                    {
                        currZTimingZoneRow.DeckFiredColour = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole];
                        currZTimingZoneRow.DeckFiredColourRGB = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole].ToArgb();
                    }
                }
                chargeStandardDataset.WriteXml(fileName, XmlWriteMode.WriteSchema);
                ret = true;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Counterpart of the file loader for a settings string. An empty string leaves the dataset
        /// untouched. A null string is not equal to string.Empty, so it reaches GetBytes, which
        /// throws. There is no try/catch here, so malformed XML raises an exception to the caller
        /// instead of returning a flag.
        /// </summary>
        public static void LoadChargeStandardXMLToDataset(string XMLData, DSChargeStandard chargeStandardDataset)
        {//Load Charge Standard From Global Setting
            if (XMLData != string.Empty)
            {
                //Write the XML from Global Setting To a MemoryStream and Then Read from memory stream in XML Format. Need the UTF-8 Encoding to change the string to XML prior to writing to MemoryStream
                UTF8Encoding encoding = new UTF8Encoding();
                MemoryStream mStream = new MemoryStream(encoding.GetBytes(XMLData));
                mStream.Seek(0, System.IO.SeekOrigin.Begin);

                // The bytes are the UTF-8 form of the string, and ReadSchema makes the dataset
                // take its table layout from the schema embedded in that XML.
                chargeStandardDataset.ReadXml(mStream, XmlReadMode.ReadSchema);

                foreach (DSChargeStandard.ZTimingZoneRow currZTimingZoneRow in chargeStandardDataset.ZTimingZone.Rows)
                {
                    if (currZTimingZoneRow.IsDeckFiredColourNull() || currZTimingZoneRow.IsDeckFiredColourRGBNull())
                    {
                        currZTimingZoneRow.DeckFiredColour = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole];
                        currZTimingZoneRow.DeckFiredColourRGB = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole].ToArgb();
                    }
                    // As in the file loader, the Color is rebuilt from the stored ARGB integer on
                    // every row.
                    currZTimingZoneRow.DeckFiredColour = Color.FromArgb(currZTimingZoneRow.DeckFiredColourRGB);
                }
            }
        }
        /// <summary>
        /// Serialises the dataset, schema included, to a string for storing in global settings.
        /// Null fired colours are filled first, so the stored XML carries both colour columns. The
        /// dataset rows are modified as a side effect.
        /// </summary>
        public static string SaveChargeStandardDatasetToXML(DSChargeStandard chargeStandardDataset)
        {//Save To XML
            string ret = string.Empty;

            //Write to a MemoryStream and Then Write from memory stream in String (XML) Format. Need the UTF-8 Encoding to change the string to XML prior to writing to MemoryStream
            UTF8Encoding encoding = new UTF8Encoding();

            // Fix the Colours that are read in as white        
            foreach (DSChargeStandard.ZTimingZoneRow currZTimingZoneRow in chargeStandardDataset.ZTimingZone.Rows)
            {
                if (currZTimingZoneRow.IsDeckFiredColourNull() || currZTimingZoneRow.IsDeckFiredColourRGBNull())
                {
                    currZTimingZoneRow.DeckFiredColour = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole];
                    currZTimingZoneRow.DeckFiredColourRGB = bpHole.HoleTrackChargedFillTimingStateColor[(int)eHoleTimingState.Hole].ToArgb();
                }
            }

            MemoryStream mStream = new MemoryStream();
            //Save the ChargeStandard As a ChargeStandard Dataset XML string
            chargeStandardDataset.WriteXml(mStream, XmlWriteMode.WriteSchema);
            // GetBuffer returns the stream's whole internal array, which can be longer than the
            // data written; decoding only mStream.Length bytes drops the unused tail (for example,
            // 200 bytes written into a 256-byte buffer decodes just 200).
            Byte[] buffer = mStream.GetBuffer();
            ret = encoding.GetString(buffer, 0, (int)mStream.Length);

            return ret;
        }
        /// <summary>
        /// Keeps a single default non-electric product record: row 0 is updated if any row exists,
        /// otherwise a new row is added. Rows after the first are left as they are.
        /// </summary>
        public static void UpdateNonElectricProductToGlobalChargeStandardDataset(DSChargeStandard chargeStandardDataset, string productRange, string productType, string productId)
        {
            DSChargeStandard.DefaultNonElectricProductRow newDefaultNonElectric;
            if (chargeStandardDataset.DefaultNonElectricProduct.Rows.Count > 0)
            {
                newDefaultNonElectric = (DSChargeStandard.DefaultNonElectricProductRow)chargeStandardDataset.DefaultNonElectricProduct.Rows[0];
                newDefaultNonElectric.ProductRangeId = productRange;
                newDefaultNonElectric.ProductTypeId = productType;
                newDefaultNonElectric.ProductId = productId;
            }
            else
            {
                newDefaultNonElectric = chargeStandardDataset.DefaultNonElectricProduct.NewDefaultNonElectricProductRow();
                newDefaultNonElectric.ProductRangeId = productRange;
                newDefaultNonElectric.ProductTypeId = productType;
                newDefaultNonElectric.ProductId = productId;

                chargeStandardDataset.DefaultNonElectricProduct.Rows.Add(newDefaultNonElectric);
            }

            // Update the Default Non Electric in all Charge Standard Length Rule Deck rows
            foreach (DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow currChargeStandardLengthRuleDeck in chargeStandardDataset.ChargeStandardLengthRuleDeckPrimer)
            {
                currChargeStandardLengthRuleDeck.ProductRangeId = productRange;
                currChargeStandardLengthRuleDeck.ProductTypeId = productType;
                currChargeStandardLengthRuleDeck.ProductId = productId;
            }
        }
        /// <summary>
        /// Seeds the non-electric and electronic charge standard settings from default files next
        /// to the executing assembly, but only for a setting whose stored XML is an empty string. A
        /// missing file or a failed load leaves that setting empty. The non-electric set also
        /// receives the global default hole product before it is stored; the electronic set is
        /// stored as loaded.
        /// </summary>
        public static void LoadDefaultChargeStandardGlobalDataSets()
        {//Check Charge Standard Global Settings to see if they are empty. If thay are, try to load the default ones
            // The backslash separators are written literally, producing a Windows-style path: the
            // assembly's folder, then Default Data, then the file name built below.
            string defaultDataPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Default Data\";
            string fileName = defaultDataPath + "ChargeStandardDefault";

            // Any unit other than Metres selects the imperial file, so for metric users the
            // non-electric name becomes ChargeStandardDefault-Metric-Non-Electric.bmics.
            if (GlobalSettingsManager.GlobalSettings.DefaultMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                fileName += "-Metric-";
            else
                fileName += "-Imperial-";

            string fileName2;
            if (GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData == string.Empty)
            {
                fileName2 = fileName + "Non-Electric.bmics";
                if (File.Exists(fileName2))
                {
                    DSChargeStandard newDataSet = new DSChargeStandard();
                    if (LoadChargeStandardFileToDataSet(fileName2, newDataSet))
                    {
                        UpdateNonElectricProductToGlobalChargeStandardDataset(newDataSet, GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductRangeId, GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductTypeId, GlobalSettingsManager.GlobalSettings.DefaultHoleDefaultProductId);
                        GlobalSettingsManager.GlobalSettings.ChargeStandardNonElectricXMLData = SaveChargeStandardDatasetToXML(newDataSet);
                    }
                }
            }
            if (GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData == string.Empty)
            {
                fileName2 = fileName + "Electronic.bmics";
                if (File.Exists(fileName2))
                {
                    DSChargeStandard newDataSet = new DSChargeStandard();
                    if (LoadChargeStandardFileToDataSet(fileName2, newDataSet))
                    {
                        GlobalSettingsManager.GlobalSettings.ChargeStandardElectronicXMLData = SaveChargeStandardDatasetToXML(newDataSet);
                    }
                }
            }
            // Settings are saved even when neither setting was empty and nothing was loaded.
            GlobalSettingsManager.Save();
        }
        #endregion
    }
}
