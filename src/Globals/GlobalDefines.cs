using System;

namespace BLASTPlanSystem.Globals
{
    /// <summary>
    /// Class <c>GlobalDefines</c> contains global constant values and enumerations used throughout the application.
    /// </summary>
    public static class GlobalDefines
    {
        /// <summary>
        /// Maximum burden in number of metres.
        /// </summary>
        public const decimal MAX_BURDEN_METRES = 20m;

        /// <summary>
        /// Maximum spacing in number of metres.
        /// </summary>
        public const decimal MAX_SPACING_METRES = 20m;

        /// <summary>
        /// Maximum hole length in number of metres.
        /// </summary>
        public const decimal MAX_HOLE_LENGTH_METRES = 500m;

        /// <summary>
        /// Maximum burden in number of feet.
        /// </summary>
        public const decimal MAX_BURDEN_FEET = 60m;

        /// <summary>
        /// Maximum spacing in number of feet.
        /// </summary>
        public const decimal MAX_SPACING_FEET = 60m;

        /// <summary>
        /// Maximum hole length in number of feet.
        /// </summary>
        public const decimal MAX_HOLE_LENGTH_FEET = 1500m;

        /// <summary>
        /// Enum <c>eSystemType</c> Defines supported system types.
        /// </summary>
        public enum eSystemType : ushort
        {
            None = 0,
            BLASTPlan,
        }

        /// <summary>
        /// Enum <c>eOEMVersion</c> Defines supported OEM versions.
        /// </summary>
        public enum eOEMVersion
        {
            None = 0,
            TeldaRia,
            ZenneVia,
            Galmevo,
            Quaronex
        }

        /// <summary>
        /// Enum <c>eGalmevoBlaster</c> Defines supported Galmevo Blasters.
        /// </summary>
        public enum eGalmevoBlaster
        {
            Blaster400,
            Blaster1600,
            Blaster2400S_SURBS,
            Blaster1600_MasterSlave,
            Blaster2400S_MasterSlave
        };

        public static readonly string[] GALMEVO_BLASTER_NAMES = new string[]{
            "Blaster400 (2 loggers maximum)",
            "Blaster1600 (8 loggers maximum)",
            "Blaster2400S / SURBS (12 loggers maximum)",
            "Blaster1600 Master / Slave (16 loggers maximum)",
            "Blaster2400S Master / Slave (24 loggers maximum)"
        };

        /// <summary>
        /// Enum <c>eQuaronexBlaster</c> Defines supported Quaronex Blasters.
        /// </summary>
        public enum eQuaronexBlaster
        {
            BenchBox,
            BenchBoxExpansionBlock,
        };

        public static readonly string[] QUARONEX_BLASTER_NAMES = new string[]{
            "SmartShot™ Bench Box",
            "SmartShot™ Bench Box with Expansion Block"
        };

        /// <summary>
        /// Enum <c>eElectronicDetonatorType</c> Defines supported electronic detonator types.
        /// </summary>
        public enum eElectronicDetonatorType
        {
            TeldaRia,
            ZenneVia,
            Galmevo,
            Quaronex,
            Other
        };

        public static readonly string[] DB_SYSTEM_NAMES = new string[]{
            "Standard",
            "Synchro",
            "Synchro NG"
        };

        /// <summary>
        /// Enum <c>eDBSystemType</c> Defines supported TeldaRia system types.
        /// </summary>
        public enum eDBSystemType
        {
            Standard,
            Synchro,
            SynchroNG
        };

        /// <summary>
        /// Enum <c>eDetonatorSequenceType</c> Defines supported Sequence types.
        /// </summary>
        public enum eDetonatorSequenceType
        {
            Standard,
            TeldaRia
        };

        /// <summary>
        /// Enum <c>eDocumentType</c> Defines supported document types.
        /// </summary>
        [Serializable]
        public enum eDocumentType
        {
            None,
            SurfaceNonElectric,
            SurfaceElectronic,
        };

        /// <summary>
        /// Enum <c>eDocumentDetonatorType</c> Defines supported document detonator types.
        /// </summary>
        [Serializable]
        public enum eDocumentDetonatorType
        {
            NonElectric,
            Electronic
        };

        /// <summary>
        /// Enum <c>eMeasurementUnits</c> Defines measurement units.
        /// </summary>
        [Serializable]
        public enum eMeasurementUnits
        {
            Metres,
            Feet
        };

        /// <summary>
        /// Enum <c>eHoleFiredDisplayType</c> Defines hole fired display types.
        /// </summary>
        public enum eHoleFiredDisplayType
        {
            ToeCircle,
            ExpandTrackOfChargedLength
        };

        /// <summary>
        /// Enum <c>eDrawingBackgroundColour</c> Defines supported drawing background colours.
        /// </summary>
        public enum eDrawingBackgroundColour
        {
            Black,
            White
        };

        /// <summary>
        /// Enum <c>eMouseWheelForwardZoomDirection</c> Defines mouse wheel forward zoom directions.
        /// </summary>
        public enum eMouseWheelForwardZoomDirection
        {
            In,
            Out
        };

