/*
 * Builds and manages one printed sheet of the drawing: a print box entity in model space that
 * marks the area to print, and a layout tab that holds a border, a viewport onto that area, title
 * texts, a logo, a north arrow and a legend of tie products. The constructor links to an existing
 * box and layout whose Label equals the page number, and InitialisePrintLayout and
 * InitialisePrintBox create whichever is still missing. ResetPrintBorderLayout rebuilds the sheet
 * in a fixed order: it empties the layout, places the border and captures its labelled parts,
 * draws the legend into the captured TOC area, then fills the texts and logo.
 * CalculateAndSetPrintBoxSize and SetPrintBoxToViewPort rely on the viewport and box made earlier
 * and do nothing while either is null. Print sends the finished layout to the layout's own printer
 * settings.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.Constants;

using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Datasets;
using System.Windows.Forms;
using System.IO;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.Printing
{
    /// <summary>
    /// One instance per page. The page number is the key that joins the model-space print box and
    /// the layout tab, through Label strings holding the bare number. The constructor takes the
    /// first match for each, so each page number should be used by only one box and one layout.
    /// </summary>
    public class PrintPage
    {
        /// <summary>
        /// The legend grid is 3 columns by 4 rows, so at most 12 products are drawn.
        /// SetTableOfContents stops at the 13th product and drops the rest.
        /// </summary>
        const int MAX_TOC_COLS = 3;
        const int MAX_TOC_ROWS = 4;

        /// <summary>
        /// Drawing that owns the print box and the layout entities. New figures are registered
        /// against it before they are added.
        /// </summary>
        private vdDocument mDoc = null;
        /// <summary>
        /// Supplies the border texts, show flags, layers, units, document type and print scale. Its
        /// Document is used for the layout list, the active layout and the file name.
        /// </summary>
        private bpDocumentSettings mDocSettings = null;
        /// <summary>
        /// Layout tab for this page. It is found by Label in the constructor or created by
        /// InitialisePrintLayout. Every border, legend, logo and viewport item is added to its
        /// entities.
        /// </summary>
        private vdLayout mPrintLayout = null;
        /// <summary>
        /// Model-space rectangle whose centre, rotation and size decide what the viewport shows on
        /// paper.
        /// </summary>
        private bpPrintBox mPrintBoxObject = null;
        /// <summary>
        /// Made anew on each border set-up when a paper border exists. SetPrintBoxToViewPort later
        /// resets its rotation to match the view.
        /// </summary>
        private bpNorthArrow mNorthArrowObject = null;
        /// <summary>
        /// Starts at 1, but the constructor overwrites it with its argument.
        /// </summary>
        private int mPageNumber = 1;
        /// <summary>
        /// Hidden border rectangle that marks where the viewport goes. Its width also sizes the
        /// north arrow.
        /// </summary>
        private vdRect mBorderViewPortRect = null;
        /// <summary>
        /// Hidden outline of the whole sheet. Its width sets the scale to printer units, its corner
        /// sets the shift onto the printable area, and its height feeds the print box sizing.
        /// </summary>
        private vdRect mBorderPaperBorder = null;
        /// <summary>
        /// Collects every figure added for the border, plus the north arrow and the legend lines
        /// and text. The scale and shift in SetPrintLayoutBorder apply to whatever it holds at that
        /// moment.
        /// </summary>
        private vdSelection mAddedBorderItems = new vdSelection();
        //Controls Text Positions
        private vdViewport mPrintViewPort = null;
        /// <summary>
        /// The heading and text fields below are filled by matching border item labels in
        /// SetPrintLayoutBorder. A field stays null when the border has no item with that label,
        /// and SetPrintLayoutDisplayItems then skips it. The slots run 1 to 7 and 9 to 11; no
        /// heading 8 or text 8 is captured.
        /// </summary>
        private vdText mTextHeading1 = null;
        private vdText mTextHeading2 = null;
        private vdText mTextHeading3 = null;
        private vdText mTextHeading4 = null;
        private vdText mTextHeading5 = null;
        private vdText mTextHeading6 = null;
        private vdText mTextHeading7 = null;
        private vdText mTextHeading9 = null;
        private vdText mTextHeading10 = null;
        private vdText mTextHeading11 = null;
        private vdText mText1 = null;
        private vdText mText2 = null;
        private vdText mText3 = null;
        private vdText mText4 = null;
        private vdText mText5 = null;
        private vdText mText6 = null;
        private vdText mText7 = null;
        /// <summary>
        /// Shows the document's file name with its folder dropped, not a settings text.
        /// </summary>
        private vdText mTextFileName = null;
        private vdText mText9 = null;
        private vdText mText10 = null;
        private vdText mText11 = null;
        /// <summary>
        /// Filled with the current date, in the current culture's short date pattern, each time the
        /// display items are set.
        /// </summary>
        private vdText mTextPrintDate = null;
        /// <summary>
        /// Shows "n of m", where m is the count of the page list in the global active settings.
        /// </summary>
        private vdText mTextPrintPage = null;
        private vdText mTextCompanyName = null;
        private vdText mTextHoleCount = null;
        private vdText mTextTotalDrillLength = null;
        /// <summary>
        /// Area for the product legend. It is kept invisible, so only the drawn legend shows on the
        /// sheet.
        /// </summary>
        private vdRect mRectTOCArea = null;
        /// <summary>
        /// Area that the company logo image is sized to fill.
        /// </summary>
        private vdRect mRectLogoArea = null;
        /// <summary>
        /// Logo image added most recently. ClearLogoImage flags it deleted, and a new one replaces
        /// it on the next logo build.
        /// </summary>
        private vdImage mLogoImage = null;
        public vdLayout PrintLayout
        {
            set
            {
                mPrintLayout = value;
            }
            get
            {
                return mPrintLayout;
            }
        }
        public int PageNumber
        {
            set
            {
                mPageNumber = value;
            }
            get
            {
                return mPageNumber;
            }
        }
        /// <summary>
        /// Display name built from the number. For example, page 3 gives "Page 3", while the layout
        /// tab itself is named "PAGE 3".
        /// </summary>
        public string PageName
        {
            get
            {
                return "Page " + mPageNumber.ToString();
            }
        }
        /// <summary>
        /// Null until InitialisePrintBox runs, or for as long as no live box with this page's label
        /// exists.
        /// </summary>
        public bpPrintBox PrintBoxObject
        {
            set
            {
                mPrintBoxObject = value;
            }
            get
            {
                return mPrintBoxObject;
            }
        }
        //Constructor
        public PrintPage(vdDocument doc, bpDocumentSettings docSettings, int pageNumber)
        {
            // Only stores references and looks things up; nothing is created here. Both lookups
            // below may leave their fields null for a brand-new page.
            mDoc = doc;
            mDocSettings = docSettings;
            mPageNumber = pageNumber;
            //Initialise the Print Box Object
            foreach (vdFigure fig in mDoc.Model.Entities)
            {
                // Skips print boxes already flagged Deleted, so a box removed by DeletePrintPage
                // is not picked up again. The first live box whose Label equals the page number as
                // text wins; for example, page 2 matches Label "2".
                if ((fig is bpPrintBox) && !(((vdPrimary)fig).Deleted))
                {
                    if (((fig as bpPrintBox).Label == pageNumber.ToString()))
                    {
                        mPrintBoxObject = (bpPrintBox)fig;
                        break;
                    }
                }
            }

            //Initialise the Print Layout Object
            foreach (vdLayout layOut in mDoc.LayOuts)
            {
                // Layouts are matched by Label alone, and the first match wins.
                if (layOut.Label == pageNumber.ToString())
                {
                    mPrintLayout = layOut;
                    break;
                }
            }
        }
        //Public Methods
        //Create the print layout tab if it does not exist
        public void InitialisePrintLayout()
        {
            // Does nothing when the constructor already found a layout, so calling it again is
            // harmless.
            if (mPrintLayout == null)
            {
                // The tab name gets a "PAGE " prefix while the Label holds the bare number. The
                // Label is what the constructor matches and what RenamePage keeps up to date.
                mPrintLayout = mDocSettings.Document.LayOuts.Add("PAGE " + mPageNumber.ToString());
                mPrintLayout.Label = mPageNumber.ToString();
            }
        }
        //Construct the Print Box Object
        public void InitialisePrintBox(gPoint defCentre, double defRotAngle, double defWidth, double defHeight, bool resetPosition)
        {
            // A new box takes all of the given geometry. An existing box only has its centre
            // moved, and only when resetPosition is true; its rotation, width and height stay as
            // they were.
            if (mPrintBoxObject == null)
            {
                mPrintBoxObject = new bpPrintBox();
                mPrintBoxObject.InitializeProperties();
                // Registers the figure with the document and applies the document defaults before
                // it joins the model entities.
                mPrintBoxObject.SetUnRegisterDocument(mDoc);
                mPrintBoxObject.setDocumentDefaults();
                mDoc.Model.Entities.AddItem(mPrintBoxObject);
                mPrintBoxObject.CentrePoint.CopyFrom(defCentre);
                mPrintBoxObject.RotationAngle = defRotAngle;
                mPrintBoxObject.Width = defWidth;
                mPrintBoxObject.Height = defHeight;
                // This label ties the box to this page. Without it, the constructor lookup by page
                // number would not find the box.
                mPrintBoxObject.Label = mPageNumber.ToString();
                // Placed on the print box layer named in the printing settings.
                mPrintBoxObject.Layer = mDocSettings.Printing.PrintingBoxLayer;
                mDoc.ActionDrawFigure(mPrintBoxObject);
                mPrintBoxObject.Update();
            }
            else if (resetPosition)
            {
                // Only the centre moves here; the existing rotation and size are kept.
                mPrintBoxObject.CentrePoint.CopyFrom(defCentre);
            }
        }
        //Reset the Print Border Layout
        public void ResetPrintBorderLayout(PrintBorder border)
        {
            // The order of these calls matters. The layout is emptied first so the old border
            // items go away. SetPrintLayoutBorder then captures the new areas, text fields and
            // viewport. SetTableOfContents needs the TOC area captured there, and
            // SetPrintLayoutDisplayItems needs the text fields and the viewport.
            ClearPageLayoutItems();
            SetPrintLayoutBorder(border);
            SetTableOfContents();
            SetPrintLayoutDisplayItems();
        }
        //Set the Layout text etc.
        public void SetPrintLayoutDisplayItems()
        {
            // Each heading shows its settings text only while its show flag is on; otherwise it
            // gets an empty string. A hidden heading keeps its place on the border but prints
            // nothing.
            if (mTextHeading1 != null)
            {
                mTextHeading1.TextString = (mDocSettings.PrintBorderHeadingShow1 ? mDocSettings.PrintBorderHeading1 : "");
            }
            if (mTextHeading2 != null)
            {
                mTextHeading2.TextString = (mDocSettings.PrintBorderHeadingShow2 ? mDocSettings.PrintBorderHeading2 : "");
            }
            if (mTextHeading3 != null)
            {
                mTextHeading3.TextString = (mDocSettings.PrintBorderHeadingShow3 ? mDocSettings.PrintBorderHeading3 : "");
            }
            if (mTextHeading4 != null)
            {
                mTextHeading4.TextString = (mDocSettings.PrintBorderHeadingShow4 ? mDocSettings.PrintBorderHeading4 : "");
            }
            if (mTextHeading5 != null)
            {
                mTextHeading5.TextString = (mDocSettings.PrintBorderHeadingShow5 ? mDocSettings.PrintBorderHeading5 : "");
            }
            if (mTextHeading6 != null)
            {
                mTextHeading6.TextString = (mDocSettings.PrintBorderHeadingShow6 ? mDocSettings.PrintBorderHeading6 : "");
            }
            if (mTextHeading7 != null)
            {
                mTextHeading7.TextString = (mDocSettings.PrintBorderHeadingShow7 ? mDocSettings.PrintBorderHeading7 : "");
            }
            if (mTextHeading9 != null)
            {
                mTextHeading9.TextString = (mDocSettings.PrintBorderHeadingShow9 ? mDocSettings.PrintBorderHeading9 : "");
            }
            if (mTextHeading10 != null)
            {
                mTextHeading10.TextString = (mDocSettings.PrintBorderHeadingShow10 ? mDocSettings.PrintBorderHeading10 : "");
            }
            if (mTextHeading11 != null)
            {
                mTextHeading11.TextString = (mDocSettings.PrintBorderHeadingShow11 ? mDocSettings.PrintBorderHeading11 : "");
            }
            // Body texts have no show flag and are copied as they are.
            if (mText1 != null)
            {
                mText1.TextString = mDocSettings.PrintBorderText1;
            }
            if (mText2 != null)
            {
                mText2.TextString = mDocSettings.PrintBorderText2;
            }
            if (mText3 != null)
            {
                mText3.TextString = mDocSettings.PrintBorderText3;
            }
            if (mText4 != null)
            {
                mText4.TextString = mDocSettings.PrintBorderText4;
            }
            if (mText5 != null)
            {
                mText5.TextString = mDocSettings.PrintBorderText5;
            }
            if (mText6 != null)
            {
                mText6.TextString = mDocSettings.PrintBorderText6;
            }
            if (mText7 != null)
            {
                mText7.TextString = mDocSettings.PrintBorderText7;
            }
            if (mTextFileName != null)
            {
                // Only the name and extension are shown; the folder part is dropped.
                mTextFileName.TextString = Path.GetFileName(mDocSettings.Document.FileName);
            }
            if (mText9 != null)
            {
                mText9.TextString = mDocSettings.PrintBorderText9;
            }
            if (mText10 != null)
            {
                mText10.TextString = mDocSettings.PrintBorderText10;
            }
            if (mText11 != null)
            {
                mText11.TextString = mDocSettings.PrintBorderText11;
            }
            if (mTextPrintDate != null)
            {
                // The date is taken when this method runs, not when Print is called.
                mTextPrintDate.TextString = DateTime.Now.ToString("d");
            }
            if (mTextPrintPage != null)
            {
                // The page total comes from the global active settings rather than from
                // mDocSettings. For example, page 2 of a five-entry page list shows "2 of 5".
                mTextPrintPage.TextString = mPageNumber.ToString() + " of " + ActiveDocumentSettings.DocumentSettings.Printing.PrintPageList.Count.ToString();
            }
            if (mTextCompanyName != null)
            {
                mTextCompanyName.TextString = mDocSettings.PrintBorderCompanyName;
            }
            int holeTotal;
            double holeDrillTotal;
            vdImageDef logoImageDef;
            if (mTextHoleCount != null)
            {
                // Counts each bpHole entity in model space, again on every refresh of the display
                // items.
                holeTotal = 0;
                foreach (vdFigure ent in mDoc.Model.Entities)
                {
                    if (ent is bpHole)
                        holeTotal += 1;
                }
                mTextHoleCount.TextString = holeTotal.ToString();
            }

            if (mTextTotalDrillLength != null)
            {
                // Sums HoleLength over the same bpHole entities.
                holeDrillTotal = 0;
                foreach (vdFigure ent in mDoc.Model.Entities)
                {
                    if (ent is bpHole)
                        holeDrillTotal += (ent as bpHole).HoleLength;
                }
                // The format "#0.#" gives at most one decimal and at least one integer digit. For
                // example, 12.34 shows "12.3" and 0.04 shows "0". The unit abbreviation comes from
                // resources and is chosen by the measurement units setting.
                mTextTotalDrillLength.TextString = string.Format("{0:#0.#} {1}",
                    holeDrillTotal,
                    (mDocSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres) ? Properties.Resources.LengthUnitsMetricAbbrev : Properties.Resources.LengthUnitsImperialAbbrev);
            }
            // The logo is rebuilt on each call. A new image is added only when the flag is on, a
            // BORDER_LOGO_IMAGE definition exists and the border has a logo area. In every other
            // case the previous image is flagged deleted.
            if (mDocSettings.PrintBorderCompanyLogoShow == true)
            {
                logoImageDef = null;
                // Uses the first image definition labelled BORDER_LOGO_IMAGE.
                foreach (vdImageDef imgDef in mDoc.Images)
                {
                    if (imgDef.Label == "BORDER_LOGO_IMAGE")
                    {
                        logoImageDef = imgDef;
                        break;
                    }
                }
                if ((logoImageDef != null) && (mRectLogoArea != null))
                {
                    mLogoImage = new vdImage();
                    mLogoImage.InitializeProperties();
                    mLogoImage.SetUnRegisterDocument(mDoc);
                    mLogoImage.setDocumentDefaults();
                    mLogoImage.InsertionPoint = mRectLogoArea.InsertionPoint;
                    mLogoImage.ImageDefinition = logoImageDef;
                    // The image is first given the full size of the logo area.
                    mLogoImage.Width = mRectLogoArea.Width;
                    mLogoImage.Height = mRectLogoArea.Height;
                    mLogoImage.PenColor.IsBackGround = true;
                    // These two steps centre the image only where it ends up narrower or shorter
                    // than the area. For example, an area 40 wide holding an image 30 wide shifts
                    // x right by 5, half the gap.
                    if (mLogoImage.Width < mRectLogoArea.Width)
                    {
                        mLogoImage.InsertionPoint.x += (mRectLogoArea.Width - mLogoImage.Width) / 2.0;
                    }
                    if (mLogoImage.Height < mRectLogoArea.Height)
                    {
                        mLogoImage.InsertionPoint.y += (mRectLogoArea.Height - mLogoImage.Height) / 2.0;
                    }
                    // Added to the layout but not to mAddedBorderItems, so the border scale and
                    // shift never touch it. It is placed in coordinates that are already
                    // converted, taken from the logo area.
                    mPrintLayout.Entities.AddItem(mLogoImage);
                }
                else
                    ClearLogoImage();
            }
            else
                ClearLogoImage();
            // Reorders the viewport in the layout's entity list after all the text and logo items
            // have been added.
            mPrintLayout.Entities.ChangeOrder(mPrintViewPort, true);
        }
        //Set the Layout Border
        public void SetPrintLayoutBorder(PrintBorder border)
        {
            //Reset the text boxes etc.
            mTextHeading1 = null;
            // Every captured reference is cleared first. Labels missing from the new border then
            // leave their fields null, so later steps skip them instead of writing into figures
            // from an earlier border.
            mTextHeading2 = null;
            mTextHeading3 = null;
            mTextHeading4 = null;
            mTextHeading5 = null;
            mTextHeading6 = null;
            mTextHeading7 = null;
            mTextHeading9 = null;
            mTextHeading10 = null;
            mTextHeading11 = null;
            mText1 = null;
            mText2 = null;
            mText3 = null;
            mText4 = null;
            mText5 = null;
            mText6 = null;
            mText7 = null;
            mTextFileName = null;
            mText9 = null;
            mText10 = null;
            mText11 = null;
            mTextPrintDate = null;
            mTextPrintPage = null;
            mTextCompanyName = null;
            mTextHoleCount = null;
            mTextTotalDrillLength = null;
            mRectTOCArea = null;
            mRectLogoArea = null;
            mBorderViewPortRect = null;
            mBorderPaperBorder = null;
            // With a null border nothing is added, and every captured field stays null.
            if (border != null)
            {

                // The border adds its figures to the layout and collects them in
                // mAddedBorderItems. The loop below tells the parts apart purely by Label.
                border.AddBorderDetailsToDocument(mAddedBorderItems, mDoc, mPrintLayout);

                // Figures whose labels are not listed here stay as plain border graphics.
                foreach (vdFigure atmFig in mAddedBorderItems)
                {
                    //The Paper Border
                    if (atmFig.Label == "PAPER_BORDER")
                    {
                        // The cast uses as, so a figure of another type under this label leaves
                        // the field null.
                        mBorderPaperBorder = (atmFig as vdRect);
                    }
                    //The View Port Area
                    else if (atmFig.Label == "VIEWPORT_AREA")
                    {
                        mBorderViewPortRect = (atmFig as vdRect);
                        // Area markers are made invisible because they only supply positions and
                        // sizes.
                        mBorderViewPortRect.visibility = vdFigure.VisibilityEnum.Invisible;
                    }
                    //TOC Border
                    else if (atmFig.Label == "TOC_AREA")
                    {
                        mRectTOCArea = (atmFig as vdRect);
                        mRectTOCArea.visibility = vdFigure.VisibilityEnum.Invisible;
                        // The TOC and logo markers are also given a white background pen.
                        mRectTOCArea.PenColor.SystemColor = System.Drawing.Color.White;
                        mRectTOCArea.PenColor.IsBackGround = true;
                    }
                    //Logo Border
                    else if (atmFig.Label == "LOGO_AREA")
                    {
                        mRectLogoArea = (atmFig as vdRect);
                        mRectLogoArea.visibility = vdFigure.VisibilityEnum.Invisible;
                        mRectLogoArea.PenColor.SystemColor = System.Drawing.Color.White;
                        mRectLogoArea.PenColor.IsBackGround = true;
                    }
                    //Textboxes section 
                    else if (atmFig.Label == "HEADING_1")
                    {
                        mTextHeading1 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_2")
                    {
                        mTextHeading2 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_3")
                    {
                        mTextHeading3 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_4")
                    {
                        mTextHeading4 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_5")
                    {
                        mTextHeading5 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_6")
                    {
                        mTextHeading6 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_7")
                    {
                        mTextHeading7 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_9")
                    {
                        mTextHeading9 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_10")
                    {
                        mTextHeading10 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HEADING_11")
                    {
                        mTextHeading11 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_1")
                    {
                        mText1 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_2")
                    {
                        mText2 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_3")
                    {
                        mText3 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_4")
                    {
                        mText4 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_5")
                    {
                        mText5 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_6")
                    {
                        mText6 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_7")
                    {
                        mText7 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "FILENAME")
                    {
                        mTextFileName = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_9")
                    {
                        mText9 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_10")
                    {
                        mText10 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TEXT_11")
                    {
                        mText11 = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "PRINTDATE")
                    {
                        mTextPrintDate = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "PRINTPAGE")
                    {
                        mTextPrintPage = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "COMPANY_NAME")
                    {
                        mTextCompanyName = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "HOLE_COUNT")
                    {
                        mTextHoleCount = (atmFig as vdText);
                    }
                    else if (atmFig.Label == "TOTAL_DRILL_LENGTH")
                    {
                        mTextTotalDrillLength = (atmFig as vdText);
                    }
                }
                // All placement below uses the paper border as its reference. Without it, the
                // border items keep their own coordinates and no viewport or north arrow is built.
                if (mBorderPaperBorder != null)
                {
                    //The North Arrow 
                    mNorthArrowObject = new bpNorthArrow();
                    // The arrow starts with the print box's rotation. SetPrintBoxToViewPort later
                    // sets it to 2π minus that angle.
                    mNorthArrowObject.InitializeProperties();
                    mNorthArrowObject.SetUnRegisterDocument(mDocSettings.Document);
                    mNorthArrowObject.setDocumentDefaults();
                    mPrintLayout.Entities.AddItem(mNorthArrowObject);
                    mNorthArrowObject.Rotation = mPrintBoxObject.RotationAngle;
                    mNorthArrowObject.PenColor.SystemColor = System.Drawing.Color.Black;
                    // Each side of the arrow is 2% of the viewport rect width; for example, a
                    // width of 500 gives 10. Its origin sits 1.2 sides in from the rect's
                    // insertion corner, so 12 along each axis in that example.
                    mNorthArrowObject.Width = (mBorderViewPortRect.Width / 100.0) * 2.0;
                    mNorthArrowObject.Height = (mBorderViewPortRect.Width / 100.0) * 2.0;
                    gPoint atmOrigin = new gPoint(mBorderViewPortRect.InsertionPoint.x + ((mNorthArrowObject.Width / 1.0) * 1.2),
                                                  mBorderViewPortRect.InsertionPoint.y + ((mNorthArrowObject.Height / 1.0) * 1.2), 0);
                    mNorthArrowObject.Origin = atmOrigin;
                    // Joined to mAddedBorderItems so that it is scaled and shifted together with
                    // the border.
                    mAddedBorderItems.AddItem(mNorthArrowObject);
                    //Printer details
                    double printerWidth = mPrintLayout.Printer.PrintablePaperDU().Width;
                    double printerHeight = mPrintLayout.Printer.PrintablePaperDU().Height;
                    double printerInchWidth = mPrintLayout.Printer.PrintablePaperHInch().Width;
                    //Scale the PaperBorder into Printer Units to work out the InsertionPoints
                    double atmScale = printerWidth / mBorderPaperBorder.Width;
                    Matrix atmScaleMatrix = new Matrix();
                    atmScaleMatrix.ScaleMatrix(atmScale, atmScale, atmScale);
                    // Transforms every collected item at once, the captured rects included. All
                    // positions read from them later are therefore in printer units.
                    mAddedBorderItems.Transformby(atmScaleMatrix);
                    //Shift the Insertion Points to be part of the Print Area
                    gPoint atmBasePoint = new gPoint(mPrintLayout.Printer.PrintablePaperDU().Left, mPrintLayout.Printer.PrintablePaperDU().Bottom);
                    // Read after scaling, so it uses the scaled border corner. Subtracting this
                    // offset puts the paper border's insertion point on the printable corner. For
                    // example, a border at (50,60) and a printable corner at (10,20) give an
                    // offset of (40,40), so a text at (100,100) moves to (60,60).
                    gPoint atmInsertPoint = mBorderPaperBorder.InsertionPoint - atmBasePoint;
                    //move items back by the start point
                    foreach (vdFigure atmFig in mAddedBorderItems)
                    {
                        //Text Label
                        if (atmFig is vdText)
                        {
                            (atmFig as vdText).InsertionPoint = (atmFig as vdText).InsertionPoint - atmInsertPoint;
                        }
                        //Rect Label
                        if (atmFig is vdRect)
                        {
                            (atmFig as vdRect).InsertionPoint = (atmFig as vdRect).InsertionPoint - atmInsertPoint;
                        }
                        //Line Label
                        if (atmFig is vdLine)
                        {
                            (atmFig as vdLine).StartPoint = (atmFig as vdLine).StartPoint - atmInsertPoint;
                            (atmFig as vdLine).EndPoint = (atmFig as vdLine).EndPoint - atmInsertPoint;
                        }
                        //Insert Label
                        if (atmFig is vdInsert)
                        {
                            (atmFig as vdInsert).InsertionPoint = (atmFig as vdInsert).InsertionPoint - atmInsertPoint;
                        }
                        //Polyline Label
                        if (atmFig is vdPolyline)
                        {
                            // Polylines have no single anchor point, so each vertex is moved on
                            // its own. Figure types not tested in this loop are not shifted.
                            foreach (Vertex vert in (atmFig as vdPolyline).VertexList)
                            {
                                vert.x = vert.x - atmInsertPoint.x;
                                vert.y = vert.y - atmInsertPoint.y;
                                vert.z = vert.z - atmInsertPoint.z;
                            }
                        }
                        //North Arrow
                        if (atmFig is bpNorthArrow)
                        {
                            (atmFig as bpNorthArrow).Origin = (atmFig as bpNorthArrow).Origin - atmInsertPoint;
                        }
                    }
                    //Arrange the ViewPort
                    if (mBorderViewPortRect != null)
                    {
                        // The viewport is built once the rects are in their final place. It goes
                        // on the frozen printing layer and is centred on the viewport rect; for
                        // example, a rect at (60,40) sized 400 by 300 gives a centre of (260,190).
                        mPrintViewPort = new vdViewport();
                        mPrintViewPort.InitializeProperties();
                        mPrintViewPort.SetUnRegisterDocument(mDoc);
                        mPrintViewPort.setDocumentDefaults();
                        mPrintLayout.Entities.AddItem(mPrintViewPort);
                        mPrintViewPort.Layer = mDocSettings.Printing.PrintingFrozenLayer;
                        mPrintViewPort.Height = mBorderViewPortRect.Height;
                        mPrintViewPort.Width = mBorderViewPortRect.Width;
                        mPrintViewPort.Center.x = mBorderViewPortRect.InsertionPoint.x + (mBorderViewPortRect.Width / 2.0);
                        mPrintViewPort.Center.y = mBorderViewPortRect.InsertionPoint.y + (mBorderViewPortRect.Height / 2.0);
                    }
                    //Set PaperBorder Visibility
                    mBorderPaperBorder.visibility = vdFigure.VisibilityEnum.Invisible;
                    //Make the NorthArrow have Z-Order
                    mPrintLayout.Entities.ChangeOrder(mNorthArrowObject, false);
                }
            }
        }
        //Delete the Print Page and assoc. Items for Printing
        public void DeletePrintPage()
        {
            // Switches the document to model space first, so the layout about to be removed is not
            // the active one.
            mDocSettings.Document.ActiveLayOut = mDocSettings.Document.Model;
            //Delete the Crop Box
            if (mPrintBoxObject != null)
            {
                // The box is flagged Deleted, which the constructor lookup skips, and the
                // reference is dropped.
                mPrintBoxObject.Deleted = true;
                mPrintBoxObject = null;
            }
            //Clear items from Print Layout and remove completely
            ClearPageLayoutItems();
            // The layout's entities have already been erased by ClearPageLayoutItems. The layout
            // is then removed from the list and flagged Deleted.
            mDocSettings.Document.LayOuts.RemoveItem(mPrintLayout);
            if (mPrintLayout != null)
            {
                mPrintLayout.Deleted = true;
                mPrintLayout = null;
            }
            // Runs last, after both the box and the layout have been flagged Deleted.
            mDocSettings.Document.ClearEraseItems();
        }
        //Clear the Print Layout
        private void ClearPageLayoutItems()
        {
            // EraseAll removes every entity on the layout, including the viewport, north arrow,
            // logo and legend. After this the sheet has to be rebuilt through SetPrintLayoutBorder
            // and the steps that follow it.
            if (mPrintLayout != null)
            {
                mPrintLayout.Entities.EraseAll();
            }

        }
        //Clear the Logo Image
        private void ClearLogoImage()
        {
            if (mLogoImage != null)
            {
                // Only flags the image; the reference is kept until the next logo build replaces
                // it.
                mLogoImage.Deleted = true;
            }
        }
        //Reset the Page Number
        public void RenamePage(int newPageNumber)
        {
            // Changes the number and relabels the box and layout so that lookups by the new number
            // find them. For example, renumbering to 4 sets both Labels to "4" and the tab name to
            // "PAGE 4".
            mPageNumber = newPageNumber;
            //reset the print box
            if (mPrintBoxObject != null)
            {
                mPrintBoxObject.Label = mPageNumber.ToString();
                mPrintBoxObject.Update();
            }
            //reset the print layout
            if (mPrintLayout != null)
            {
                mPrintLayout.Label = mPageNumber.ToString();
                mPrintLayout.Name = "PAGE " + mPageNumber.ToString();
                mPrintLayout.Update();
            }
        }

        //Initialise the Print Settings
        public void SyncPrintSettings(PrintPage masterPage)
        {
            // Copies the printer name, landscape flag, copies, paper, paper size and
            // black-and-white output from the master page. Both pages need a layout for this to
            // work.
            mPrintLayout.Printer.PrinterName = masterPage.PrintLayout.Printer.PrinterName;
            mPrintLayout.Printer.LandScape = masterPage.PrintLayout.Printer.LandScape;
            mPrintLayout.Printer.Copies = masterPage.PrintLayout.Printer.Copies;
            mPrintLayout.Printer.SelectPaper(masterPage.PrintLayout.Printer.GetPaper());
            // The paper size rectangle starts at (0,0) and takes the master's width and height.
            System.Drawing.Rectangle atmRect = new System.Drawing.Rectangle(0, 0, masterPage.PrintLayout.Printer.paperSize.Width, masterPage.PrintLayout.Printer.paperSize.Height);
            mPrintLayout.Printer.paperSize = atmRect;
            // This assignment comes after the master's landscape value was copied above, so the
            // page ends up in landscape.
            mPrintLayout.Printer.LandScape = true;     
            mPrintLayout.Printer.OutInBlackWhite = masterPage.PrintLayout.Printer.OutInBlackWhite;
            // The print extents and printer properties are refreshed after all the settings have
            // been copied.
            mPrintLayout.Printer.PrintExtents();
            mPrintLayout.Printer.UpdatePrinterFromProperties();

        }

        private void SetTableOfContents()
        {
            //Plot out the table of product ties
            if ((mRectTOCArea != null) && (mDocSettings.DocumentType == GlobalDefines.eDocumentType.SurfaceNonElectric))
            {
                // The legend is drawn only for surface non-electric documents whose border has a
                // TOC area. Products fill the grid top to bottom and then left to right. With row
                // height h, item 0 sits at y+3h in column 0, item 3 at y in column 0, and item 4
                // at the top of column 1.
                List<bpVdProductData> usedProductDetails = classHelperFunctions.GetUsedHoleTieProducts(mDoc);
                // Cells split the TOC area evenly; for example, a 300 by 80 area gives cells 100
                // wide and 20 high.
                double colWidth = mRectTOCArea.Width / ((double)MAX_TOC_COLS);
                double rowHeight = mRectTOCArea.Height / ((double)MAX_TOC_ROWS);
                int curRow = 0;
                int curCol = 0;
                for (int x = 0; x < usedProductDetails.Count; x++)
                {
                    if (x >= (MAX_TOC_ROWS * MAX_TOC_COLS))
                        break;
                    // Row 0 gets the largest y, so the rows run downward from the top of the area.
                    double newY = mRectTOCArea.InsertionPoint.y + (((double)(MAX_TOC_ROWS - 1) - curRow) * rowHeight);
                    double newX = mRectTOCArea.InsertionPoint.x + (curCol) * colWidth;
                    AddProductTieDiagram(usedProductDetails[x], newX, newY, colWidth, rowHeight);
                    curRow += 1;
                    if (curRow >= MAX_TOC_ROWS)
                    {
                        curCol += 1;
                        curRow = 0;
                    }
                }
            }
        }

        private void AddProductTieDiagram(bpVdProductData productData, double xPos, double yPos, double ColWidth, double RowHeight)
        {
            // One cell holds a tie symbol a quarter of the cell wide, followed by the text. For a
            // 100 by 20 cell: the pattern unit is 25, the arrow step 2.5, the centre-line step
            // 1.25 and the tick half-height 5. The line sits at y+10, the middle of the row.
            double startHorzProduct = xPos;
            double yPosHorzLine = yPos + RowHeight / 2;
            double spacePadding = ColWidth / 20.0;
            double patternUnit = (ColWidth / 4.0);
            double patternIncStep = patternUnit / 10.0;
            double patternIncStepCL = patternUnit / 20.0;
            double patternHeight = RowHeight / 4.0;
            //Add Horizontal Line
            vdLine atmHorzLine = new vdLine();
            atmHorzLine.InitializeProperties();
            atmHorzLine.SetUnRegisterDocument(mDoc);
            atmHorzLine.setDocumentDefaults();
            atmHorzLine.PenColor.SystemColor = productData.ProductRow.ProductColour;
            // A white product colour is swapped for a black foreground pen. The same swap is
            // repeated for every line drawn in this legend.
            if (atmHorzLine.PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
            {
                atmHorzLine.PenColor.SystemColor = System.Drawing.Color.Black;
                atmHorzLine.PenColor.IsForGround = true;
            }
            atmHorzLine.StartPoint = new gPoint(startHorzProduct, yPosHorzLine);
            atmHorzLine.EndPoint = new gPoint(startHorzProduct + patternUnit, yPosHorzLine);
            mPrintLayout.Entities.AddItem(atmHorzLine);
            // The item is added to mAddedBorderItems as well as to the layout. The border scaling
            // has already run at this point, so these items sit in printer units taken from the
            // scaled TOC area.
            mAddedBorderItems.AddItem(atmHorzLine);
            //Add the Sequence Start Pattern
            DrawLeftArrowPattern(productData, new gPoint(startHorzProduct, yPosHorzLine), productData.ProductRow.ArrowStyle, patternHeight, patternIncStep);
            //Add the Sequence End Pattern
            if (!productData.IsUniDirectional)
            {
                // The end pattern is drawn only for products that are not one-way. It starts at
                // the right end of the line and mirrors the start pattern.
                DrawRightArrowPattern(productData, new gPoint(startHorzProduct + patternUnit, yPosHorzLine), productData.ProductRow.ArrowStyle, patternHeight, patternIncStep);
            }
            //Add the Center Line Pattern
            DrawCentreLinePattern(productData, new gPoint(startHorzProduct + (patternUnit / 2.0), yPosHorzLine), productData.ProductRow.CentreLineStyle, patternHeight, patternIncStepCL);
            //Add the text description
            vdText atmText = new vdText();
            atmText.InitializeProperties();
            atmText.SetUnRegisterDocument(mDoc);
            atmText.setDocumentDefaults();
            // The label reads the range, type and product ids, followed by the use count in
            // brackets.
            atmText.TextString = productData.ProductRangeId + " " + productData.ProductTypeId + " " + productData.ProductId + " (" + productData.UsedCount.ToString()+")";
            // The text starts 3% of the cell width past the right end of the symbol; for example,
            // 3 for a cell 100 wide.
            atmText.InsertionPoint = new gPoint(startHorzProduct + patternUnit + (ColWidth / 100.0 *3), yPosHorzLine);
            // The text height works out to 1.2 times patternHeight; for example, 5 gives 6. Its
            // baseline sits on the symbol's line.
            atmText.Height = patternHeight * 2.0 / 100.0 * 60.0;
            atmText.VerJustify = VdConstVerJust.VdTextVerBaseLine;
            mPrintLayout.Entities.AddItem(atmText);
            mAddedBorderItems.AddItem(atmText);
        }

        /// <summary>
        /// Walks the pattern left to right from startPoint, one IncStep per character, and moves
        /// startPoint in place, so callers pass a fresh point. An 'A' draws two strokes from the
        /// current point to 75% of a step right and MaxHeight above and below, forming an arrow
        /// head. An 'L' draws a full-height vertical stroke half a step in. With a step of 2.5, the
        /// pattern "AL" gives an arrow head from x0 to x0+1.875 and a line at x0+3.75.
        /// </summary>
        private void DrawLeftArrowPattern(bpVdProductData productData, gPoint startPoint, string ArrowPattern, double MaxHeight, double IncStep)
        {
            //A = arrow, L = line, anything else = space
            foreach (char pat in ArrowPattern)
            {
                if (pat == 'A')
                {
                    //An arrow head - is a cross X
                    vdLine atmVertLine = new vdLine();
                    atmVertLine.InitializeProperties();
                    atmVertLine.SetUnRegisterDocument(mDoc);
                    atmVertLine.setDocumentDefaults();
                    atmVertLine.PenColor.SystemColor = productData.ProductRow.ProductColour;
                    if (atmVertLine.PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                    {
                        atmVertLine.PenColor.SystemColor = System.Drawing.Color.Black;
                        atmVertLine.PenColor.IsForGround = true;
                    }
                    atmVertLine.StartPoint = new gPoint(startPoint.x, startPoint.y);
                    atmVertLine.EndPoint = new gPoint(startPoint.x + IncStep / 100.0 * 75.0, startPoint.y - MaxHeight);
                    mPrintLayout.Entities.AddItem(atmVertLine);
                    mAddedBorderItems.AddItem(atmVertLine);
                    vdLine atmVertLine1 = new vdLine();
                    atmVertLine1.InitializeProperties();
                    atmVertLine1.SetUnRegisterDocument(mDoc);
                    atmVertLine1.setDocumentDefaults();
                    atmVertLine1.PenColor.SystemColor = productData.ProductRow.ProductColour;
                    if (atmVertLine1.PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                    {
                        atmVertLine1.PenColor.SystemColor = System.Drawing.Color.Black;
                        atmVertLine1.PenColor.IsForGround = true;
                    }
                    atmVertLine1.StartPoint = new gPoint(startPoint.x, startPoint.y);
                    atmVertLine1.EndPoint = new gPoint(startPoint.x + IncStep / 100.0 * 75.0, startPoint.y + MaxHeight);
                    mPrintLayout.Entities.AddItem(atmVertLine1);
                    mAddedBorderItems.AddItem(atmVertLine1);
                }
                else if (pat == 'L')
                {
                    //A Line - centered on this step
                    vdLine atmVertLine = new vdLine();
                    atmVertLine.InitializeProperties();
                    atmVertLine.SetUnRegisterDocument(mDoc);
                    atmVertLine.setDocumentDefaults();
                    atmVertLine.PenColor.SystemColor = productData.ProductRow.ProductColour;
                    if (atmVertLine.PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                    {
                        atmVertLine.PenColor.SystemColor = System.Drawing.Color.Black;
                        atmVertLine.PenColor.IsForGround = true;
                    }
                    atmVertLine.StartPoint = new gPoint(startPoint.x + IncStep / 100.0 * 50.0, startPoint.y + MaxHeight);
                    atmVertLine.EndPoint = new gPoint(startPoint.x + IncStep / 100.0 * 50.0, startPoint.y - MaxHeight);
                    mPrintLayout.Entities.AddItem(atmVertLine);
                    mAddedBorderItems.AddItem(atmVertLine);
                }
                // Advances even for characters that draw nothing, so a space leaves a gap of one
                // step.
                startPoint.x += IncStep;
            }
        }
        /// <summary>
        /// Mirror of DrawLeftArrowPattern. It starts at the right end and moves left, with the
        /// strokes pointing left, so the same pattern reads from each outer end inward.
        /// </summary>
        private void DrawRightArrowPattern(bpVdProductData productData, gPoint startPoint, string ArrowPattern, double MaxHeight, double IncStep)
        {
            //A = arrow, L = line, anything else = space
            foreach (char pat in ArrowPattern)
            {
                if (pat == 'A')
                {
                    //An arrow head - is a cross X
                    vdLine atmVertLine = new vdLine();
                    atmVertLine.InitializeProperties();
                    atmVertLine.SetUnRegisterDocument(mDoc);
                    atmVertLine.setDocumentDefaults();
                    atmVertLine.PenColor.SystemColor = productData.ProductRow.ProductColour;
                    if (atmVertLine.PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                    {
                        atmVertLine.PenColor.SystemColor = System.Drawing.Color.Black;
                        atmVertLine.PenColor.IsForGround = true;
                    }
                    atmVertLine.StartPoint = new gPoint(startPoint.x, startPoint.y);
                    atmVertLine.EndPoint = new gPoint(startPoint.x - (IncStep / 100.0 * 75.0), startPoint.y - MaxHeight);
                    mPrintLayout.Entities.AddItem(atmVertLine);
                    mAddedBorderItems.AddItem(atmVertLine);
                    vdLine atmVertLine1 = new vdLine();
                    atmVertLine1.InitializeProperties();
                    atmVertLine1.SetUnRegisterDocument(mDoc);
                    atmVertLine1.setDocumentDefaults();
                    atmVertLine1.PenColor.SystemColor = productData.ProductRow.ProductColour;
                    if (atmVertLine1.PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                    {
                        atmVertLine1.PenColor.SystemColor = System.Drawing.Color.Black;
                        atmVertLine1.PenColor.IsForGround = true;
                    }
                    atmVertLine1.StartPoint = new gPoint(startPoint.x, startPoint.y);
                    atmVertLine1.EndPoint = new gPoint(startPoint.x - IncStep / 100.0 * 75.0, startPoint.y + MaxHeight);
                    mPrintLayout.Entities.AddItem(atmVertLine1);
                    mAddedBorderItems.AddItem(atmVertLine1);
                }
                else if (pat == 'L')
                {
                    //A Line - centered on this step
                    vdLine atmVertLine = new vdLine();
                    atmVertLine.InitializeProperties();
                    atmVertLine.SetUnRegisterDocument(mDoc);
                    atmVertLine.setDocumentDefaults();
                    atmVertLine.PenColor.SystemColor = productData.ProductRow.ProductColour;
                    if (atmVertLine.PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                    {
                        atmVertLine.PenColor.SystemColor = System.Drawing.Color.Black;
                        atmVertLine.PenColor.IsForGround = true;
                    }
                    atmVertLine.StartPoint = new gPoint(startPoint.x - IncStep / 100.0 * 50.0, startPoint.y + MaxHeight);
                    atmVertLine.EndPoint = new gPoint(startPoint.x - IncStep / 100.0 * 50.0, startPoint.y - MaxHeight);
                    mPrintLayout.Entities.AddItem(atmVertLine);
                    mAddedBorderItems.AddItem(atmVertLine);
                }
                // Moves left by one step for each character.
                startPoint.x -= IncStep;
            }
        }

        /// <summary>
        /// Centres the pattern on startPoint with strokes half a step apart. Leading and trailing
        /// spaces are trimmed, but every remaining character, inner spaces included, draws one
        /// full-height stroke.
        /// </summary>
        private void DrawCentreLinePattern(bpVdProductData productData, gPoint startPoint, string linePattern, double MaxHeight, double IncStep)
        {
            int patternCount = linePattern.Trim().Length;
            if (patternCount > 0)
            {
                // Shifts left by half the total span. For example, three characters with a step of
                // 1.25 are spaced 0.625 apart and shifted by 0.625, giving strokes at c−0.625, c
                // and c+0.625. An empty or all-space pattern draws nothing.
                startPoint.x -= (patternCount - 1) * (IncStep / 100.0 * 50.0) / 2.0;
                foreach (char pat in linePattern.Trim())
                {
                    vdLine atmVertLine = new vdLine();
                    atmVertLine.InitializeProperties();
                    atmVertLine.SetUnRegisterDocument(mDoc);
                    atmVertLine.setDocumentDefaults();
                    atmVertLine.PenColor.SystemColor = productData.ProductRow.ProductColour;
                    if (atmVertLine.PenColor.SystemColor.ToArgb() == System.Drawing.Color.White.ToArgb())
                    {
                        atmVertLine.PenColor.SystemColor = System.Drawing.Color.Black;
                        atmVertLine.PenColor.IsForGround = true;
                    }
                    atmVertLine.StartPoint = new gPoint(startPoint.x, startPoint.y + MaxHeight);
                    atmVertLine.EndPoint = new gPoint(startPoint.x, startPoint.y - MaxHeight);
                    mPrintLayout.Entities.AddItem(atmVertLine);
                    mAddedBorderItems.AddItem(atmVertLine);
                    startPoint.x += (IncStep / 100.0 * 50.0);
                }
            }
        }

        //Calculate the print box size using paper size
        public void CalculateAndSetPrintBoxSize()
        {
            // Needs the viewport from SetPrintLayoutBorder and the print box. It also reads the
            // paper border, which is captured in the same call that builds the viewport.
            if ((mPrintViewPort != null) && (mPrintBoxObject != null))
            {
                double paperHeight = 0;
                paperHeight = mPrintLayout.Printer.PrintablePaperHInch().Height;      
                //Printer Ratio
                double atmPrinterRatio = mPrintViewPort.Height / mPrintViewPort.Width;
                //Printer Border Scale
                double atmBorderRatio = paperHeight / mBorderPaperBorder.Height;
                //BorderHeightInchesInCadUnits
                double atmBorderHeight = mPrintViewPort.Height * atmBorderRatio;
                //Print Box Height
                if (mDocSettings.MeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    // Metric path, traced with numbers. A paper height of 800 over a border height
                    // of 200 gives a ratio of 4, and a viewport 150 high then gives 600. Then
                    // 600/100×25.4/1000 = 0.1524, and at a print scale of 500 the view size and
                    // box height are 76.2. A viewport 150 by 225 has a ratio of 0.667, so the box
                    // becomes 114.3 wide and keeps the viewport's proportions.
                    double atmOffset = atmBorderHeight / 100.0 * 25.4 / 1000.0;
                    mPrintViewPort.ViewSize = atmOffset * mDocSettings.PrintScale;
                    mPrintBoxObject.Height = mPrintViewPort.ViewSize;
                    mPrintBoxObject.Width = mPrintViewPort.ViewSize / atmPrinterRatio;
                }
                else
                {
                    // The imperial path divides by 12 instead: the same 600 gives 0.5, and a view
                    // size of 250 at a scale of 500.
                    double atmOffset = atmBorderHeight / 100.0 / 12.0;
                    mPrintViewPort.ViewSize = atmOffset * mDocSettings.PrintScale;
                    mPrintBoxObject.Height = mPrintViewPort.ViewSize;
                    mPrintBoxObject.Width = mPrintViewPort.ViewSize / atmPrinterRatio;
                }
                // The box and the layout are both refreshed after the size change.
                mPrintBoxObject.Update();
                mPrintLayout.Update();
            }
        }

        //Update Print Box to be the view port
        public void SetPrintBoxToViewPort(bool doUpdate)
        {
            // Does nothing until both the viewport and the print box exist.
            if ((mPrintViewPort != null) && (mPrintBoxObject != null))
            {
                // The viewport is centred on the print box's centre.
                mPrintViewPort.ViewCenter.CopyFrom(mPrintBoxObject.CentrePoint);
                Matrix atmWorldMatrix = new Matrix();
                // Translates to the origin, rotates about Z by minus the box angle, then
                // translates back. The view therefore turns about its own centre, so the box's
                // edges line up with the viewport. The X and Y rotations are by zero and leave the
                // matrix unchanged.
                atmWorldMatrix.TranslateMatrix(-1 * mPrintViewPort.ViewCenter);
                atmWorldMatrix.RotateXMatrix(VectorDraw.Geometry.Globals.DegreesToRadians(0));
                atmWorldMatrix.RotateYMatrix(VectorDraw.Geometry.Globals.DegreesToRadians(0));
                atmWorldMatrix.RotateZMatrix(-mPrintBoxObject.RotationAngle);
                atmWorldMatrix.TranslateMatrix(mPrintViewPort.ViewCenter);
                mPrintViewPort.World2ViewMatrix = atmWorldMatrix;
                if (mNorthArrowObject != null)
                {
                    // The arrow turns opposite to the view; for example, a box angle of π/6 gives
                    // 11π/6. It is then reordered in the layout again.
                    mNorthArrowObject.Rotation = 2 * Math.PI - mPrintBoxObject.RotationAngle;
                    mPrintLayout.Entities.ChangeOrder(mNorthArrowObject,false);
                }
                // Zooms the layout to its extents. When doUpdate is false, refreshing the layout
                // is left to the caller.
                mPrintLayout.ZoomExtents();
                if (doUpdate == true)
                {
                    mPrintLayout.Update();
                }
            }
        }

        //Print the sheet to the given printer settings
        public void Print()
        {
            //Prepare the printer for printing
            string atmDocName = Path.GetFileNameWithoutExtension(mDocSettings.Document.FileName) + "-" + mPageNumber.ToString();
            // The job name is the drawing file name without its extension, followed by the page
            // number; for example, Site on page 3 gives "Site-3".
            mPrintLayout.Printer.DocumentName = atmDocName;
            // The print area is reset to the layout's extents just before the job is sent.
            mPrintLayout.Printer.PrintExtents();
            mPrintLayout.Printer.PrintOut();
        }
    }
}
