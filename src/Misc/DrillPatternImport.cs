/*
 * Imports drill-hole patterns into a VectorDraw document from two kinds of text file. In survey
 * mode, CSV2Contents reads a delimited file into a DataTable shown in a DataGridView. The caller
 * maps columns to roles through the *Data index properties, and ImportSurveyData turns each row
 * into a bpHole, deriving any drop, bearing, diameter, length or collar that is missing. In
 * BLASTPLAN mode, each line starts with a record letter and is parsed into a DSDrillPatternImport
 * dataset. That dataset is validated, then turned into holes, charge standards and Z timing zones
 * merged into the document settings. The data must be loaded before ImportData creates the objects
 * and refreshes the blast sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Misc
{
    /// <summary>
    /// Holds the state for imports into one document: the CSV table, the BLASTPLAN staging dataset,
    /// the column-to-role mapping, unit multipliers and icon and colour rules. One instance serves
    /// the document given to its constructor.
    /// </summary>
    public class DrillPatternImport
    {
        #region ### Public Enumeration Definations ###

        /// <summary>
        /// Selects the import path. Hole and DummyHole both read mapped grid columns through
        /// ImportSurveyData, while BLASTPLANImport reads record-letter lines into the staging
        /// dataset.
        /// </summary>
        public enum eCSVDataImportType
        {
            Hole = 0,
            /// <summary>
            /// Survey rows become placeholder holes. These have zero radius, bearing, drop and
            /// length, white foreground colour and no products, and they get no related objects.
            /// </summary>
            DummyHole = 1,
            /// <summary>
            /// Makes CSV2Contents, ClearGridCells, AdjustColumnWidths and DisplayHeaders work on
            /// the staging dataset and leave the grid untouched.
            /// </summary>
            BLASTPLANImport = 2
        }

        /// <summary>
        /// Chooses how SetHoleIconTypeAndColour picks the icon and colour of each real hole created
        /// by either import path.
        /// </summary>
        public enum eHoleIconSelectionType
        {
            /// <summary>
            /// Uses the document's default hole icon and default hole colour.
            /// </summary>
            Default = 0,
            /// <summary>
            /// Uses the HoleIconType and HoleColour set on this object for every hole.
            /// </summary>
            Selected = 1,
            /// <summary>
            /// Uses the first HoleAngleRangeList entry whose inclusive range holds the hole drop,
            /// falling back to HoleIconType and HoleColour when no range matches.
            /// </summary>
            Range = 2
        }

        #endregion ### Public Enumeration Definations ###

        #region ### Private Constants Definitions ###

        /// <summary>
        /// Used by CSV2Contents as both the row extent and the column extent when a range is left
        /// unbounded. The grid can therefore grow to rows and columns 0 through 9999.
        /// </summary>
        public const int MAX_IMPORT_ROWS = 9999;

        // Used to indicate the start of a Z Timing zone line.
        //
        //		---------------------------------------------------
        // 		|										   |	  |
        // 		|		    Z Timing Zone File			   |	  |
        // 		|										   | 6.2 |
        // 		|---------------------------------------------------|
        // 		| Header |	Indicates Z Timing Zone Line    | 1 Char |
        // 		---------------------------------------------------
        //
        //		---------------------------------------------------
        // 		|										   |	  |
        // 		|		      BPHole.CSV File			   |	  |
        // 		|										   |	  |
        // 		|---------------------------------------------------|
        // 		| Header | Used In CS |			Used for		   |	  |
        // 		|---------------------------------------------------|
        // 		|	Z	 |	  Yes		  |	Z Timing Zone Name	   |	  |
        // 		|	Z	 |	  No 		  |	   Red Colour Component    | 1.7b |
        // 		|	Z	 |	  No		  |	   Green Colour Component  |	  |
        // 		|	Z	 |	  No		  |	   Blue Colour Component   |	  |
        // 		---------------------------------------------------
        //

        private const Char BP_IMPORT_Z_TIMING_ZONE_LINE_HEADER = 'Z';

        // Used to indicate the start of a Hole line.
        //
        //		---------------------------------------------------
        // 		|										   |	  |
        // 		|		      BPHole.CSV File			   |	  |
        // 		|										   |	  |
        // 		|---------------------------------------------------|
        // 		| Header |	Indicates Hole Line			   | 1 Char |
        // 		---------------------------------------------------
        //
        //		---------------------------------------------------
        // 		|										   |	  |
        // 		|		       Hole Import Columns		   |	  |
        // 		|										   |	  |
        // 		---------------------------------------------------
        // 		| 1		  | Hole Number					   | 1.00 |
        // 		| 2		  | Hole Id						   |	  |
        // 		| 3		  | Flags		                   |	  |
        // 		| 4		  | Position Units				   |	  |
        // 		| 5		  | Length Units				   |	  |
        // 		| 6		  | Diameter Units				   |	  |
        // 		| 7		  | Collar X					   |	  |
        // 		| 8		  | Collar Y					   |	  |
        // 		| 9		  | Collar Z (RL)				   |	  |
        // 		| 10		  | Toe X						   |	  |
        // 		| 11		  | Toe Y						   |	  |
        // 		| 12		  | Toe Z						   |	  |
        // 		| 13		  | Hole Bearing				   |	  |
        // 		| 14		  | Hole Drop Angle				   |	  |
        // 		| 15		  | Hole Length					   |	  |
        // 		| 16		  | Hole Diameter				   |	  |
        // 		---------------------------------------------------
        //

        private const Char BP_IMPORT_HOLE_LINE_HEADER = 'H';

        // Used to indicate the start of a Hole Deck line.
        //
        //		---------------------------------------------------
        // 		|										   |	  |
        // 		|		      BPHole.CSV File			   |	  |
        // 		|										   |	  |
        // 		|---------------------------------------------------|
        // 		| Header |	Indicates Hole Deck Line	   | 1 Char |
        // 		---------------------------------------------------
        //
        //		---------------------------------------------------
        // 		|										   |	  |
        // 		|		      Hole Deck Import Columns	   |	  |
        // 		|										   |	  |
        // 		---------------------------------------------------
        // 		| 1		  | Hole Number					   | 1.00 |
        // 		| 2		  | Deck Number					   |	  |
        // 		| 3		  | Document Type				   |	  |
        // 		| 4		  | Deck Type					   |	  |
        // 		| 5		  | Explosive Density			   |	  |
        // 		| 6		  | Z Timing Zone ID			   |	  |
        // 		| 7		  | Packaged Product Diameter	   |	  |
        // 		| 8		  | Deck Length					   |	  |
        // 		| 9		  | Is Floating					   |	  |
        // 		| 10		  | Deck Primer Count			   |	  |
        // 		---------------------------------------------------
        //

        private const Char BP_IMPORT_HOLE_DECK_LINE_HEADER = 'D';

        // Used to indicate the start of a Hole Deck Primer line.
        //
        //		---------------------------------------------------
        // 		|										   |	  |
        // 		|		      BPHole.CSV File			   |	  |
        // 		|										   |	  |
        // 		|---------------------------------------------------|
        // 		| Header |	Indicates Hole Deck Primer	   | 1 Char |
        // 		---------------------------------------------------
        //
        //		---------------------------------------------------
        // 		|										   |	  |
        // 		|	    Hole Deck Primer Import Columns    |	  |
        // 		|										   |	  |
        // 		---------------------------------------------------
        // 		| 1		  | Hole Number					   | 1.00 |
        // 		| 2		  | Deck Number					   |	  |
        // 		| 3		  | Primer Position				   |	  |
        // 		| 4		  | Element Firing Offset		   |	  |
        // 		| 5		  | Product Range Id			   |	  |
        // 		| 6		  | Product Type Id				   |	  |
        // 		| 7		  | Product ID					   |	  |
        // 		---------------------------------------------------
        //

        private const Char BP_IMPORT_HOLE_DECK_PRIMER_LINE_HEADER = 'P';

        // The expected number of columns in a Z timing zone line.
        private const Int32 BP_IMPORT_Z_TIMING_ZONE_LINE_FIELD_COUNT = 6;

        // The expected number of columns in a Hole line.
        private const Int32 BP_IMPORT_HOLE_LINE_FIELD_COUNT = 17;

        // The expected number of columns in a Hole Deck line.
        private const Int32 BP_IMPORT_HOLE_DECK_LINE_FIELD_COUNT = 11;

        // The expected number of columns in a Hole Deck Primer line.
        private const Int32 BP_IMPORT_HOLE_DECK_PRIMER_LINE_FIELD_COUNT = 8;

        private const Int32 BP_IMPORT_FORMAT_FLAG_USE_TOE_XYZ = 0x01;

        // Hole flag: when set, the hole drop angle is measured from the vertical.
        private const Int32 BP_IMPORT_FORMAT_FLAG_DROP_IS_FROM_VERTICAL = 0x01;

        #endregion ### Private Constants Definitions ###

        #region ### Private Member Variables ###

        /// <summary>
        /// States where zero lies for drop angles read from the grid. ConvertAngleStringToData uses
        /// it to map each value into the document's Angle or Dip convention.
        /// </summary>
        private global::BLASTPlanSystem.Globals.GlobalDefines.eImportHoleAngleZero mAngleType;

        #endregion ### Private Member Variables ###

        #region ### Public Member Functions ###
        /// <summary>
        /// These column captions come from resources and are public so that callers can replace
        /// them. DisplayHeaders writes each caption onto the grid column whose index is mapped to
        /// that role.
        /// </summary>
        public string CollarEastingHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderCollarEasting;
        public string CollarNorthingHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderCollarNorthing;
        public string CollarRLHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderCollarRLOffset;
        public string ToeEastingHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderToeEasting;
        public string ToeNorthingHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderToeNorthing;
        public string ToeRLHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderToeRLOffset;
        public string LengthHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderLength;
        public string DiameterHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderDiameter;
        public string AngleHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderAngle;
        public string BearingHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderBearing;
        public string IDHeader = global::BLASTPlanSystem.Properties.Resources.DPImportHeaderID;

        #region ### Public Properties Definitions ###

        /// <summary>
        /// This is the table CSV2Contents fills with one string per cell. Every *Data index refers
        /// to one of its columns, and the grid constructor binds it as the grid's data source.
        /// </summary>
        public DataTable DataTable
        {
            get { return mDataTable; }
            set { mDataTable = value; }
        }

        /// <summary>
        /// Every grid and load method branches on this value, so it has to be set before a file is
        /// loaded or the grid is cleared.
        /// </summary>
        public eCSVDataImportType DataType
        {
            get { return mDataType; }
            set { mDataType = value; }
        }

        /// <summary>
        /// The field separator LoadDataFileToGrid hands to CSV2Contents. ImportData(String) ignores
        /// it and always splits on a comma.
        /// </summary>
        public Char Delimiter
        {
            get { return mDelimiter; }
            set { mDelimiter = value;}
        }

        public Boolean Cancel
        {
            get { return mCancel; }
            set { mCancel = value;}
        }

        /// <summary>
        /// Zero-based DataTable column holding the collar northing, or -1 when no column is mapped.
        /// The grid constructor sets every such index to -1 through ResetHeaders.
        /// </summary>
        public Int32 CollarNorthingData
        {
            get { return mCollarNorthingData; }
            set { mCollarNorthingData = value; }
        }

        /// <summary>
        /// Collar easting column. A collar is read only when both this and CollarNorthingData are
        /// mapped.
        /// </summary>
        public Int32 CollarEastingData
        {
            get { return mCollarEastingData; }
            set { mCollarEastingData = value; }
        }

        /// <summary>
        /// Collar RL column. When it is -1 the collar RL becomes 0, and the drop can no longer be
        /// derived from the collar-to-toe vector.
        /// </summary>
        public Int32 CollarRLData
        {
            get { return mCollarRLData; }
            set { mCollarRLData = value; }
        }

        /// <summary>
        /// Toe northing column. It is used together with ToeEastingData. When only the toe pair is
        /// mapped, the collar is back-projected from the toe.
        /// </summary>
        public Int32 ToeNorthingData
        {
            get { return mToeNorthingData; }
            set { mToeNorthingData = value; }
        }

        /// <summary>
        /// Toe easting column. It pairs with ToeNorthingData, and CheckGridColumnHeaders accepts a
        /// file whose only mapped position is this toe pair.
        /// </summary>
        public Int32 ToeEastingData
        {
            get { return mToeEastingData; }
            set { mToeEastingData = value; }
        }

        /// <summary>
        /// Toe RL column. When it is -1 the toe RL is taken as 0.
        /// </summary>
        public Int32 ToeRLData
        {
            get { return mToeRLData; }
            set { mToeRLData = value; }
        }

        /// <summary>
        /// Drop angle column, parsed by ConvertAngleStringToData. When it is -1 the drop is derived
        /// from collar and toe, or else the document default is used.
        /// </summary>
        public Int32 AngleData
        {
            get { return mAngleData; }
            set { mAngleData = value; }
        }

        /// <summary>
        /// Bearing column, parsed by ConvertBearingStringToData. When it is -1 the bearing is
        /// derived from the horizontal collar-to-toe direction, or else the document default is
        /// used.
        /// </summary>
        public Int32 BearingData
        {
            get { return mBearingData; }
            set { mBearingData = value; }
        }

        /// <summary>
        /// Diameter column. It is scaled by ConvertAmountHD, not ConvertAmount. When it is -1 a
        /// diameter from the document's standard table is used.
        /// </summary>
        public Int32 DiameterData
        {
            get { return mDiameterData; }
            set { mDiameterData = value; }
        }

        /// <summary>
        /// Hole length column, scaled by ConvertAmount and rounded to two decimals. When it is -1
        /// the document default length is used.
        /// </summary>
        public Int32 LengthData
        {
            get { return mLengthData; }
            set { mLengthData = value; }
        }

        /// <summary>
        /// Hole ID column. The cell is cast to a string, and when the column is unmapped the ID is
        /// left empty.
        /// </summary>
        public Int32 IDData
        {
            get { return mIDData; }
            set { mIDData = value; }
        }

        /// <summary>
        /// Multiplier applied to every mapped position, RL and length value before rounding. For
        /// example, 0.3048 turns 100 into 30.48.
        /// </summary>
        public Double ConvertAmount
        {
            get { return mConvertAmount; }
            set { mConvertAmount = value; }
        }

        /// <summary>
        /// Multiplier applied only to a mapped diameter column.
        /// </summary>
        public Double ConvertAmountHD
        {
            get { return mConvertAmountHD; }
            set { mConvertAmountHD = value; }
        }

        public global::BLASTPlanSystem.Globals.GlobalDefines.eDrillPatternConversionType ConversionType
        {
            get { return mConversionType; }
            set { mConversionType = value; }
        }

        public global::BLASTPlanSystem.Globals.GlobalDefines.eDrillPatternConversionType ConversionTypeHD
        {
            get { return mConversionTypeHD; }
            set { mConversionTypeHD = value; }
        }

        /// <summary>
        /// Zero reference of imported drop angles, passed through to mAngleType.
        /// </summary>
        public GlobalDefines.eImportHoleAngleZero AngleType
        {
            get { return mAngleType; }
            set { mAngleType = value; }
        }

        /// <summary>
        /// Read by SetHoleIconTypeAndColour for each real hole created by either import path.
        /// </summary>
        public eHoleIconSelectionType HoleIconSelectionType
        {
            get { return mHoleIconSelectionType; }
            set { mHoleIconSelectionType = value; }
        }

        public eHoleIconType HoleIconType
        {
            get { return mHoleIconType; }
            set { mHoleIconType = value; }
        }

        public Color HoleColour
        {
            get { return mHoleColour; }
            set { mHoleColour = value; }
        }

        /// <summary>
        /// Must be non-null when HoleIconSelectionType is Range, because SetHoleIconTypeAndColour
        /// walks it. When ranges overlap, earlier entries win.
        /// </summary>
        public List<HoleAngleRange> HoleAngleRangeList
        {
            get { return mHoleAngleRangeList; }
            set { mHoleAngleRangeList = value; }
        }

        #endregion ### Public Properties Definitions ###

        #endregion ### Public Member Functions ###

        #region ### Private Member Variables ###

        private string strIMPORT_NAME_PREFIX = global::BLASTPlanSystem.Properties.Resources.DPImportImportNamePrefix;

        /// <summary>
        /// The grid that shows the CSV table. It stays null under the document-only constructor, so
        /// the survey paths that touch it need the grid-taking constructor.
        /// </summary>
        private DataGridView mDataGrid = null;
        /// <summary>
        /// Only its layout is suspended and resumed, around LoadDataFileToGrid.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid mUltraGrid = null;

        /// <summary>
        /// Starts empty with no columns. CSV2Contents adds rows and columns on demand as it meets
        /// wider or longer data.
        /// </summary>
        private DataTable mDataTable = new DataTable("IMPORT");
        private eCSVDataImportType mDataType = eCSVDataImportType.Hole;

        private Char mDelimiter = '\0';
        private Boolean mCancel = false;

        private Int32 mCollarNorthingData = 0;
        private Int32 mCollarEastingData = 0;
        private Int32 mCollarRLData = 0;

        private Int32 mToeNorthingData = 0;
        private Int32 mToeEastingData = 0;
        private Int32 mToeRLData = 0;

        private Int32 mAngleData = 0;
        private Int32 mBearingData = 0;
        private Int32 mDiameterData = 0;
        private Int32 mLengthData = 0;
        private Int32 mIDData = 0;

        /// <summary>
        /// Stays 0 under the document-only constructor. The grid constructor sets it to 1, so
        /// positions pass through unscaled until a caller changes it.
        /// </summary>
        private Double mConvertAmount = 0;
        private GlobalDefines.eDrillPatternConversionType mConversionType =
            GlobalDefines.eDrillPatternConversionType.MToM;

        /// <summary>
        /// A mapped diameter is multiplied by this value. No constructor changes it, so left at 0
        /// it turns every mapped diameter into 0.
        /// </summary>
        private Double mConvertAmountHD = 0;
        private GlobalDefines.eDrillPatternConversionType mConversionTypeHD =
            GlobalDefines.eDrillPatternConversionType.MToM;

        private eHoleIconSelectionType mHoleIconSelectionType = eHoleIconSelectionType.Default;
        private eHoleIconType mHoleIconType = eHoleIconType.Circle;
        private Color mHoleColour = Color.White;
        /// <summary>
        /// Stays null until a caller sets HoleAngleRangeList, which only the Range selection mode
        /// reads.
        /// </summary>
        private List<HoleAngleRange> mHoleAngleRangeList = null;

        /// <summary>
        /// Staging dataset for the BLASTPLAN format. Its hole, deck and primer tables are related,
        /// so GetBPHoleDeckRows and GetBPHoleDeckPrimerRows can reach the child rows of each hole
        /// and deck.
        /// </summary>
        private global::BLASTPlanSystem.Datasets.DSDrillPatternImport mDrillPatternDataSet = null;

        /// <summary>
        /// The document that receives the holes. Its layer table and model entities are also used
        /// for layer lookup and the duplicate test.
        /// </summary>
        private global::VectorDraw.Professional.vdObjects.vdDocument mDoc = null;
        #endregion ### Private Member Variables ###

        #region ### Public Member Functions ###

        /// <summary>
        /// Builds a grid-less importer that starts in BLASTPLAN mode with its own staging dataset.
        /// Column indices stay 0 and ConvertAmount stays 0, so this instance is set up only for the
        /// record-letter format.
        /// </summary>
        public DrillPatternImport( global::VectorDraw.Professional.vdObjects.vdDocument doc)
        {
            mDoc = doc;
            this.mDataType = eCSVDataImportType.BLASTPLANImport;
            mDrillPatternDataSet = new global::BLASTPlanSystem.Datasets.DSDrillPatternImport();
            mDrillPatternDataSet.DataSetName = "DSDrillPatternImport";
            // IncludeSchema makes the dataset carry its schema when it is serialised.
            mDrillPatternDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        }

        /// <summary>
        /// Builds a survey-grid importer that shares the caller's staging dataset and grids. The
        /// data type stays at its field default of Hole, and every column mapping starts at -1.
        /// </summary>
        public DrillPatternImport(
            global::VectorDraw.Professional.vdObjects.vdDocument doc,
            DataGridView dataGrid,
            global::BLASTPlanSystem.Datasets.DSDrillPatternImport drillPatternDataSet,
            global::Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid)
        {
            mDoc = doc;
            mDataGrid = dataGrid;
            mUltraGrid = ultraGrid;
            // Binding here means every row and column CSV2Contents adds to mDataTable appears in
            // the grid.
            dataGrid.DataSource = mDataTable;

            mDrillPatternDataSet = drillPatternDataSet;

            mCancel = false;
            mDelimiter = '\0';
            // A multiplier of 1 leaves mapped positions and lengths unchanged until a caller sets
            // ConvertAmount.
            mConvertAmount = 1;
            mConversionType = GlobalDefines.eDrillPatternConversionType.MToM;
            // Seeds the Selected icon with the document default, so Selected mode without an
            // explicit choice still draws the default icon.
            mHoleIconType = ( eHoleIconType ) ActiveDocumentSettings.DocumentSettings.DefaultHoleIcon;

            // Marks every role as unmapped (-1) so that no column is read before the user maps it.
            ResetHeaders();
        }

        /// <summary>
        /// Loads a file from disk and imports it in one call. The stream is closed before any
        /// object is created.
        /// </summary>
        public Boolean ImportData(String fileName)
        {
            Stream dataStream = new FileStream(fileName, FileMode.Open,FileAccess.Read);
            try
            {
                // The comma is fixed here and an empty Rectangle is passed. In BLASTPLAN mode the
                // rectangle is not read, and the dataset is parsed and validated.
                CSV2Contents(dataStream, ',', new Rectangle());
            }
            finally
            {
                dataStream.Close();
            }

            // Passes false, so in BLASTPLAN mode new charge standards are appended to the
            // document's existing ones instead of replacing them.
            return ImportData(false);
        }
        
        /// <summary>
        /// Creates document objects from data already loaded by CSV2Contents or LoadDataFileToGrid.
        /// In BLASTPLAN mode the dataset is validated again and then turned into holes and charge
        /// standards, with overwriteChargeStandards choosing between replacing and merging. In
        /// survey mode, at least one complete collar or toe pair has to be mapped before
        /// ImportSurveyData runs. Returns false without any refresh when validation or creation
        /// fails.
        /// </summary>
        public Boolean ImportData(
            Boolean overwriteChargeStandards)
        {
        	Boolean result = false;
        
        	if (mDataType == eCSVDataImportType.BLASTPLANImport)
        	{
        		// Validation also sets the per-hole unit conversion factors that
        		// CreateObjectsFromBLASTPLANFormatDataset multiplies by, so it has to run first.
        		if (ValidateBLASTPLANFormatDataset( mDoc, mDrillPatternDataSet))
        		{
        			if (CreateObjectsFromBLASTPLANFormatDataset(mDoc, mDrillPatternDataSet, overwriteChargeStandards))
        			{
                        result = true;
        			}
        			else
        			{
        				result = false;
        			}
        		}
        		else
        		{
        			result = false;
        		}
        	}
        	else
        	{
        		// The && stops the survey import when neither a collar pair nor a toe pair is
        		// mapped.
        		result = ( CheckGridColumnHeaders() && ImportSurveyData() );
        	}

            // After a successful import the blast sets are rebuilt from the document, so the new
            // holes are included before licensing initialisation runs.
            if(result)
            {
                ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(
                    ActiveDocumentSettings.DocumentSettings.Document);
                ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedInitialise();

                // With electronic detonators and charge standards enabled, the blast sets are
                // refreshed again and element firing data is recalculated against the charge
                // standards.
                if (global::BLASTPlanSystem.Licensing.LicenseSystem.EnableElectronicDetonatorsAndChargeStandards)
                {
                    // ### Recalculate element firing data against charge standards
                    ActiveDocumentSettings.DocumentSettings.BlastSets.RefreshBlastSetsList(
                        ActiveDocumentSettings.DocumentSettings.Document);        	    
                    ActiveDocumentSettings.DocumentSettings.DoElectronicLicensedRecalc(false);
                }
            }
        
       		return result;
        }

        #endregion ### Public Member Functions ###
        
        #region private methods

        /// <summary>
        /// Turns each DataTable row into a bpHole using the mapped columns. Values are scaled by
        /// ConvertAmount (diameter by ConvertAmountHD), and a missing drop, bearing, diameter or
        /// length is derived from collar and toe or taken from document defaults. When only the toe
        /// is mapped, the collar is back-projected from the toe. A row is skipped without notice
        /// when it throws (for example on a non-numeric cell) or when it lies within one diameter
        /// of an existing hole, and the method still returns true.
        /// </summary>
        Boolean ImportSurveyData()
        {
            // These locals are declared outside the loop. A value a row does not set keeps the
            // previous row's value, except where it is reset below, such as the RLs and the hole
            // ID.
            Double mCollarEasting = 0.0;
            Double mCollarNorthing = 0.0;
            double mCollarRL = 0.0;
            double mToeEasting = 0.0;
            double mToeNorthing = 0.0;
            double mToeRL = 0.0;
            double mHoleLength = 0.0;
            double mHoleDrop = 0.0;
            double mHoleBearing = 0.0;
            double mHoleDiameter = 0.0;
            String mHoleID = "";
        
            Boolean result = true;
            
            // Document type decisions (dummy or real firing times) read this object, while
            // defaults and drop conventions are read from ActiveDocumentSettings.
            global::BLASTPlanSystem.Globals.bpDocumentSettings docSettings = global::BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(mDoc);
        
            for (int i = 0; i < mDataTable.Rows.Count; i++)
            {
                // Each row has its own try, so one bad row does not stop the rows after it.
                try
                {
                    if ((CollarEastingData != -1) && (CollarNorthingData != -1))
                    {
                        // Positions are rounded to 3 decimals with the default midpoint rule. For
                        // example, 123.45678 with a multiplier of 1 becomes 123.457.
                        mCollarEasting = Math.Round(Convert.ToDouble(mDataTable.Rows[i][CollarEastingData]) * mConvertAmount, 3);
                        mCollarNorthing = Math.Round(Convert.ToDouble(mDataTable.Rows[i][CollarNorthingData]) * mConvertAmount, 3);
                    }

                    // The toe is read only as a pair, so a single mapped toe column is ignored.
                    if ((ToeEastingData != -1) && (ToeNorthingData != -1))
                    {
                        mToeEasting = Math.Round(Convert.ToDouble(mDataTable.Rows[i][ToeEastingData]) * mConvertAmount, 3);
                        mToeNorthing = Math.Round(Convert.ToDouble(mDataTable.Rows[i][ToeNorthingData]) * mConvertAmount, 3);
                    }

                    // An unmapped RL becomes 0, so the collar sits at elevation 0.
                    if (CollarRLData != -1)
                    {
                        mCollarRL = Math.Round(Convert.ToDouble(mDataTable.Rows[i][CollarRLData]) * mConvertAmount, 3);
                    }
                    else
                    {
                        mCollarRL = 0.0;
                    }

                    if (ToeRLData != -1)
                    {
                        mToeRL = Math.Round(Convert.ToDouble(mDataTable.Rows[i][ToeRLData]) * mConvertAmount, 3);
                    }
                    else
                    {
                        mToeRL = 0.0;
                    }

                    Vector colCollar;
                    if (AngleData != -1)
                    {
                        // The cell is cast to string, which holds for cells written by
                        // CSV2Contents. Degrees-minutes-seconds text is accepted, and the value is
                        // rounded to 2 decimals after conversion to the document convention.
                        mHoleDrop = Math.Round(ConvertAngleStringToData((string)mDataTable.Rows[i][AngleData]), 2);
                    }
                    else
                    {
                        // A drop can be derived only when all six collar and toe coordinates are
                        // mapped, because the vertical component of the hole vector is needed.
                        if ((CollarEastingData != -1) &&
                            (CollarNorthingData != -1) &&
                            (CollarRLData != -1) &&
                            (ToeEastingData != -1) &&
                            (ToeNorthingData != -1) &&
                            (ToeRLData != -1))
                        {
                            // The vector runs from collar to toe, so a hole going down has a
                            // negative Z component.
                            colCollar = new Vector(mToeEasting - mCollarEasting, mToeNorthing - mCollarNorthing, mToeRL - mCollarRL);
                            // The drop is rounded away from zero to 2 decimals. An elevation of
                            // -60 gives an Angle drop of 90 - 60 = 30, and a Dip drop of 60. A
                            // document drop type that is neither Angle nor Dip leaves the previous
                            // value.
                            if (ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == eHoleDropType.Angle)
                                mHoleDrop = Math.Round(90 + GeometryHelpers.VectorElevation(colCollar), 2, MidpointRounding.AwayFromZero);
                            else if (ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == eHoleDropType.Dip)
                                mHoleDrop = Math.Round(-GeometryHelpers.VectorElevation(colCollar), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            // Used when no angle column is mapped and collar or toe coordinates
                            // are incomplete.
                            mHoleDrop = ActiveDocumentSettings.DocumentSettings.DefaultHoleDrop;
                        }
                    }
                    
                    if (BearingData != -1)
                    {
                        mHoleBearing = Math.Round(ConvertBearingStringToData((string)mDataTable.Rows[i][BearingData]), 2);
                    }
                    else
                    {
                        if ((CollarEastingData != -1) &&
                            (CollarNorthingData != -1) &&
                            (ToeEastingData != -1) &&
                            (ToeNorthingData != -1))
                        {
                            // Z is zeroed so that only the horizontal direction decides the
                            // bearing.
                            colCollar = new Vector(mToeEasting - mCollarEasting, mToeNorthing - mCollarNorthing, 0);
                            // A vertical hole, whose horizontal offset is under 1e-6, has no
                            // direction, so it gets the default bearing instead of a meaningless
                            // one.
                            if (DoublesTest.IsZero(colCollar.Length, 1e-6))
                                mHoleBearing = ActiveDocumentSettings.DocumentSettings.DefaultHoleBearing;
                            else
                                mHoleBearing = Math.Round(GeometryHelpers.VectorBearing(colCollar), 2, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            mHoleBearing = ActiveDocumentSettings.DocumentSettings.DefaultHoleBearing;
                        }
                    }

                    if (DiameterData != -1)
                    {
                        // The diameter is rounded to 3 decimals, with midpoints rounded away from
                        // zero.
                        mHoleDiameter = Math.Round(Convert.ToDouble(mDataTable.Rows[i][DiameterData]) * mConvertAmountHD, 3, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // With no diameter column, a standard diameter is picked by the document's
                        // default index, from the metric or the imperial table according to
                        // measurement units.
                        if (ActiveDocumentSettings.DocumentSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                        {
                            if (( ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex >= 0 ) &&
                                (ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex <
                                Globals.GlobalDefines.StandardHoleDiametersMetricValues.Length))
                            {
                                // Metric table entries are divided by 1000, so an entry of 89
                                // gives 0.089.
                                mHoleDiameter = (double)Globals.GlobalDefines.StandardHoleDiametersMetricValues[
                                    ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex] / 1000.0;
                            }
                            else
                            {
                                // An index outside the table falls back to the first entry instead
                                // of throwing.
                                mHoleDiameter = (double)Globals.GlobalDefines.StandardHoleDiametersMetricValues[
                                    0] / 1000.0;                            
                            }
                        }
                        else
                        {
                            if (( ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex >= 0 ) &&
                                (ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex <
                                Globals.GlobalDefines.StandardHoleDiametersFeetValues.Length))
                            {
                                // Imperial table entries are divided by 12, so an entry of 6 gives
                                // 0.5.
                                mHoleDiameter = (double)Globals.GlobalDefines.StandardHoleDiametersFeetValues[
                                    ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex] / 12.0;
                            }
                            else
                            {
                                mHoleDiameter = (double)Globals.GlobalDefines.StandardHoleDiametersFeetValues[
                                    0] / 12.0;                            
                            }
                        }
                    }

                    if (LengthData != -1)
                    {
                        // Lengths use ConvertAmount like positions but are rounded to 2 decimals.
                        mHoleLength = Math.Round(Convert.ToDouble(mDataTable.Rows[i][LengthData]) * mConvertAmount, 2);
                    }
                    else
                    {
                        mHoleLength = ActiveDocumentSettings.DocumentSettings.DefaultHoleLength;
                    }

                    if (IDData != -1)
                    {
                        // A non-string cell, such as DBNull, throws here, and the whole row is
                        // skipped.
                        mHoleID = (string)mDataTable.Rows[i][IDData];
                    }
                    else
                    {
                        mHoleID = string.Empty;
                    }

                    // where only toe is defined
                    
                    if ((CollarEastingData == -1) &&
                        (CollarNorthingData == -1) &&
                        (ToeEastingData != -1) &&
                        (ToeNorthingData != -1))
                    {
                        // Reached only when the toe pair is mapped and the collar pair is not. The
                        // vertical component is expressed as the same downward elevation under
                        // both conventions: a Dip of 60 and an Angle of 30 both give -60.
                        double mHoleVertExtent = 0.0;
                        if (ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == eHoleDropType.Dip)
                            mHoleVertExtent = -mHoleDrop;
                        else if (ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == eHoleDropType.Angle)
                            mHoleVertExtent = -(90-mHoleDrop);

                        // Builds a unit direction from the bearing and the vertical extent,
                        // pointing from collar towards toe.
                        colCollar = GeometryHelpers.CreatePolarUnitVector(mHoleBearing, mHoleVertExtent);

                        // The collar is the toe moved back along that direction by the hole
                        // length. For example, a toe at Z 100 with length 10 straight down gives a
                        // collar at Z 110.
                        gPoint toe = new gPoint(mToeEasting, mToeNorthing, mToeRL) - (mHoleLength*(gPoint) colCollar);
                        mCollarEasting = toe.x;
                        mCollarNorthing = toe.y;
                        mCollarRL = toe.z;
                    }

                    // The hole is created only when no existing hole lies within this hole's
                    // diameter of the new collar.
                    if (!CheckForDuplicateHoles(mCollarEasting, mCollarNorthing, mCollarRL, mHoleDiameter))
                    {
                        bpHole Hole;
                        // Dummy holes keep fixed zero geometry and white foreground colour
                        // whatever the mapped angle, length or diameter columns hold.
                        if (this.DataType == eCSVDataImportType.DummyHole)
                        {
                            
                            Hole = new bpHole();

                            Hole.InitializeProperties();
                            Hole.SetUnRegisterDocument(mDoc);
                            Hole.setDocumentDefaults();
                        
                            
                            Hole.Origin = new gPoint(mCollarEasting, mCollarNorthing, mCollarRL);
                            Hole.ZOffset = mCollarRL;
                            Hole.Colour.SystemColor = Color.White;
                            Hole.Colour.IsForGround = true;
                            // A zero radius means no hole outline is drawn. Only the origin
                            // position matters for a dummy.
                            Hole.Radius = 0.0;
                            Hole.IconType = eHoleIconType.Circle;
                            Hole.HoleDropType = eHoleDropType.Dip;
                            Hole.HoleBearing = 0.0;
                            Hole.HoleDrop = 0.0;
                            Hole.HoleLength = 0.0;
                            Hole.IsDummyHole = true;

                            Hole.ProductData.ProductRangeId = "";
                            Hole.ProductData.ProductTypeId = "";
                            Hole.ProductData.ProductId = "";

                            // New holes go on the default Holes layer, looked up by the enum's
                            // name.
                            Hole.Layer = mDoc.Layers.FindName(Globals.classLayers.eDefaultLayer.Holes.ToString());

                            // In electronic documents the firing times start at zero, so no stale
                            // timing is carried in.
                            if (docSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic)
                            {
                                Hole.HoleFiringTime = 0;
                                Hole.HoleFiringCompletionTime = 0;
                                Hole.SurfaceFiringTime = 0;
                            }

                            // Dummy holes are added without AddRelatedObjects, so no related
                            // objects are created for them.
                            mDoc.ActiveLayOut.Entities.AddItem(Hole);
                        }
                        else
                        {
                            Hole = new bpHole();
                            Hole.InitializeProperties();
                            Hole.SetUnRegisterDocument(mDoc);
                            Hole.setDocumentDefaults();

                            try
                            {
                                // This default colour is replaced by SetHoleIconTypeAndColour
                                // below. The try keeps a usable colour if the conversion throws.
                                Hole.Colour.SystemColor = Color.FromArgb(ActiveDocumentSettings.DocumentSettings.DefaultHoleColour);
                            }
                            catch
                            {
                                Hole.Colour.SystemColor = Color.White;
                            }

                            Hole.Origin = new gPoint(mCollarEasting, mCollarNorthing, mCollarRL);
                            Hole.ZOffset = mCollarRL;
                            Hole.Diameter = mHoleDiameter;
                            // This default icon is also replaced by SetHoleIconTypeAndColour,
                            // according to HoleIconSelectionType.
                            Hole.IconType = ( eHoleIconType ) ActiveDocumentSettings.DocumentSettings.DefaultHoleIcon;
                            Hole.HoleId = mHoleID;
                            Hole.HoleDropType = ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType;
                            Hole.HoleBearing = mHoleBearing;
                            Hole.HoleDrop = mHoleDrop;
                            Hole.HoleLength = mHoleLength;
                            Hole.IsDummyHole = false;

                            // Assigning default product data to holes ( if a default product has been selected )

                            SetHoleIconTypeAndColour(Hole);

                            // Override white hole colours to force them to use foreground
                            // colours, where they disappear on a white background
                            if (Hole.Colour.SystemColor.ToArgb() == Color.White.ToArgb())
                            {
                                Hole.Colour.IsForGround = true;
                            }

                            // A default product is assigned only in non-electric documents that
                            // have one selected. Otherwise the three product IDs are cleared, so
                            // no product carries over from setDocumentDefaults.
                            if ((docSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceNonElectric) &&
                                (ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductId != string.Empty))
                            {
                                Hole.ProductData.ProductRangeId = ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductRangeId;
                                Hole.ProductData.ProductTypeId = ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductTypeId;
                                Hole.ProductData.ProductId = ActiveDocumentSettings.DocumentSettings.DefaultHoleDefaultProductId;
                            }
                            else
                            {
                                Hole.ProductData.ProductRangeId = "";
                                Hole.ProductData.ProductTypeId = "";
                                Hole.ProductData.ProductId = "";
                            }

                            Hole.Layer = mDoc.Layers.FindName(Globals.classLayers.eDefaultLayer.Holes.ToString());

                            if (docSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic)
                            {
                                Hole.HoleFiringTime = 0;
                                Hole.HoleFiringCompletionTime = 0;
                                Hole.SurfaceFiringTime = 0;
                            }

                            mDoc.ActiveLayOut.Entities.AddItem(Hole);

                            // Related objects are added after the hole has joined the layout's
                            // entities, giving them a registered hole to attach to.
                            Hole.AddRelatedObjects(mDoc, null);
                        }
                    }
                }
                catch
                {
                }
            }
            
            // Always true once the loop ends, because row failures are swallowed above.
            return result;
        }
        
        /// <summary>
        /// Returns true when any bpHole among the document's model entities lies within
        /// testDiameter of the point. For a diameter of 0.089, a hole 0.05 away is a duplicate and
        /// one 0.1 away is not. With a diameter of 0 no hole is ever a duplicate, because a
        /// distance can't be below zero.
        /// </summary>
        Boolean CheckForDuplicateHoles(double X,double Y,double Z,double testDiameter)
        {
            Boolean result = false;

            gPoint colCollar = new gPoint(X, Y, Z);

            foreach (vdFigure entCurrent in mDoc.Model.Entities)
            {
                if (entCurrent is bpHole)
                {
                    bpHole currentHole = (bpHole)entCurrent;
                    
                    // The distance is measured in 3D, so holes at the same plan position but
                    // different RLs further apart than the diameter are not treated as duplicates.
                    if (currentHole.Origin.Distance3D(colCollar) < testDiameter)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Overwrites the icon and colour of a real hole according to HoleIconSelectionType. Range
        /// mode reads HoleDrop, so it has to be called after the drop is set.
        /// </summary>
        void SetHoleIconTypeAndColour(bpHole hole)
        {
            // Default mode reads the document settings again, so any icon or colour chosen in the
            // dialog is ignored.
            if (mHoleIconSelectionType == DrillPatternImport.eHoleIconSelectionType.Default)
            {
                hole.IconType = (eHoleIconType)ActiveDocumentSettings.DocumentSettings.DefaultHoleIcon;

                try
                {
                    // The try keeps a usable colour (white) if converting the stored integer
                    // throws.
                    hole.Colour.SystemColor = Color.FromArgb(ActiveDocumentSettings.DocumentSettings.DefaultHoleColour);
                }
                catch
                {
                    hole.Colour.SystemColor = Color.White;
                }
            }
            else if (mHoleIconSelectionType == DrillPatternImport.eHoleIconSelectionType.Selected)
            {
                // use selected icon type and selected colour

                hole.IconType = mHoleIconType;
                // The colour is taken as set, so a selected white colour is then turned into
                // foreground by the callers.
                hole.Colour.SystemColor = mHoleColour;
            }
            else
            {
                // use dip ranges

                hole.IconType = mHoleIconType;
                hole.Colour.SystemColor = mHoleColour;

                // Bounds are inclusive and the first match wins. With ranges [0,30] and [30,60], a
                // drop of 30 takes the first range's icon and colour.
                for (int i = 0; i < mHoleAngleRangeList.Count; i++)
                {
                    if (hole.HoleDrop >= mHoleAngleRangeList[i].RangeStart &&
                        hole.HoleDrop <= mHoleAngleRangeList[i].RangeEnd)
                    {
                        hole.IconType = mHoleAngleRangeList[i].IconType;
                        hole.Colour.SystemColor = mHoleAngleRangeList[i].HoleColour;
                        break;
                    }
                }
            }
        }

        Double ConvertAngularStringToData(string angleString)
        {
            Double result = 0.0;
        
            // Trimming first stops leading or trailing spaces from being read as the
            // degrees-minutes-seconds form.
            angleString = angleString.Trim();
            
            if (angleString.Contains(" "))
            {
                string[] angleParts = angleString.Split(' ');

                if (angleParts.Length == 3)
                {
                    Double angleDegrees = Convert.ToDouble(angleParts[0]);
                    Double angleMinutes = Convert.ToDouble(angleParts[1]);
                    Double angleSeconds = Convert.ToDouble(angleParts[2]);

                    result = angleDegrees + angleMinutes / 60 + (angleSeconds / 60) / 60;
                }
                else
                {
                    throw new System.Exception(global::BLASTPlanSystem.Properties.Resources.DPImportErrNoAngleStringErr);
                }
            }
            else
            {
                // Without a space the whole string is a decimal value, such as "45.51".
                result = System.Convert.ToDouble( angleString );
            }
        
        	return result;
        }

        /// <summary>
        /// Converts an imported drop into the document's convention using mAngleType, then folds
        /// the result into [-180, 180]. Under Angle, Up maps x to 180 - x, HorizontalPositiveDown
        /// to 90 - x and HorizontalPositiveUp to 90 + x, and Down is unchanged. Under Dip, Up maps
        /// x to x - 90, Down to 90 - x and HorizontalPositiveUp to -x, and HorizontalPositiveDown
        /// is unchanged.
        /// </summary>
        Double ConvertAngleStringToData(string angleString)
        {
            Double result = ConvertAngularStringToData(angleString);
        
            // The vertical elevation ranges from 0 to 90 or alternatively from 0 (down) to -90 (up)
            // in Dip (Side Angle) convention.

            if (ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == eHoleDropType.Angle)
            {
                // In an Angle document with the zero at Up, an input of 150 becomes 180 - 150 =
                // 30.
                if (mAngleType == GlobalDefines.eImportHoleAngleZero.Up)
                    result = ( 180.0 - result ) % 360.0;
                else if (mAngleType == GlobalDefines.eImportHoleAngleZero.HorizontalPositiveDown)
                    result = (90.0 - result) % 360.0;
                else if (mAngleType == GlobalDefines.eImportHoleAngleZero.HorizontalPositiveUp)
                    result = ( 90.0 + result ) % 360.0;
            }
            else if (ActiveDocumentSettings.DocumentSettings.DefaultHoleDropType == eHoleDropType.Dip)
            {
                // In a Dip document with the zero at Down, an input of 30 becomes 90 - 30 = 60.
                // With the zero at Up, an input of 10 becomes -80.
                if (mAngleType == GlobalDefines.eImportHoleAngleZero.Up)
                    result = ( result - 90.0 ) % 360.0;
                else if (mAngleType == GlobalDefines.eImportHoleAngleZero.Down)
                    result = ( 90.0 - result ) % 360.0;
                else if (mAngleType == GlobalDefines.eImportHoleAngleZero.HorizontalPositiveUp)
                    result = (-result) % 360.0;
            }

            // The C# remainder keeps the sign, so values lie strictly between -360 and 360 and one
            // correction is enough. 270 becomes -90, and -200 becomes 160.
            if (result > 180.0)
                result -= 360.0;
            else if (result < -180.0)
                result += 360.0;
        
        	return result;
        }
        
        /// <summary>
        /// Parses the bearing like any angle and takes the remainder by 360. 370 gives 10, while
        /// -30 stays -30 because the remainder keeps the sign.
        /// </summary>
        Double ConvertBearingStringToData(string angleString)
        {
            return ConvertAngularStringToData(angleString) % 360.0;
        }

        #endregion private methods

        #region ### CSV Conversion ###

        /// <summary>
        /// Loads a stream into the import target for the current DataType. In survey mode, each
        /// line's delimited fields go into mDataTable from Range.Left and Range.Top, growing rows
        /// and columns as needed and stopping past Range.Bottom and Range.Right. In BLASTPLAN mode
        /// the stream is parsed into the staging dataset and validated, and Range is not read.
        /// Rectangle is a value type, so the range fixes below stay local.
        /// </summary>
        public void CSV2Contents(Stream Data, Char CSVChar, Rectangle Range)
        {
            // This branch writes to mDataGrid, so it needs the grid-taking constructor.
            if (mDataType != eCSVDataImportType.BLASTPLANImport)
            {
                List<String> fileMemPointer = null;

                Int32 currRow, currCol, newLine;
                String dataValue = string.Empty;
                String dataLine = string.Empty;

                // Set the Default Range.
                if (Range.Top < 0)
                    Range.Y = 0;

                // A negative start column is clamped to 0, just as a negative start row is.
                if (Range.Left < 0)
                    Range.X = 0;

                // A range whose bottom is above its top becomes unbounded downwards: Height 9999
                // from the top.
                if (Range.Bottom < Range.Top)
                    Range.Height = MAX_IMPORT_ROWS;

                // Likewise a range whose right edge is left of its left edge becomes 9999 columns
                // wide.
                if (Range.Right < Range.Left)
                    Range.Width = MAX_IMPORT_ROWS;

                try
                {
                    // Create Memory based Line Caches for Better Performance
                    fileMemPointer = new List<string>();

                    // Read in the Data File.
                    Data.Seek(0, SeekOrigin.Begin);

                    // The whole file is read into memory before any cell is written. Blank lines
                    // are kept, so each grid row stays tied to its file line.
                    using (StreamReader sr = new StreamReader(Data))
                    {
                        String sString;

                        do
                        {
                            sString = sr.ReadLine();

                            if (sString != null)
                            {
                                fileMemPointer.Add(sString);
                            }
                        }
                        while (sString != null);
                    }

                    // Add the Required Rows / Column.
                    newLine = Range.Top;
                    // This first pass creates the rows and columns the data needs and writes the
                    // cells.
                    for (currRow = 0; currRow < fileMemPointer.Count; currRow++)
                    {
                        // HANDLE MAXIMUM BUTFFER
                        if (newLine > Range.Bottom)
                            break;

                        // Rows are added only when the target index is past the end, so rows
                        // already in the table are overwritten.
                        if ((newLine) >= mDataTable.Rows.Count)
                            mDataTable.Rows.Add(mDataTable.NewRow());

                        currCol = Range.Left;
                        // A delimiter is appended so that the last field also ends in one. "1,2,3"
                        // becomes "1,2,3," and yields three fields, while an empty line becomes
                        // "," and yields none.
                        dataLine = fileMemPointer[currRow] + CSVChar;

                        // The loop stops once one character or fewer remains. A trailing empty
                        // field is therefore not stored: "1,," yields only "1" and "".
                        while ((currCol <= Range.Right) && (dataLine.Length > 1))
                        {
                            // HANDLE COL ADD
                            if (currCol >= mDataTable.Columns.Count)
                            {
                                // A new column is added as soon as a line reaches past the current
                                // width, so the table is as wide as the widest line within range.
                                mDataTable.Columns.Add();
                                // bound anew: Mono's grid takes up a column added to its table only on a new binding
                                mDataGrid.DataSource = null;
                                mDataGrid.DataSource = mDataTable;
                                // The new column shows no caption until DisplayHeaders assigns
                                // role captions.
                                mDataGrid.Columns[mDataGrid.Columns.Count - 1].HeaderText = "";
                            }

                            // The field is the text before the next delimiter. No quoting is
                            // honoured, so a delimiter inside a value splits it.
                            dataValue = dataLine.Substring(0, dataLine.IndexOf(CSVChar));

                            // OR IF IT CONTAINS A COMMA AND THE LEADING CHARACTER OF
                            // THAT COMMA IS NOT A CSV CHARACTER THEN ALSO INCLUDE
                            // THE ENITRE CELL AS IS

                            if ((dataValue != string.Empty) && (dataValue[0] != CSVChar))
                            {
                                // Fields are stored as strings, and ImportSurveyData converts them
                                // later.
                                mDataTable.Rows[newLine][currCol] = dataValue;
                                currCol++;
                            }
                            else if (dataValue == string.Empty)
                            {
                                // Empty fields also take a column, so later fields keep their
                                // positions: "a,,c" fills columns with "a", "" and "c".
                                mDataTable.Rows[newLine][currCol] = dataValue;
                                currCol++;
                            }

                            // Drops the field and its delimiter and continues with the rest of the
                            // line.
                            if (dataLine.Length >= (dataLine.IndexOf(CSVChar) + 1))
                                dataLine = dataLine.Substring(dataLine.IndexOf(CSVChar) + 1);
                            else
                                dataLine = string.Empty;
                        }

                        newLine++;
                    }

                    // This time populate the data with data
                    newLine = Range.Top;

                    // Second pass over the same lines and range. It writes the cells again and
                    // numbers each grid row header.
                    for (currRow = 0; currRow < fileMemPointer.Count; currRow++)
                    {
                        // Handle overflow
                        if (newLine > Range.Bottom)
                            break;

                        currCol = Range.Left;

                        dataLine = fileMemPointer[currRow] + CSVChar;

                        while ((currCol <= Range.Right) && (dataLine.Length > 1))
                        {
                            dataValue = dataLine.Substring(0, dataLine.IndexOf(CSVChar));

                            // OR IF IT CONTAINS A COMMA AND THE LEADING CHARACTER OF
                            // THAT COMMA IS NOT A CSV CHARACTER THEN ALSO INCLUDE
                            // THE ENITRE CELL AS IS

                            if ((dataValue != string.Empty) && (dataValue[0] != CSVChar))
                            {
                                mDataTable.Rows[newLine][currCol] = dataValue;
                                currCol++;
                            }
                            else if (dataValue == string.Empty)
                            {
                                mDataTable.Rows[newLine][currCol] = dataValue;
                                currCol++;
                            }

                            if (dataLine.Length >= (dataLine.IndexOf(CSVChar) + 1))
                                dataLine = dataLine.Substring(dataLine.IndexOf(CSVChar) + 1);
                            else
                                dataLine = string.Empty;
                        }

                        // The row header shows the 1-based file line, so the first line is
                        // labelled "1".
                        mDataGrid.Rows[newLine].HeaderCell.Value = ( currRow + 1 ).ToString();

                        newLine++;
                    }
                }
                finally
                {
                    // Releases the cached lines whether or not loading threw.
                    fileMemPointer.Clear();
                }
            }
            else
            {
                // Validation runs only when every line parsed. Its failures are reported by
                // message box, and nothing is returned to the caller here.
                if ( ImportBLASTPLANFormatDataToDataset(Data, mDrillPatternDataSet))
                {
                    ValidateBLASTPLANFormatDataset(mDoc, mDrillPatternDataSet);
                }
                    
            }
        }
        
        /// <summary>
        /// Clears the grid, loads the whole file with the chosen Delimiter, labels mapped columns
        /// and sizes them. Both grids' layouts are suspended throughout. Returns false after a
        /// message box if opening, parsing or labelling throws, and rows already written then stay
        /// in the grid.
        /// </summary>
        public Boolean LoadDataFileToGrid(String fileName)
        {
            Boolean result = false;
            
            Rectangle Range = new Rectangle();

            // Pause / Suspend
            mDataGrid.SuspendLayout();
            // mUltraGrid is dereferenced here, so this method needs the grid-taking constructor
            // with both grids supplied.
            mUltraGrid.SuspendLayout();

            try
            {
                // Clear the DataGrid Cells
                ClearGridCells();

                // Specify Which Columns and Rows
                Range.Y = 0;
                Range.X = 0;
                // Height and Width of -1 put Bottom and Right before Top and Left, which
                // CSV2Contents widens to 9999, covering rows and columns 0 through 9999.
                Range.Height = -1;
                Range.Width = -1;

                try
                {
                    // Open Data File

                    FileStream dataStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                    try
                    {
                        // Load the Data Filr
                        CSV2Contents(dataStream, Delimiter, Range);
                    }
                    finally
                    {
                        dataStream.Close();
                    }

                    // Labels come after loading, because the grid columns exist only once
                    // CSV2Contents has added them.
                    DisplayHeaders();

                    AdjustColumnWidths();
                    
                    result = true;
                }
                catch 
                {
                    MessageBox.Show(global::BLASTPlanSystem.Properties.Resources.DPImportErrFileOpenErrMsg);
                    
                    result = false;
                }

            }
            finally
            {
                // Finish
                mDataGrid.ResumeLayout();
                // Layouts are resumed in the finally, so the grids redraw even when loading
                // failed.
                mUltraGrid.ResumeLayout();
            }
        
            return result;
        }
        
        #region ### Grid Utils ###

        /// <summary>
        /// In survey mode, empties the table down to a single blank column bound to the grid. In
        /// BLASTPLAN mode, empties the four staging tables.
        /// </summary>
        public void ClearGridCells()
        {
            if (mDataType != eCSVDataImportType.BLASTPLANImport)
            {

                // DataTable.Clear removes every row, so the loop below finds no rows to blank.
                mDataTable.Clear();

                for (int y = 0; y < mDataTable.Rows.Count; y++)
                {
                    for (int x = 0; x < mDataTable.Columns.Count; x++)
                    {
                        mDataTable.Rows[y][x] = string.Empty;
                    }
                }

                // Columns are rebuilt from one, so a shorter next file leaves no stale empty
                // columns.
                mDataTable.Columns.Clear();
                mDataTable.Columns.Add();
                // bound anew: Mono's grid takes up a column added to its table only on a new binding
                mDataGrid.DataSource = null;
                mDataGrid.DataSource = mDataTable;
                mDataGrid.Columns[mDataGrid.Columns.Count - 1].HeaderText = "";
            }
            else
            {
                // Child tables are cleared before their parents, so no hole or deck row is removed
                // while deck or primer rows relating to it remain.
                mDrillPatternDataSet.BPHoleDeckPrimer.Clear();
                mDrillPatternDataSet.BPHoleDeck.Clear();
                mDrillPatternDataSet.BPHole.Clear();
                mDrillPatternDataSet.BPZTimingZone.Clear();

            }
        }

        /// <summary>
        /// Sizes each grid column to its widest cell or caption plus 20 pixels, with a minimum of
        /// 10, and sizes the row header area to its widest line number plus 50, with a minimum of
        /// 50. Cells are cast to String, which holds for values written by CSV2Contents. Does
        /// nothing in BLASTPLAN mode.
        /// </summary>
        public void AdjustColumnWidths()
        {
            if (mDataType != eCSVDataImportType.BLASTPLANImport)
            {

                Int32 Y, X, GridWidth, CellWidth;

                Graphics gdiGraph = this.mDataGrid.CreateGraphics();

                for (X = mDataTable.Columns.Count - 1; X >= 0; X--)
                {
                    GridWidth = 10;

                    for (Y = mDataTable.Rows.Count - 1; Y >= 0; Y--)
                    {
                        if (!mDataTable.Rows[Y].IsNull(X))
                        {
                            // Text measuring 35 pixels gives a width of 55. A null cell counts as
                            // 20.
                            CellWidth = (Int32)(Math.Ceiling(gdiGraph.MeasureString((String)mDataTable.Rows[Y][X], mDataGrid.Font).Width)) + 20;
                        }
                        else
                        {
                            CellWidth = 20;
                        }

                        if (CellWidth > GridWidth)
                            GridWidth = CellWidth;
                    }

                    // The caption is measured too, so a long role caption is never cut off by
                    // short data.
                    CellWidth = (Int32)(Math.Ceiling(gdiGraph.MeasureString(mDataGrid.Columns[X].HeaderText, mDataGrid.Font).Width)) + 20;
                    if (CellWidth > GridWidth)
                        GridWidth = CellWidth;

                    mDataGrid.Columns[X].Width = GridWidth;
                    // Sorting is disabled, so the grid rows stay in file order and the row headers
                    // keep matching their lines.
                    mDataGrid.Columns[X].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                GridWidth = 50;

                for (Y = 0; Y < mDataGrid.Rows.Count; Y++)
                {
                    if (mDataGrid.Rows[Y].HeaderCell.Value != null)
                    {
                        // A header of "1234" measuring 30 pixels needs 80. Rows without a header
                        // text count as 50.
                        CellWidth = (Int32)(Math.Ceiling(gdiGraph.MeasureString((String)mDataGrid.Rows[Y].HeaderCell.Value, mDataGrid.Font).Width)) + 50;
                    }
                    else
                    {
                        CellWidth = 50;
                    }


                    if (CellWidth > GridWidth)
                        GridWidth = CellWidth;
                }

                mDataGrid.RowHeadersWidth = GridWidth;
            }
        }

        /// <summary>
        /// Returns true when the collar pair or the toe pair is fully mapped. Either pair alone is
        /// enough, because ImportSurveyData can back-project the collar from the toe.
        /// </summary>
        public Boolean CheckGridColumnHeaders()
        {
            Boolean result = false;
        	
            if ((mCollarNorthingData != -1) && (mCollarEastingData != -1))
        	{
        		result = true;
        	}
        	
            if ((mToeNorthingData != -1) && (mToeEastingData != -1))
        	{
        		result = true;
        	}
        	
        	return result;
        }

        /// <summary>
        /// Writes each role's caption on the column whose index is mapped to it, blanks every other
        /// column and then resizes. Unmapped roles hold -1, which never equals a column index.
        /// </summary>
        public void DisplayHeaders()
        {
            if (mDataType != eCSVDataImportType.BLASTPLANImport)
            {
                // The corner cell labels the row headers as line numbers.
                mDataGrid.TopLeftHeaderCell.Value = global::BLASTPlanSystem.Properties.Resources.DPImportLineNumberTxt;

                foreach (DataGridViewColumn gridColumn in this.mDataGrid.Columns)
                {
                    // When two roles share one index, the first test in this chain wins. For
                    // example, a column mapped as both collar easting and bearing shows the collar
                    // easting caption.
                    if (gridColumn.Index == CollarEastingData)
                    {
                        gridColumn.HeaderText = CollarEastingHeader;
                    }
                    else
                    {
                        if (gridColumn.Index == CollarNorthingData)
                        {
                            gridColumn.HeaderText = CollarNorthingHeader;
                        }
                        else
                        {
                            if (gridColumn.Index == CollarRLData)
                            {
                                gridColumn.HeaderText = CollarRLHeader;
                            }
                            else
                            {
                                if (gridColumn.Index == ToeEastingData)
                                {
                                    gridColumn.HeaderText = ToeEastingHeader;
                                }
                                else
                                {
                                    if (gridColumn.Index == ToeNorthingData)
                                    {
                                        gridColumn.HeaderText = ToeNorthingHeader;
                                    }
                                    else
                                    {
                                        if (gridColumn.Index == ToeRLData)
                                        {
                                            gridColumn.HeaderText = ToeRLHeader;
                                        }
                                        else
                                        {
                                            if (gridColumn.Index == LengthData)
                                            {
                                                gridColumn.HeaderText = LengthHeader;
                                            }
                                            else
                                            {
                                                if (gridColumn.Index == DiameterData)
                                                {
                                                    gridColumn.HeaderText = DiameterHeader;
                                                }
                                                else
                                                {
                                                    if (gridColumn.Index == AngleData)
                                                    {
                                                        gridColumn.HeaderText = AngleHeader;
                                                    }
                                                    else
                                                    {
                                                        if (gridColumn.Index == BearingData)
                                                        {
                                                            gridColumn.HeaderText = BearingHeader;
                                                        }
                                                        else
                                                        {
                                                            if (gridColumn.Index == IDData)
                                                            {
                                                                gridColumn.HeaderText = IDHeader;
                                                            }
                                                            else
                                                            {
                                                                // Clears captions left over from an earlier mapping
                                                                // on columns that now have no role.
                                                                gridColumn.HeaderText = "";
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Resizing comes after labelling, because AdjustColumnWidths measures the
                // captions.
                this.AdjustColumnWidths();
            }
        }

        /// <summary>
        /// Sets every role index to -1, meaning unmapped. Every import test in this class treats -1
        /// as "not present".
        /// </summary>
        public void ResetHeaders()
        {
            mCollarNorthingData = -1;
            mCollarEastingData = -1;
            mCollarRLData = -1;
            mToeNorthingData = -1;
            mToeEastingData = -1;
            mToeRLData = -1;
            mAngleData = -1;
            mBearingData = -1;
            mDiameterData = -1;
            mLengthData = -1;
            mIDData = -1;
        }
        #endregion ### Grid Utils ###
        #endregion ### CSV Conversion ###

        #region ### BLASTPLAN Import Format Support ###

        /// <summary>
        /// Peeks at a BLASTPLAN file and reports which document type it was written for. The type
        /// is taken from the first deck line: 0 means non-electric and any other value electronic.
        /// Returns None when the file has no deck lines and null when parsing fails, after the
        /// parser's message boxes. The file stays open only within the using block.
        /// </summary>
        public static Globals.GlobalDefines.eDocumentType? GetBLASTPLANFormatDocumentType(string file)
        {
            // Open Data File
            using (FileStream dataStream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                global::BLASTPlanSystem.Datasets.DSDrillPatternImport theDataSet = new BLASTPlanSystem.Datasets.DSDrillPatternImport();
                // A fresh dataset is used, so peeking leaves the instance's staging data
                // untouched.
                if (ImportBLASTPLANFormatDataToDataset(dataStream, theDataSet))
                {
                    global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckRow theRow = null;
                    // Rows[0] is the first deck row in file order, so only that deck decides the
                    // type.
                    if (theDataSet.BPHoleDeck.Rows.Count > 0)
                    {
                        theRow = theDataSet.BPHoleDeck.Rows[0] as global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckRow;
                    }

                    if (theRow != null)
                    {
                        return theRow.DocumentType == 0 ? global::BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceNonElectric : global::BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.SurfaceElectronic;
                    }
                    else
                    {
                        return global::BLASTPlanSystem.Globals.GlobalDefines.eDocumentType.None;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Splits the stream into lines and hands each one to the parser for its record letter.
        /// Parsing stops at the first failing line and returns false, and rows added before that
        /// line stay in the dataset. Lines holding only whitespace are skipped. The dataset is not
        /// cleared here, so callers that reload clear it first.
        /// </summary>
        public static Boolean ImportBLASTPLANFormatDataToDataset(Stream dataStream, global::BLASTPlanSystem.Datasets.DSDrillPatternImport dataSet)
        {
            Boolean result = true;

            // Create memory buffer to process the data.
            List<String> fileMemPointer = new List<String>();

            // Read in the Data File.
            dataStream.Seek(0, SeekOrigin.Begin);

            using (StreamReader sr = new StreamReader(dataStream))
            {
                String sString;

                do
                {
                    sString = sr.ReadLine();

                    if ((sString != null) && (sString.Trim().Length > 0))
                    {
                        fileMemPointer.Add(sString);
                    }
                }
                while (sString != null);
            }

            if (fileMemPointer.Count > 0)
            {
                int lineCount = 0;

                foreach (string nLine in fileMemPointer)
                {
                    // Fields are split on commas with no quoting, so a comma inside a zone name or
                    // hole ID shifts every later field.
                    string[] nLineParts = nLine.Split(',');

                    Boolean currentLineResult = false;
                    // Split always returns at least one element, so in practice this rejects lines
                    // whose first field is empty, such as ",H,1".
                    if ((nLineParts.Length > 0) && (nLineParts[0].Length > 0))
                    {
                        // Only the first character decides the record type, so "Hole,0,..." is
                        // read as an H line.
                        switch (nLineParts[0][0])
                        {
                            case BP_IMPORT_Z_TIMING_ZONE_LINE_HEADER:
                                currentLineResult = ImportBPZTimingZoneToDataset(nLineParts, dataSet);
                                break;
                            case BP_IMPORT_HOLE_LINE_HEADER:
                                currentLineResult = ImportBPHoleToDataset(nLineParts, dataSet);
                                break;
                            case BP_IMPORT_HOLE_DECK_LINE_HEADER:
                                currentLineResult = ImportBPHoleDeckToDataset(nLineParts, dataSet);
                                break;
                            case BP_IMPORT_HOLE_DECK_PRIMER_LINE_HEADER:
                                currentLineResult = ImportBPHoleDeckPrimerToDataset(nLineParts, dataSet);
                                break;
                            default:
                                // Any other leading letter stops the whole import with a message.
                                MessageBox.Show(global::BLASTPlanSystem.Properties.Resources.DPImportErrUnknowStartColDesc);
                                currentLineResult = false;
                                break;
                        }
                    }
                    else
                    {
                        MessageBox.Show(global::BLASTPlanSystem.Properties.Resources.DPImportErrInvalidDataLineSplitFormat);
                        currentLineResult = false;
                    }

                    // The first failure ends the loop, so at most one error is reported for each
                    // import.
                    if (!currentLineResult)
                    {
                        result = false;
                        break;
                    }

                    lineCount++;
                }
            }

            return result;
        }

        /// <summary>
        /// Parses a Z line into a BPZTimingZone row: field 1 is the zone ID (Int64), field 2 a
        /// non-blank name that is trimmed, and fields 3 to 5 red, green and blue in 0 to 255. For
        /// example, "Z,3,Front,255,0,0". Extra trailing fields are ignored. Every field is checked
        /// even after an error, and the message names the last failing field. Returns false after a
        /// message box.
        /// </summary>
        static Boolean ImportBPZTimingZoneToDataset(
            string[] data,
            global::BLASTPlanSystem.Datasets.DSDrillPatternImport dataSet)
        {

            Boolean result = true;
            String currentZTimingZoneProcessing = string.Empty;

            // Six fields include the Z letter itself at index 0.
            if (data.Length >= BP_IMPORT_Z_TIMING_ZONE_LINE_FIELD_COUNT)
            {
                global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPZTimingZoneRow newRow = dataSet.BPZTimingZone.NewBPZTimingZoneRow();
                for (int colCount = 1; colCount < BP_IMPORT_Z_TIMING_ZONE_LINE_FIELD_COUNT; ++colCount)
                {
                    switch (colCount)
                    {
                        case 1:
                            {
                                Int64 longVal = 0;
                                // The ID goes through Int64.TryParse, so "3.0" or an empty field
                                // is rejected.
                                if (!Int64.TryParse(data[colCount], out longVal))
                                {
                                    currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneInvalid;
                                    result = false;
                                }
                                else
                                {
                                    newRow.ZTimingZoneId = longVal;
                                }

                                break;
                            }
                        case 2:
                            {
                                // Whitespace-only names are rejected, and stored names have their
                                // surrounding spaces removed.
                                if ((data[colCount].Length > 0) && (data[colCount].Trim().Length > 0))
                                {
                                    newRow.ZTimingZoneName = data[colCount].Trim();
                                }
                                else
                                {
                                    currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneNameEmpty;
                                    result = false;
                                }

                                break;
                            }
                        case 3:
                            {
                                Int32 intVal = 0;
                                if (!Int32.TryParse(data[colCount], out intVal))
                                {
                                    currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneRedColour;
                                    result = false;
                                }
                                else
                                {
                                    // The range check keeps the value a valid colour component for
                                    // Color.FromArgb when zones are created. 256 is refused.
                                    if ((intVal < 0) || (intVal > 255))
                                    {
                                        currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneRedColour;
                                        result = false;
                                    }
                                    else
                                    {
                                        newRow.ColourR = intVal;
                                    }
                                }
                                break;
                            }
                        case 4:
                            {
                                Int32 intVal = 0;
                                if (!Int32.TryParse(data[colCount], out intVal))
                                {
                                    currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneGreenColour;
                                    result = false;
                                }
                                else
                                {
                                    if ((intVal < 0) || (intVal > 255))
                                    {
                                        currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneGreenColour;
                                        result = false;
                                    }
                                    else
                                    {
                                        newRow.ColourG = intVal;
                                    }
                                }
                                break;
                            }
                        case 5:
                            {
                                Int32 intVal = 0;
                                if (!Int32.TryParse(data[colCount], out intVal))
                                {
                                    currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneBlueColour;
                                    result = false;
                                }
                                else
                                {
                                    if ((intVal < 0) || (intVal > 255))
                                    {
                                        currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneBlueColour;
                                        result = false;
                                    }
                                    else
                                    {
                                        newRow.ColourB = intVal;
                                    }
                                }
                                break;
                            }
                        default:
                            break;
                    }
                }

                if (result)
                {
                    try
                    {
                        // Adding can throw when the dataset rejects the row, which is reported as
                        // a duplicate zone.
                        dataSet.BPZTimingZone.Rows.Add(newRow);
                    }
                    catch
                    {
                        currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneDuplicate;
                        result = false;
                    }
                }

            }
            else
            {
                currentZTimingZoneProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportErrZTimingZoneNotEnoughColumns;
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(global::BLASTPlanSystem.Properties.Resources.DPImportErrImportFailure + currentZTimingZoneProcessing);
            }

            return result;
        }

        /// <summary>
        /// Parses an H line into a BPHole row. The fields are hole number, hole ID, flags,
        /// position, length and diameter unit codes (Int32), then collar XYZ, toe XYZ, bearing,
        /// drop angle, length and diameter (Double). Numbers follow the current culture. Every
        /// field is checked even after an error, the row is added only if all parse, and any
        /// failure shows one generic invalid-hole message and returns false.
        /// </summary>
        static Boolean ImportBPHoleToDataset(
            string[] data,
            global::BLASTPlanSystem.Datasets.DSDrillPatternImport dataSet)
        {

            Boolean result = true;
            String currentHoleProcessing = string.Empty;
            Double dblVal = 0;
            Int32 intVal = 0;

            // Seventeen fields include the H letter at index 0.
            if (data.Length >= BP_IMPORT_HOLE_LINE_FIELD_COUNT)
            {
                global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleRow newRow = dataSet.BPHole.NewBPHoleRow();
                for (int colCount = 1; colCount < BP_IMPORT_HOLE_LINE_FIELD_COUNT; ++colCount)
                {
                    switch (colCount)
                    {
                        case 1:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.HoleNumber = intVal;
                            }
                            break;
                        case 2:
                            // The hole ID is not validated and may be empty. Charge standard names
                            // built from it then read "CS--" followed by the number.
                            newRow.HoleId = data[colCount].Trim();
                            break;
                        case 3:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                // Bit 0x01 of Flags is read later, when the drop angle is
                                // converted.
                                newRow.Flags = intVal;
                            }

                            break;
                        case 4:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                // Unit codes are stored raw here. ValidateBLASTPLANFormatDataset
                                // turns them into conversion factors.
                                newRow.PosUnits = intVal;
                            }

                            break;
                        case 5:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.LenUnits = intVal;
                            }

                            break;
                        case 6:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.DiaUnits = intVal;
                            }

                            break;
                        case 7:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.CollarX = dblVal;
                            }
                            break;
                        case 8:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.CollarY = dblVal;
                            }
                            break;
                        case 9:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.CollarZ = dblVal;
                            }
                            break;
                        case 10:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.ToeX = dblVal;
                            }
                            break;
                        case 11:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.ToeY = dblVal;
                            }
                            break;
                        case 12:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.ToeZ = dblVal;
                            }
                            break;
                        case 13:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.HoleBearing = dblVal;
                            }
                            break;
                        case 14:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.HoleDropAngle = dblVal;
                            }
                            break;
                        case 15:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.HoleLength = dblVal;
                            }
                            break;
                        case 16:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.HoleDiameter = dblVal;
                            }
                            break;
                        default:
                            break;
                    }
                }

                if (result)
                {
                    try
                    {
                        // Adding can throw when the dataset rejects the row, for example because
                        // of a repeated key, which is reported as invalid hole data.
                        dataSet.BPHole.Rows.Add(newRow);
                    }
                    catch
                    {
                        currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                        result = false;
                    }
                }

            }
            else
            {
                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidHoleImportData;
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(global::BLASTPlanSystem.Properties.Resources.DPImportHoleImportFailure + currentHoleProcessing);
            }

            return result;
        }
        /// <summary>
        /// Parses a D line into a BPHoleDeck row. The fields are hole number, deck number, document
        /// type and deck type (Int32), explosive density (Double), Z timing zone ID (Int64),
        /// packaged diameter and deck length (Double), a floating flag that must be 0 or 1, and the
        /// primer count. Failures show one invalid-deck message and return false.
        /// </summary>
        static Boolean ImportBPHoleDeckToDataset(
            string[] data,
            global::BLASTPlanSystem.Datasets.DSDrillPatternImport dataSet)
        {

            Boolean result = true;
            String currentHoleProcessing = string.Empty;
            Int32 intVal = 0;
            Int64 longVal = 0;
            Double dblVal = 0;

            // Eleven fields include the D letter at index 0.
            if (data.Length >= BP_IMPORT_HOLE_DECK_LINE_FIELD_COUNT)
            {
                global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckRow newRow = dataSet.BPHoleDeck.NewBPHoleDeckRow();
                for (int colCount = 1; colCount < BP_IMPORT_HOLE_DECK_LINE_FIELD_COUNT; ++colCount)
                {
                    switch (colCount)
                    {
                        case 1:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.HoleNumber = intVal;
                            }
                            break;
                        case 2:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.DeckNumber = intVal;
                            }
                            break;
                        case 3:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                // GetBLASTPLANFormatDocumentType reads this value from the first
                                // deck line, where 0 means non-electric.
                                newRow.DocumentType = intVal;
                            }

                            break;
                        case 4:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.DeckType = intVal;
                            }

                            break;
                        case 5:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.DeckExplosiveDensity = dblVal;
                            }

                            break;
                        case 6:
                            // The zone ID is stored without checking that a matching Z line
                            // exists.
                            if (!Int64.TryParse(data[colCount], out longVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.DeckZTimingZoneId = longVal;
                            }

                            break;
                        case 7:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.PackagedExplosiveDiameter = dblVal;
                            }

                            break;
                        case 8:
                            if (!Double.TryParse(data[colCount], out dblVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                newRow.DeckLength = dblVal;
                            }

                            break;
                        case 9:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                // Only 0 and 1 are accepted, so "2" or "true" fails the line.
                                if (intVal == 0)
                                {
                                    newRow.DeckIsFloating = false;
                                }
                                else if (intVal == 1)
                                {
                                    newRow.DeckIsFloating = true;
                                }
                                else
                                {
                                    currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                    result = false;
                                }
                            }
                            break;
                        case 10:
                            if (!Int32.TryParse(data[colCount], out intVal))
                            {
                                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                                result = false;
                            }
                            else
                            {
                                // ValidateBLASTPLANFormatDataset later compares this count with
                                // the P lines actually attached to the deck.
                                newRow.DeckPrimerCount = intVal;
                            }

                            break;
                        default:
                            break;
                    }
                }

                if (result)
                {
                    try
                    {
                        // Adding can throw if the dataset rejects the row, for example when it
                        // does not match a hole row already loaded, which is reported as invalid
                        // deck data.
                        dataSet.BPHoleDeck.Rows.Add(newRow);
                    }
                    catch
                    {
                        currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                        result = false;
                    }
                }

            }
            else
            {
                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckImportData;
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(global::BLASTPlanSystem.Properties.Resources.DPImportHoleImportFailure + currentHoleProcessing);
            }

            return result;
        }
        /// <summary>
        /// Parses a P line into a BPHoleDeckPrimer row. The fields are hole number, deck number,
        /// primer position (Double), firing offset (Int32) and three product IDs kept as written,
        /// untrimmed. Failures show one invalid-primer message and return false.
        /// </summary>
        static Boolean ImportBPHoleDeckPrimerToDataset(
            string[] data,
            global::BLASTPlanSystem.Datasets.DSDrillPatternImport dataSet)
        {

            Boolean result = true;
            String currentHoleProcessing = string.Empty;
            Int32 intVal = 0;
            Double dblVal = 0;

            // Eight fields include the P letter at index 0.
            if (data.Length >= BP_IMPORT_HOLE_DECK_PRIMER_LINE_FIELD_COUNT)
            {
                global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckPrimerRow newRow = dataSet.BPHoleDeckPrimer.NewBPHoleDeckPrimerRow();
                for (int colCount = 1; colCount < BP_IMPORT_HOLE_DECK_PRIMER_LINE_FIELD_COUNT; ++colCount)
                {
                    switch (colCount)
                    {
                        case 1:
                            {
                                if (!Int32.TryParse(data[colCount], out intVal))
                                {
                                    currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckPrimerImportData;
                                    result = false;
                                }
                                else
                                {
                                    newRow.HoleNumber = intVal;
                                }
                            }

                            break;
                        case 2:
                            {
                                if (!Int32.TryParse(data[colCount], out intVal))
                                {
                                    currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckPrimerImportData;
                                    result = false;
                                }
                                else
                                {
                                    newRow.DeckNumber = intVal;
                                }
                            }

                            break;
                        case 3:
                            {
                                if (!Double.TryParse(data[colCount], out dblVal))
                                {
                                    currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckPrimerImportData;
                                    result = false;
                                }
                                else
                                {
                                    // A negative position is kept here. The charge standard
                                    // builder later turns it into the middle of the deck.
                                    newRow.PrimerPosition = dblVal;
                                }
                            }

                            break;
                        case 4:
                            {
                                if (!Int32.TryParse(data[colCount], out intVal))
                                {
                                    currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckPrimerImportData;
                                    result = false;
                                }
                                else
                                {
                                    newRow.ElectronicFiringOffset = intVal;
                                }
                            }

                            break;
                        case 5:
                            {
                                // The product IDs are copied verbatim, including any spaces around
                                // them.
                                newRow.ProductRangeId = data[colCount];
                            }

                            break;
                        case 6:
                            {
                                newRow.ProductTypeId = data[colCount];
                            }

                            break;
                        case 7:
                            {
                                newRow.ProductId = data[colCount];
                            }

                            break;
                        default:
                            break;
                    }
                }

                if (result)
                {
                    try
                    {
                        // Adding can throw if the dataset rejects the row, which is reported as
                        // invalid primer data.
                        dataSet.BPHoleDeckPrimer.Rows.Add(newRow);
                    }
                    catch
                    {
                        currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckPrimerImportData;
                        result = false;
                    }
                }

            }
            else
            {
                currentHoleProcessing = global::BLASTPlanSystem.Properties.Resources.DPImportInvalidDeckPrimerImportData;
                result = false;
            }

            if (!result)
            {
                MessageBox.Show(global::BLASTPlanSystem.Properties.Resources.DPImportHoleImportFailure + currentHoleProcessing);
            }

            return result;
        }

        /// <summary>
        /// Checks the parsed dataset against domain rules and fills in each hole's conversion
        /// factors. It stops at the first failure and shows it in a message box. Each hole's
        /// position, length and diameter unit codes are mapped to a factor by the file unit and the
        /// document's measurement units. Every deck's primer count has to match its primer lines,
        /// and the last hole's number has to equal the hole count minus one.
        /// </summary>
        Boolean ValidateBLASTPLANFormatDataset(
            global::VectorDraw.Professional.vdObjects.vdDocument doc,
            global::BLASTPlanSystem.Datasets.DSDrillPatternImport dataSet)
        {
            Boolean result = true;
            string dataErrorMessage = "";

            // We need to now check on a line by line basis that the data validates 
            // according to domain rules.

            global::BLASTPlanSystem.Globals.bpDocumentSettings docSettings = global::BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(doc);

            // Each unit check runs only while everything so far has passed, and a failure breaks
            // out of the loop at once.
            foreach (global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleRow holeRow in dataSet.BPHole.Rows)
            {
                if (result)
                {
                    try
                    {
                        // The factor depends on both the file unit and the document unit: a file
                        // in millimetres read into a metric document gets the millimetre-to-metre
                        // factor. A code that matches no case leaves the factor the row already
                        // held.
                        switch ((Globals.GlobalDefines.eBLASTPLANImportFormatConversionType)(holeRow.PosUnits))
                        {
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Metres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_M_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_M_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Millimetres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_MM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_MM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Centimetres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_CM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_CM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Kilometres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_KM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_KM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Feet:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_FT_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.PosUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_FT_TO_FEET;
                                    }
                                }
                                break;
                        }                        
                    }
                    catch
                    {
                        dataErrorMessage = "Invalid Position Units Type";
                        result = false;
                        break;
                    }
                }

                if (result)
                {
                    try
                    {
                        // Lengths have their own unit code, so a file can give positions in metres
                        // and lengths in feet.
                        switch ((Globals.GlobalDefines.eBLASTPLANImportFormatConversionType)(holeRow.LenUnits))
                        {
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Metres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_M_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_M_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Millimetres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_MM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_MM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Centimetres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_CM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_CM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Kilometres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_KM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_KM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Feet:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_FT_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.LenUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_FT_TO_FEET;
                                    }
                                }
                                break;
                        }
                    }
                    catch
                    {
                        dataErrorMessage = "Invalid Length Units Type";
                        result = false;
                        break;
                    }
                }

                if (result)
                {
                    try
                    {
                        // The diameter factor also scales packaged explosive diameters when decks
                        // are built.
                        switch ((Globals.GlobalDefines.eBLASTPLANImportFormatConversionType)(holeRow.DiaUnits))
                        {
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Metres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_M_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_M_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Millimetres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_MM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_MM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Centimetres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {

                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_CM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_CM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Kilometres:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_KM_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_KM_TO_FEET;
                                    }
                                }
                                break;
                            case global::BLASTPlanSystem.Globals.GlobalDefines.eBLASTPLANImportFormatConversionType.Feet:
                                {
                                    if (docSettings.MeasurementUnits == global::BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres)
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_FT_TO_METRE;
                                    }
                                    else
                                    {
                                        holeRow.DiaUnitsCvtFactor = BLASTPlanSystem.Globals.GlobalDefines.CONVERT_FT_TO_FEET;
                                    }
                                }
                                break;
                        }
                    }
                    catch
                    {
                        dataErrorMessage = "Invalid Diameter Units Type";
                        result = false;
                        break;
                    }
                }
            }

            if (result)
            {
                // Deck rules are checked only after every hole has passed its unit checks.
                foreach (global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckRow deckRow in dataSet.BPHoleDeck.Rows)
                {
                    if (result)
                    {
                        try
                        {
                            global::BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType deckType = (global::BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eDeckType)deckRow.DeckType;
                        }
                        catch
                        {
                            dataErrorMessage = "Invalid Deck Type";
                            result = false;
                            break;
                        }
                    }

                    if (result)
                    {
                        // A deck declaring 2 primers with only one matching P line fails here, as
                        // does a P line attached to a deck that declared 0.
                        if (deckRow.GetBPHoleDeckPrimerRows().Length != deckRow.DeckPrimerCount)
                        {
                            dataErrorMessage = "Deck Primer Count does not match Deck Primers";
                            result = false;
                            break;
                        }
                    }
                }
            }

            if (result)
            {
                // Only the last hole row is compared: with 5 holes it must carry number 4, so
                // numbering is expected to start at 0 and end at count - 1.
                if (dataSet.BPHole.Rows.Count > 0)
                {
                    global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleRow lastHoleRow =
                        (global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleRow)dataSet.BPHole.Rows[dataSet.BPHole.Rows.Count - 1];

                    if (lastHoleRow.HoleNumber != (dataSet.BPHole.Rows.Count - 1))
                    {
                        dataErrorMessage = "Hole Count does not match Hole Numbers";
                        result = false;
                    }
                }
            }

            if (!result)
            {
                // The message names just the first rule that failed.
                MessageBox.Show("Validation Failure - " + dataErrorMessage);
            }

            return result;
        }
        
        /// <summary>
        /// Builds document objects from a validated dataset. It creates one bpHole per H row,
        /// scaled by that row's conversion factors. For each hole with decks it creates a charge
        /// standard with a length rule, deck rules and primer rules in a scratch DSChargeStandard.
        /// The scratch rows are then either merged into the document's charge standards (with new
        /// IDs and renamed duplicates) or replace them outright. Finally the charge standard lookup
        /// is rebuilt for the document type and hole charge standards are recalculated.
        /// </summary>
        Boolean CreateObjectsFromBLASTPLANFormatDataset( VectorDraw.Professional.vdObjects.vdDocument doc,
            global::BLASTPlanSystem.Datasets.DSDrillPatternImport dataSet,
            Boolean overwriteChargeStandards)
        {
            Boolean result = true;

            // Get the document settings object.
            BLASTPlanSystem.Globals.bpDocumentSettings docSettings = BLASTPlanSystem.Globals.bpDocumentSettings.GetDocumentSettingsObject(doc);

            // The scratch dataset lets IDs and names be settled before anything reaches the
            // document's charge standards.
            global::BLASTPlanSystem.Datasets.DSChargeStandard chargeStandardDataset = new BLASTPlanSystem.Datasets.DSChargeStandard();

            long nextId = 0;
            long nextRuleId = 0;
            long nextRuleDeckId = 0;
            long nextRuleDeckPrimerId = 0;

            // When merging, the ID counters continue after the last existing row of each table.
            // With overwrite they start at 0, because the old tables are discarded.
            if (!overwriteChargeStandards)
            {
                // Determine the next index to parse the old charge standards with
                if (docSettings.ChargeStandardDataset.ChargeStandard.Rows.Count > 0)
                {
                    global::BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow lastRow = (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow)docSettings.ChargeStandardDataset.ChargeStandard.Rows[docSettings.ChargeStandardDataset.ChargeStandard.Rows.Count - 1];
                    // The counter takes the last row's ID plus one: a last CSID of 7 makes new
                    // standards start at 8.
                    nextId = lastRow.CSID + 1;
                }

                if (docSettings.ChargeStandardDataset.ChargeStandardLengthRule.Rows.Count > 0)
                {
                    global::BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow lastRow = (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow)docSettings.ChargeStandardDataset.ChargeStandardLengthRule.Rows[docSettings.ChargeStandardDataset.ChargeStandardLengthRule.Rows.Count - 1];
                    nextRuleId = lastRow.CSLRID + 1;
                }

                if (docSettings.ChargeStandardDataset.ChargeStandardLengthRuleDeck.Rows.Count > 0)
                {
                    global::BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow lastRow = (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow)docSettings.ChargeStandardDataset.ChargeStandardLengthRuleDeck.Rows[docSettings.ChargeStandardDataset.ChargeStandardLengthRuleDeck.Rows.Count - 1];
                    nextRuleDeckId = lastRow.CSLRDID + 1;
                }

                if (docSettings.ChargeStandardDataset.ChargeStandardLengthRuleDeckPrimer.Rows.Count > 0)
                {
                    global::BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow lastRow = (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow)docSettings.ChargeStandardDataset.ChargeStandardLengthRuleDeckPrimer.Rows[docSettings.ChargeStandardDataset.ChargeStandardLengthRuleDeckPrimer.Rows.Count - 1];
                    nextRuleDeckPrimerId = lastRow.CSLRDPID + 1;
                }
            }

            // Firstly, we need to create the charge standards, zTimingZones ( if applicable )
            // Create Z Timing Zone Objects

            foreach (global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPZTimingZoneRow imortZTimingRow in dataSet.BPZTimingZone)
            {
                // Each Z line becomes a zone row with its file ID kept as is, so deck rules can
                // refer to zones by the same ID.
                global::BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow zTimingRow = chargeStandardDataset.ZTimingZone.NewZTimingZoneRow();

                // Map from BP BP import row to Z Timing Zone
                zTimingRow.ID = imortZTimingRow.ZTimingZoneId;
                zTimingRow.ZTimingZoneName = imortZTimingRow.ZTimingZoneName;

                // The colour is built with full opacity from the file's RGB, so 255,0,0 is stored
                // as opaque red. It is kept both as an integer and as a Color.
                zTimingRow.DeckFiredColourRGB = System.Drawing.Color.FromArgb(imortZTimingRow.ColourR, imortZTimingRow.ColourG, imortZTimingRow.ColourB).ToArgb();
                zTimingRow.DeckFiredColour = Color.FromArgb(zTimingRow.DeckFiredColourRGB);

                chargeStandardDataset.ZTimingZone.Rows.Add(zTimingRow);
            }

            // Second we handle the holes & charge standards which map to a hole.

            foreach (global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleRow importRow in dataSet.BPHole.Rows)
            {
                // Create hole, assign in model space etc.

                bpHole hole = new bpHole();

                // Holes get the same initialisation sequence as survey holes, so defaults are
                // applied before the imported values overwrite them.
                hole.InitializeProperties();
                hole.SetUnRegisterDocument(mDoc);
                hole.setDocumentDefaults();
                
                try
                {
                    hole.Colour.SystemColor = Color.FromArgb(docSettings.DefaultHoleColour);
                }
                catch
                {
                    hole.Colour.SystemColor = Color.White;
                }

                // Map Position
                hole.Origin = new gPoint(importRow.CollarX * importRow.PosUnitsCvtFactor,
                    importRow.CollarY * importRow.PosUnitsCvtFactor,
                    importRow.CollarZ * importRow.PosUnitsCvtFactor);

                // ZOffset repeats the converted collar RL, matching how survey holes are built.
                hole.ZOffset = importRow.CollarZ * importRow.PosUnitsCvtFactor;
                
                // The diameter is scaled by the row's own factor, so each H line may use its own
                // diameter unit.
                hole.Diameter = importRow.HoleDiameter * importRow.DiaUnitsCvtFactor;
                hole.IconType = ( eHoleIconType ) docSettings.DefaultHoleIcon;
                
                hole.HoleId = importRow.HoleId;

                hole.HoleDropType = docSettings.DefaultHoleDropType;
                // The bearing is taken as given, with no unit factor and no wrapping.
                hole.HoleBearing = importRow.HoleBearing;

                // Determine hole angles
                if ( ( importRow.Flags & BP_IMPORT_FORMAT_FLAG_DROP_IS_FROM_VERTICAL ) == BP_IMPORT_FORMAT_FLAG_DROP_IS_FROM_VERTICAL)
                {
                    // With flag bit 0x01 set, the file's angle is measured from vertical. A value
                    // of 30 becomes a Dip of 90 - 30 = 60 or stays an Angle of 30. Without the
                    // flag it is measured from horizontal: 30 stays a Dip of 30 or becomes an
                    // Angle of 60.
                    if (hole.HoleDropType == eHoleDropType.Dip)
                    {
                        hole.HoleDrop = 90 - importRow.HoleDropAngle;
                    }
                    else
                    {
                        hole.HoleDrop = importRow.HoleDropAngle;
                    }
                }
                else
                {
                    if (hole.HoleDropType == eHoleDropType.Dip)
                    {
                        hole.HoleDrop = importRow.HoleDropAngle;
                    }
                    else
                    {
                        hole.HoleDrop = 90 - importRow.HoleDropAngle;
                    }
                }
                
                // The length is scaled by the length factor. The charge standard length rule below
                // is built from this converted value.
                hole.HoleLength = importRow.HoleLength * importRow.LenUnitsCvtFactor;

                // We always make BLASTPLAN Import holes as real holes.
                hole.IsDummyHole = false;

                // Assigning default product data to holes ( if a default product has been selected )

                SetHoleIconTypeAndColour(hole);
                
                // Override white hole colours to force them to use foreground
                // colours, where they disappear on a white background
                if (hole.Colour.SystemColor.ToArgb() == Color.White.ToArgb())
                {
                    hole.Colour.IsForGround = true;
                }

                // As with survey holes, a default product is set only in non-electric documents
                // that have one selected. Otherwise the product IDs are cleared.
                if ((docSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceNonElectric) &&
                    (docSettings.DefaultHoleDefaultProductId != string.Empty))
                {
                    hole.ProductData.ProductRangeId = docSettings.DefaultHoleDefaultProductRangeId;
                    hole.ProductData.ProductTypeId = docSettings.DefaultHoleDefaultProductTypeId;
                    hole.ProductData.ProductId = docSettings.DefaultHoleDefaultProductId;
                }
                else
                {
                    hole.ProductData.ProductRangeId = "";
                    hole.ProductData.ProductTypeId = "";
                    hole.ProductData.ProductId = "";
                }

                hole.Layer = doc.Layers.FindName(Globals.classLayers.eDefaultLayer.Holes.ToString());
                
                if (docSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic)
                {
                    hole.HoleFiringTime = 0;
                    hole.HoleFiringCompletionTime = 0;
                    hole.SurfaceFiringTime = 0;
                }

                doc.ActiveLayOut.Entities.AddItem(hole);

                // Related objects are added after the hole has joined the layout, as in the survey
                // path.
                hole.AddRelatedObjects(doc, null);

                // If a hole is created then properly we would try to
                // create a Charge Standard Element.

                global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckRow[] holeDeckRows =  importRow.GetBPHoleDeckRows();

                // Holes without D lines get no charge standard, so their ChargeStandardId is left
                // as setDocumentDefaults set it.
                if ((holeDeckRows != null) && (holeDeckRows.Length > 0))
                {
                    // The hole points at the ID its new charge standard receives below. Renaming
                    // during a merge keeps this ID, so the link survives.
                    hole.ChargeStandardId = nextId;

                    // Create the Charge Standard Header & Rule Header
                    global::BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow chargeStandardRow = chargeStandardDataset.ChargeStandard.NewChargeStandardRow();
                    chargeStandardRow.CSID = nextId;
                    // The name combines the hole ID and hole number, so hole "A1" numbered 0 gives
                    // "CS-A1-0".
                    chargeStandardRow.CSName = "CS-" + hole.HoleId + "-" + importRow.HoleNumber.ToString();

                    chargeStandardDataset.ChargeStandard.Rows.Add(chargeStandardRow);

                    // Create the Charge Standard Length Rule from parent hole, but because we now wish to support ranges
                    // we assume a range of Length - 1 to Length + 1
                    global::BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow chargeStandardLengthRuleRow = chargeStandardDataset.ChargeStandardLengthRule.NewChargeStandardLengthRuleRow();
                    chargeStandardLengthRuleRow.CSID = chargeStandardRow.CSID;
                    chargeStandardLengthRuleRow.CSLRID = nextRuleId;

                    // The length rule covers the converted hole length plus or minus 1: a hole 12
                    // long matches lengths 11 through 13.
                    chargeStandardLengthRuleRow.LengthStart = hole.HoleLength - 1;
                    chargeStandardLengthRuleRow.LengthEnd = hole.HoleLength + 1;
                    
                    chargeStandardDataset.ChargeStandardLengthRule.Rows.Add(chargeStandardLengthRuleRow);

                    // Create the Charge Standard Length rule decks & deck primers

                    Int32 deckOrder = 0;
                    // Decks are taken in the order the relation returns them, and that order
                    // becomes DeckOrder 0, 1, 2 and so on.
                    foreach (global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckRow holeDeckRow in holeDeckRows)
                    {
                        // Create the Deck..

                        global::BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow chargeStandardLengthRuleDeckRow
                            = chargeStandardDataset.ChargeStandardLengthRuleDeck.NewChargeStandardLengthRuleDeckRow();

                        chargeStandardLengthRuleDeckRow.CSID = chargeStandardRow.CSID;
                        chargeStandardLengthRuleDeckRow.CSLRID = chargeStandardLengthRuleRow.CSLRID;
                        chargeStandardLengthRuleDeckRow.CSLRDID = nextRuleDeckId;
                        chargeStandardLengthRuleDeckRow.DeckOrder = deckOrder;

                        // The first deck is positioned from the hole collar. Each later deck is
                        // positioned from the upper point of the previous deck.
                        if (deckOrder == 0)
                        {
                            chargeStandardLengthRuleDeckRow.DeckPositionReferenceType = (Int32)ChargeStandard.ChargeStandardGlobals.eDeckPositionReferenceType.HoleCollar;
                        }
                        else
                        {
                            chargeStandardLengthRuleDeckRow.DeckPositionReferenceType = (Int32)ChargeStandard.ChargeStandardGlobals.eDeckPositionReferenceType.DeckPreviousUpperPoint;
                        }

                        chargeStandardLengthRuleDeckRow.DeckType = holeDeckRow.DeckType;
                        // Deck lengths use the hole row's length factor, because deck rows carry
                        // no unit codes of their own.
                        chargeStandardLengthRuleDeckRow.Length = holeDeckRow.DeckLength * importRow.LenUnitsCvtFactor;
                        chargeStandardLengthRuleDeckRow.IsFillLength = holeDeckRow.DeckIsFloating;
                        // A floating deck becomes a fill-length deck taking 100 percent of the
                        // remaining length.
                        chargeStandardLengthRuleDeckRow.FillLengthPercentage = 100;

                        chargeStandardLengthRuleDeckRow.ExplosiveDensity = holeDeckRow.DeckExplosiveDensity;

                        chargeStandardLengthRuleDeckRow.ZTimingZoneID = holeDeckRow.DeckZTimingZoneId;
                        // The packaged diameter is scaled by the hole row's diameter factor.
                        chargeStandardLengthRuleDeckRow.PackagedExplosiveDiameter = holeDeckRow.PackagedExplosiveDiameter * importRow.DiaUnitsCvtFactor;

                        chargeStandardDataset.ChargeStandardLengthRuleDeck.Rows.Add(chargeStandardLengthRuleDeckRow);

                        // Create the Deck Primers

                        global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckPrimerRow[] deckPrimerRows = holeDeckRow.GetBPHoleDeckPrimerRows();

                        if ((deckPrimerRows != null) && (deckPrimerRows.Length > 0))
                        {
                            foreach (global::BLASTPlanSystem.Datasets.DSDrillPatternImport.BPHoleDeckPrimerRow deckPrimerRow in deckPrimerRows)
                            {
                                // Create the Deck Primers

                                global::BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow chargeStandardLengthRuleDeckPrimerRow
                                    = chargeStandardDataset.ChargeStandardLengthRuleDeckPrimer.NewChargeStandardLengthRuleDeckPrimerRow();

                                chargeStandardLengthRuleDeckPrimerRow.CSID = chargeStandardRow.CSID;
                                chargeStandardLengthRuleDeckPrimerRow.CSLRID = chargeStandardLengthRuleRow.CSLRID;
                                chargeStandardLengthRuleDeckPrimerRow.CSLRDID = chargeStandardLengthRuleDeckRow.CSLRDID;
                                chargeStandardLengthRuleDeckPrimerRow.CSLRDPID = nextRuleDeckPrimerId;

                                // Primer positions are measured from the deck's lower end.
                                chargeStandardLengthRuleDeckPrimerRow.PrimerPositionReferenceType = (Int32)ChargeStandard.ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower;

                                if (deckPrimerRow.PrimerPosition < 0)
                                {
                                    // A negative file position puts the primer at the middle of
                                    // the already converted deck length: a deck 4 long with
                                    // position -1 gets a primer at 2.
                                    chargeStandardLengthRuleDeckPrimerRow.PrimerPosition = chargeStandardLengthRuleDeckRow.Length / 2.0;
                                }
                                else
                                {
                                    chargeStandardLengthRuleDeckPrimerRow.PrimerPosition = deckPrimerRow.PrimerPosition * importRow.LenUnitsCvtFactor;
                                }

                                chargeStandardLengthRuleDeckPrimerRow.ElectronicDelayOffsetFromDeck = deckPrimerRow.ElectronicFiringOffset;

                                chargeStandardLengthRuleDeckPrimerRow.ProductRangeId = deckPrimerRow.ProductRangeId;
                                chargeStandardLengthRuleDeckPrimerRow.ProductTypeId = deckPrimerRow.ProductTypeId;
                                chargeStandardLengthRuleDeckPrimerRow.ProductId = deckPrimerRow.ProductId;

                                chargeStandardDataset.ChargeStandardLengthRuleDeckPrimer.Rows.Add(chargeStandardLengthRuleDeckPrimerRow);

                                // The primer, deck and rule counters each advance once per row
                                // created, so IDs stay unique across every hole in this import.
                                nextRuleDeckPrimerId++;
                            }
                        }

                        deckOrder++;
                        nextRuleDeckId++;
                    }


                    // Standard and rule IDs advance only for holes that received a charge
                    // standard.
                    nextId++;
                    nextRuleId++;
                }
            }

            // OK so the Tables are now loaded into the system.
            if (!overwriteChargeStandards)
            {
                // Zones are merged by ID. An existing zone keeps its row but takes the imported
                // name and colours, and an unknown ID is added as a new row.
                foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow zTimingZoneRow in chargeStandardDataset.ZTimingZone.Rows)
                {
                    BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow zTimingZoneCheckRow =
                        docSettings.ChargeStandardDataset.ZTimingZone.FindByID(zTimingZoneRow.ID);

                    if (zTimingZoneCheckRow != null)
                    {
                        zTimingZoneCheckRow.ZTimingZoneName = zTimingZoneRow.ZTimingZoneName;
                        zTimingZoneCheckRow.DeckFiredColourRGB = zTimingZoneRow.DeckFiredColourRGB;
                        zTimingZoneCheckRow.DeckFiredColour = zTimingZoneRow.DeckFiredColour;
                    }
                    else
                    {
                        // Adding the ItemArray copies the values into a new row of the document's
                        // table, leaving the scratch row where it is.
                        docSettings.ChargeStandardDataset.ZTimingZone.Rows.Add(zTimingZoneRow.ItemArray);
                    }
                }

                // Each new standard's name is checked against the document's existing standard
                // names before it is copied.
                foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow chargeStandardRow in chargeStandardDataset.ChargeStandard.Rows)
                {
                    Boolean found = false;
                    String tempCSName = chargeStandardRow.CSName;
                    Int32 tempCount = 1;

                    do
                    {
                        found = false;

                        foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardRow chargeStandardCheckRow in docSettings.ChargeStandardDataset.ChargeStandard.Rows)
                        {
                            if (chargeStandardCheckRow.CSName == chargeStandardRow.CSName)
                            {
                                found = true;
                                break;
                            }
                        }

                        // Slight overkill but leave as is. Comparisons are slow
                        if (found)
                        {
                            // Suffixes are tried upwards from the original name: if "CS-A1-0"
                            // exists it becomes "CS-A1-0-1", and if that exists too, "CS-A1-0-2".
                            // The rename is made on the scratch row, so the copy below carries it.
                            chargeStandardRow.CSName = tempCSName + "-" + tempCount.ToString();
                            tempCount++;
                        }
                    }
                    while (found);

                    // The standard is copied first and its rules afterwards, found through the
                    // scratch dataset's relations, so every parent exists in the document before
                    // its children arrive.
                    docSettings.ChargeStandardDataset.ChargeStandard.Rows.Add(chargeStandardRow.ItemArray);

                    // Add the dependent charge standards.
                    // Length Rule

                    foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleRow chargeStandardLengthRuleRow in chargeStandardRow.GetChargeStandardLengthRuleRows())
                    {
                        // Create the Charge Standard Length Rule
                        docSettings.ChargeStandardDataset.ChargeStandardLengthRule.Rows.Add(chargeStandardLengthRuleRow.ItemArray);

                        // Create Deck Rules
                        foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckRow chargeStandardLengthRuleDeckRow in chargeStandardLengthRuleRow.GetChargeStandardLengthRuleDeckRows())
                        {
                            // Create the deck
                            docSettings.ChargeStandardDataset.ChargeStandardLengthRuleDeck.Rows.Add(chargeStandardLengthRuleDeckRow.ItemArray);

                            // Create Deck Primer Rules

                            foreach (BLASTPlanSystem.Datasets.DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow chargeStandardLengthRuleDeckPrimerRow in chargeStandardLengthRuleDeckRow.GetChargeStandardLengthRuleDeckPrimerRows())
                            {
                                docSettings.ChargeStandardDataset.ChargeStandardLengthRuleDeckPrimer.Rows.Add(chargeStandardLengthRuleDeckPrimerRow.ItemArray);
                            }
                        }
                    }

                }
            }
            else
            {
                // With overwrite, the scratch dataset becomes the document's charge standards, so
                // every earlier standard and zone is dropped, even when the file had no decks.
                docSettings.ChargeStandardDataset = chargeStandardDataset;
            }

            // Now that we have charge standards to link to. We need to load the charge standard lookup.

            if (docSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceNonElectric)
            {
                // The lookup is rebuilt over the document's charge standards after the merge,
                // using the primer type that fits the document. Other document types keep their
                // existing lookup.
                docSettings.ChargeStandardLookup = new BLASTPlanSystem.ChargeStandard.ChargeStandardLookup(docSettings.ChargeStandardDataset, BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric);
            }
            else if (docSettings.DocumentType == Globals.GlobalDefines.eDocumentType.SurfaceElectronic)
            {
                docSettings.ChargeStandardLookup = new BLASTPlanSystem.ChargeStandard.ChargeStandardLookup(docSettings.ChargeStandardDataset, BLASTPlanSystem.ChargeStandard.ChargeStandardGlobals.eChargeStandardPrimerType.Electronic);
            }

            // Recalculation runs last, after the holes exist and every charge standard they refer
            // to is in place.
            docSettings.BlastSets.CalculateHoleChargeStandards(docSettings);

            return result;
        }
        #endregion ### BLASTPLAN Import Format Support ###

    }
}