        /// <summary>
        /// Enum <c>eImportHoleAngleZero</c> Defines hole angle for zero degrees to use when importing hole data.
        /// </summary>
        public enum eImportHoleAngleZero
        {
            HorizontalPositiveDown,
            Down,
            HorizontalPositiveUp,
            Up
        };

        /// <summary>
        /// Enum <c>eBLASTPLANImportFormatConversionType</c> Defines hole measurement conversion types that can be performed.
        /// </summary>
        public enum eBLASTPLANImportFormatConversionType
        {
            Metres,
            Millimetres,
            Centimetres,
            Kilometres,
            Feet
        };

        /// <summary>
        /// Enum <c>eDrillPatternConversionType</c> Defines measurement conversion types that can be performed.
        /// </summary>
        public enum eDrillPatternConversionType
        {
            MMToM,
            CMToM,
            MToM,
            KMToM,
            FEETToM,
            MMToFEET,
            CMToFEET,
            MToFEET,
            KMToFEET,
            FEETToFEET
        };

        /// <summary>
        /// Enum <c>eVibrationScaledDistanceCalculationType</c> Defines supported vibration callout calculation types.
        /// </summary>
        public enum eVibrationScaledDistanceCalculationType
        {
            SquareRootScaleDistance,
            WeightedScaleDistance,
        };

        public static string[] StandardHoleDiametersMetricList = new string[]
        {
            "406 mm",
            "381 mm",
            "349 mm",
            "311 mm",
            "290 mm",
            "270 mm",
            "250 mm",
            "229 mm",
            "200 mm",
            "170 mm",
            "150 mm",
            "140 mm",
            "127 mm",
            "115 mm",
            "102 mm",
            "89 mm",
            "76 mm",
            "55 mm",
            "45 mm",
            "38 mm",
            "32 mm",
        };

        public static decimal[] StandardHoleDiametersMetricValues = new decimal[]
        {
            406.0m,
            381.0m,
            349.0m,
            311.0m,
            290.0m,
            270.0m,
            250.0m,
            229.0m,
            200.0m,
            170.0m,
            150.0m,
            140.0m,
            127.0m,
            115.0m,
            102.0m,
            89.0m,
            76.0m,
            55.0m,
            45.0m,
            38.0m,
            32.0m,
        };

        public static string[] StandardHoleDiametersFeetList = new string[]
        {
            "16 in",
            "15 in",
            "13.75 in",
            "12.25 in",
            "11.25 in",
            "11.00 in",
            "10.63 in",
            "9.88 in",
            "9.00 in",
            "8.25 in",
            "8.00 in",
            "7.37 in",
            "7.00 in",
            "6.50 in",
            "6.25 in",
            "6.00 in",
            "5.50 in",
            "5.00 in",
            "4.75 in",
            "4.50 in",
            "4.25 in",
            "4.00 in",
            "3.50 in",
            "3.00 in",
        };

        public static decimal[] StandardHoleDiametersFeetValues = new decimal[]
        {
            16m,
            15m,
            13.75m,
            12.25m,
            11.25m,
            11.00m,
            10.63m,
            9.88m,
            9.00m,
            8.25m,
            8.00m,
            7.37m,
            7.00m,
            6.50m,
            6.25m,
            6.00m,
            5.50m,
            5.00m,
            4.75m,
            4.50m,
            4.25m,
            4.00m,
            3.50m,
            3.00m,
        };

        // conversions from mm to metre
        public static double CONVERT_MM_TO_METRE = 0.001;
        public static double CONVERT_CM_TO_METRE = 0.01;
        public static double CONVERT_M_TO_METRE = 1.0;
        public static double CONVERT_KM_TO_METRE = 1000.0;
        public static double CONVERT_FT_TO_METRE = 0.3047999902;

        // conversions from mm to feet
        public static double CONVERT_MM_TO_FEET = CONVERT_MM_TO_METRE / CONVERT_FT_TO_METRE;
        public static double CONVERT_CM_TO_FEET = CONVERT_CM_TO_METRE / CONVERT_FT_TO_METRE;
        public static double CONVERT_M_TO_FEET = CONVERT_M_TO_METRE / CONVERT_FT_TO_METRE;
        public static double CONVERT_KM_TO_FEET = CONVERT_KM_TO_METRE / CONVERT_FT_TO_METRE;
        public static double CONVERT_FT_TO_FEET = 1.0;

        public static double MOUSE_WHEEL_ZOOM_FACTOR_IN = 1.2;
        public static double MOUSE_WHEEL_ZOOM_FACTOR_OUT = 0.8;

        public static string[] PDFPaperSizes = new string[] { "A4", "A3", "Letter" };
        public static int[] PDFPaperSizeWidth = new int[] { 827, 1169, 850 };
        public static int[] PDFPaperSizeLength = new int[] { 1169, 1654, 1100 };
        public const int PAPER_INDEX_A4 = 0;
        public const int PAPER_INDEX_LETTER = 2;

        public static double STACKED_CUSTOM_FIGURE_OFFSET = 0.0001;
    }
}
