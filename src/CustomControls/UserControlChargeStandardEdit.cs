/*
 * Edits one charge-standard length rule as a VectorDraw drawing and writes the result back into a
 * DSChargeStandard dataset. Assigning ChargeLengthRuleRow rebuilds the drawing using the primer
 * type, measurement units and dataset already assigned, so set those first, and set EditingGlobals
 * before ChargeRow. Drags carrying an eChargeDragType insert decks or primers into the length
 * figure or set a deck's timing zone, and the grip selection decides which property panel is
 * shown. OK copies the figure's decks and primers into the deck and primer tables, validates them
 * and then raises OnChargeStandardEditorClosed(true); Cancel raises it with false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Actions;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Forms;
using System.Collections.Generic;
using System.Data;

namespace BLASTPlanSystem.CustomControls
{
    /// <summary>
    /// splitContainerMain puts the drawing control and zoom toolbar in its first panel and
    /// splitContainerControls in its second. splitContainerControls holds the select panels and
    /// property panels in its first panel and the OK and Cancel buttons in its second. Both select
    /// panels share one parent and all three property panels share another, and the property
    /// setters and UpdatePropertiesWindow decide which of them is visible and docked to fill.
    /// </summary>
    public class UserControlChargeStandardEdit : UserControl
    {
        /// <summary>
        /// saveResult is true only when OK was pressed and both validation checks passed, and false
        /// when Cancel was pressed.
        /// </summary>
        public delegate void DelegateChargeStandardEditorClosed(bool saveResult);
        /// <summary>
        /// Raised only by the OK and Cancel handlers. A failed validation raises nothing, so the
        /// host hears nothing until the user corrects the drawing or cancels. With no subscriber,
        /// OK still writes into the dataset and both buttons still cancel the running command.
        /// </summary>
        public event DelegateChargeStandardEditorClosed OnChargeStandardEditorClosed;

        /// <summary>
        /// Value placed on the drag data to say what is being dragged. The drag-over and drop
        /// handlers ignore any drag whose data has no value of this type. The value chooses among
        /// their three paths: insert a new deck, insert a new primer on a deck, or set a deck's
        /// timing zone.
        /// </summary>
        public enum eChargeDragType
        {
            Deck = 0,
            Primer = 1,
            TimingZone = 2,
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.SplitContainer splitContainerControls;
        /// <summary>
        /// Holds the three property panels; UpdatePropertiesWindow shows the one that matches the
        /// first grip-selected deck or primer and hides the rest.
        /// </summary>
        private System.Windows.Forms.Panel panelSaveAndClose;
        private System.Windows.Forms.Panel panelSelectionEdit;
        /// <summary>
        /// Holds both select panels; after the ChargeStandardPrimerType setter runs, only one of
        /// them is enabled, visible and docked to fill.
        /// </summary>
        private System.Windows.Forms.Panel panelSelectDeckAndPrimer;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Hosts the VectorDraw document. The key, grip-selection, drag-over, drop, modify and
        /// action-end events wired in InitializeComponent drive every editing handler below.
        /// </summary>
        private UserControlBaseDBvdDocument userControlBaseDBvdDocument1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomExtents;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomPan;
        private System.Windows.Forms.Button buttonOK;
        private UserControlChargeStandardEditNonElectricSelectPanel userControlChargeStandardEditNonElectricSelectPanel1;
        private UserControlChargeStandardEditElectronicSelectPanel userControlChargeStandardEditElectronicSelectPanel1;
        private UserControlChargeStandardEditDeckProperties userControlChargeStandardEditDeckProperties1;
        private UserControlChargeStandardEditPrimerNonElectricProperties userControlChargeStandardEditPrimerNonElectricProperties1;
        private UserControlChargeStandardEditPrimerElectronicProperties userControlChargeStandardEditPrimerElectronicProperties1;

        /// <summary>
        /// Dataset shared with the select and property panels. SerializeToDataSet adds, changes and
        /// deletes rows of its ChargeStandardLengthRuleDeck and ChargeStandardLengthRuleDeckPrimer
        /// tables in place; this control never accepts or rejects those changes.
        /// </summary>
        private DSChargeStandard mChargeStandardDataSet = null;
        /// <summary>
        /// Charge row whose null PF columns the ChargeRow setter fills with defaults; it is passed
        /// to the powder factor viewer.
        /// </summary>
        private DSChargeStandard.ChargeStandardRow mChargeRow = null;
        /// <summary>
        /// Rule handed to the figure factory. Serialization then keys the rows it writes by the
        /// figure's own ChargeLengthRuleRow.
        /// </summary>
        private DSChargeStandard.ChargeStandardLengthRuleRow mChargeLengthRuleRow = null;

        /// <summary>
        /// Defaults to NonElectric, the value the designer also gives the deck properties panel, so
        /// the two agree before the setter is first called.
        /// </summary>
        private ChargeStandardGlobals.eChargeStandardPrimerType mChargeStandardPrimerType = ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;
        /// <summary>
        /// Set this before ChargeStandardDataSet, because that setter loads the default
        /// non-electric product only while this is NonElectric. Changing it swaps the select panels
        /// and updates the deck panel. It does not rebuild an existing drawing or touch the primer
        /// property panels. The drag, validation and property code read the field at the moment
        /// they run.
        /// </summary>
        public ChargeStandardGlobals.eChargeStandardPrimerType ChargeStandardPrimerType
        {
            get { return mChargeStandardPrimerType; }
            set
            {
                mChargeStandardPrimerType = value;
                userControlChargeStandardEditDeckProperties1.ChargeStandardPrimerType = mChargeStandardPrimerType;
                if (mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                {
                    userControlChargeStandardEditNonElectricSelectPanel1.Enabled = true;
                    userControlChargeStandardEditNonElectricSelectPanel1.Visible = true;
                    userControlChargeStandardEditNonElectricSelectPanel1.Dock = DockStyle.Fill;
                    // The hidden panel is also undocked and disabled, so only the shown one fills
                    // panelSelectDeckAndPrimer and receives input.
                    userControlChargeStandardEditElectronicSelectPanel1.Enabled = false;
                    userControlChargeStandardEditElectronicSelectPanel1.Visible = false;
                    userControlChargeStandardEditElectronicSelectPanel1.Dock = DockStyle.None;
                }
                else
                {
                    userControlChargeStandardEditNonElectricSelectPanel1.Enabled = false;
                    userControlChargeStandardEditNonElectricSelectPanel1.Visible = false;
                    userControlChargeStandardEditNonElectricSelectPanel1.Dock = DockStyle.None;
                    userControlChargeStandardEditElectronicSelectPanel1.Enabled = true;
                    userControlChargeStandardEditElectronicSelectPanel1.Visible = true;
                    userControlChargeStandardEditElectronicSelectPanel1.Dock = DockStyle.Fill;
                }
            }
        }

        private GlobalDefines.eMeasurementUnits mMeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
        /// <summary>
        /// Units go to the three property panels but not to the select panels. The field is read
        /// when the ChargeRow setter picks defaults, when the drawing is built and when a deck is
        /// dropped, so set it before ChargeRow and ChargeLengthRuleRow.
        /// </summary>
        public GlobalDefines.eMeasurementUnits MeasurementUnits
        {
            get { return mMeasurementUnits; }
            set
            {
                mMeasurementUnits = value;
                userControlChargeStandardEditDeckProperties1.MeasurementUnits = mMeasurementUnits;
                userControlChargeStandardEditPrimerElectronicProperties1.MeasurementUnits = mMeasurementUnits;
                userControlChargeStandardEditPrimerNonElectricProperties1.MeasurementUnits = mMeasurementUnits;
            }
        }

        /// <summary>
        /// Both select panels get the dataset, although only one is visible. In non-electric mode
        /// the first DefaultNonElectricProduct row preselects range, type and product and marks the
        /// product valid, so decks and primers can be dropped without first choosing a product.
        /// With a null dataset or an empty default table, the panel keeps whatever product it
        /// already had. The designer starts it empty and not valid, and in that state non-electric
        /// deck and primer drops show the choose-product message.
        /// </summary>
        public DSChargeStandard ChargeStandardDataSet
        {
            get { return mChargeStandardDataSet; }
            set
            {
                mChargeStandardDataSet = value;

                userControlChargeStandardEditElectronicSelectPanel1.ChargeStandardDataSet = mChargeStandardDataSet;
                userControlChargeStandardEditNonElectricSelectPanel1.ChargeStandardDataSet = mChargeStandardDataSet;

                if (mChargeStandardDataSet != null && mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                {
                    if (mChargeStandardDataSet.DefaultNonElectricProduct.Rows.Count > 0)
                    {
                        // Only the first row of DefaultNonElectricProduct is used; any further
                        // rows are ignored.
                        userControlChargeStandardEditNonElectricSelectPanel1.ProductRangeId = mChargeStandardDataSet.DefaultNonElectricProduct[0].ProductRangeId;
                        userControlChargeStandardEditNonElectricSelectPanel1.ProductTypeId = mChargeStandardDataSet.DefaultNonElectricProduct[0].ProductTypeId;
                        userControlChargeStandardEditNonElectricSelectPanel1.ProductId = mChargeStandardDataSet.DefaultNonElectricProduct[0].ProductId;
                        userControlChargeStandardEditNonElectricSelectPanel1.ProductValid = true;
                    }
                }
            }
        }
        /// <summary>
        /// Storing a row fills each of its null PF columns with a default and leaves non-null ones
        /// alone, so values that were already saved survive. Document defaults from
        /// ActiveDocumentSettings are used only when EditingGlobals is false; otherwise fixed
        /// values for the current units apply. EditingGlobals and MeasurementUnits are read once,
        /// here, so later changes to them do not redo the defaults. A null row is stored with no
        /// other effect.
        /// </summary>
        public DSChargeStandard.ChargeStandardRow ChargeRow
        {
            get { return mChargeRow; }
            set
            {
                mChargeRow = value;
                if (mChargeRow != null)
                {
                    // The hole diameter is taken from the standard diameter table for the current
                    // units, indexed by the document's default index. Example: index 2 picks the
                    // third table entry. An index that is negative or not below the table length
                    // falls back to entry 0, and so does any case while editing globals.
                    if (mChargeRow.IsPFHoleDiameterNull())
                    {
                        bool useDefault = false;
                        if (!mEditingGlobals)
                        {
                            // The index is read from the active document's settings at the moment
                            // ChargeRow is assigned.
                            int defaultHoleDiameter = ActiveDocumentSettings.DocumentSettings.DefaultHoleDiameterIndex;
                            if (defaultHoleDiameter >= 0)
                            {
                                if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                                {
                                    if (defaultHoleDiameter < GlobalDefines.StandardHoleDiametersMetricValues.Length)
                                    {
                                        mChargeRow.PFHoleDiameter = GlobalDefines.StandardHoleDiametersMetricValues[defaultHoleDiameter];
                                        useDefault = true;
                                    }
                                }
                                else
                                {
                                    if (defaultHoleDiameter < GlobalDefines.StandardHoleDiametersFeetValues.Length)
                                    {
                                        mChargeRow.PFHoleDiameter = GlobalDefines.StandardHoleDiametersFeetValues[defaultHoleDiameter];
                                        useDefault = true;
                                    }
                                }
                            }
                        }
                        // The fallback reads entry 0, so each units table must hold at least one
                        // value.
                        if (!useDefault)
                        {
                            if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                            {
                                mChargeRow.PFHoleDiameter = GlobalDefines.StandardHoleDiametersMetricValues[0];
                            }
                            else
                            {
                                mChargeRow.PFHoleDiameter = GlobalDefines.StandardHoleDiametersFeetValues[0];
                            }
                        }
                    }
                    // Burden is copied unchanged from the document settings. When editing globals
                    // it is 5 in metres and 20 in the other units.
                    if (mChargeRow.IsPFBurdenNull())
                    {
                        if (!mEditingGlobals)
                        {
                            mChargeRow.PFBurden = ActiveDocumentSettings.DocumentSettings.DefaultHoleBurden;
                        }
                        else
                        {
                            if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                            {
                                mChargeRow.PFBurden = 5;
                            }
                            else
                            {
                                mChargeRow.PFBurden = 20;
                            }
                        }
                    }
                    // Spacing follows the same rule as burden: the document default, or 5 or 20
                    // when editing globals.
                    if (mChargeRow.IsPFSpacingNull())
                    {
                        if (!mEditingGlobals)
                        {
                            mChargeRow.PFSpacing = ActiveDocumentSettings.DocumentSettings.DefaultHoleSpacing;
                        }
                        else
                        {
                            if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                            {
                                mChargeRow.PFSpacing = 5;
                            }
                            else
                            {
                                mChargeRow.PFSpacing = 20;
                            }
                        }
                    }
                    // Sub-drill has no document default and does not depend on EditingGlobals: it
                    // is 1.5 in metres and 3 in the other units.
                    if (mChargeRow.IsPFSubDrillNull())
                    {
                        if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                        {
                            mChargeRow.PFSubDrill = 1.5;
                        }
                        else
                        {
                            mChargeRow.PFSubDrill = 3;
                        }
                    }
                    // The pre-split and sub-grade flags default to false when null.
                    if (mChargeRow.IsPFIsPreSplitNull())
                    {
                        mChargeRow.PFIsPreSplit = false;
                    }
                    if (mChargeRow.IsPFIsSubGradeNull())
                    {
                        mChargeRow.PFIsSubGrade = false;
                    }
                }
            }
        }
        /// <summary>
        /// Assigning a non-null rule clears the document and redraws it from that rule, which
        /// discards any figure edits not yet written by OK. Assigning null only clears the field
        /// and keeps the current drawing. The rebuild reads the dataset, primer type and units
        /// fields, so set those first.
        /// </summary>
        public DSChargeStandard.ChargeStandardLengthRuleRow ChargeLengthRuleRow
        {
            get { return mChargeLengthRuleRow; }
            set
            {
                mChargeLengthRuleRow = value;
                if (mChargeLengthRuleRow != null)
                {
                    SetChargeLengthDisplayFromData();
                }
            }
        }
        /// <summary>
        /// When true, the ChargeRow setter ignores ActiveDocumentSettings and uses fixed defaults,
        /// and the powder factor viewer receives the flag. It is never pushed to child panels, so
        /// setting it after ChargeRow does not change defaults already written.
        /// </summary>
        private bool mEditingGlobals = false;
        public bool EditingGlobals
        {
            get { return mEditingGlobals; }
            set { mEditingGlobals = value; }
        }

        /// <summary>
        /// Designer setup runs first so the toolbar buttons and child controls exist before images
        /// and handlers are attached. The layout tab and its popup menu are hidden. The three
        /// property panels stay hidden until a deck or primer is grip-selected. Both select panels
        /// send their powder factor request to the same handler, so either primer mode opens the
        /// same viewer.
        /// </summary>
        public UserControlChargeStandardEdit()
        {
            InitializeComponent();

            SetupToolstripItems();

            userControlBaseDBvdDocument1.ScrollableControl.ShowLayoutPopupMenu = false;
            userControlBaseDBvdDocument1.ScrollableControl.SetShowLayoutTab(false);

            userControlChargeStandardEditDeckProperties1.Visible = false;
            userControlChargeStandardEditPrimerElectronicProperties1.Visible = false;
            userControlChargeStandardEditPrimerNonElectricProperties1.Visible = false;

            userControlChargeStandardEditElectronicSelectPanel1.PowderFactorViewRequest += new EventHandler(PowderFactorViewRequest);
            userControlChargeStandardEditNonElectricSelectPanel1.PowderFactorViewRequest += new EventHandler(PowderFactorViewRequest);
        }

        /// <summary>
        /// The four toolbar handlers forward directly to the drawing control's zoom commands and do
        /// not touch the dataset.
        /// </summary>
        private void toolStripButtonZoomIn_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ZoomIn();
        }

        private void toolStripButtonZoomOut_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ZoomOut();
        }

        private void toolStripButtonZoomExtents_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ZoomExtents();
        }

        private void toolStripButtonZoomPan_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ZoomPan();
        }

        /// <summary>
        /// Rebuilds the whole drawing from mChargeLengthRuleRow. SetupNewDocument empties the
        /// document first; the static factory then creates the length figure, and Update lays it
        /// out. The finally block resumes layout, zooms to extents and redraws even if the factory
        /// throws, so the control is never left suspended. SerializeToDataSet and
        /// PowderFactorViewRequest later search the model entities for a figure of this type.
        /// </summary>
        private void SetChargeLengthDisplayFromData()
        {
            userControlBaseDBvdDocument1.SuspendLayout();
            try
            {
                SetupNewDocument(userControlBaseDBvdDocument1.ActiveDocument);

                if (mChargeLengthRuleRow != null)
                {
                    // The factory receives the document to draw into, together with the dataset,
                    // rule, primer type and units this control currently holds.
                    bpChargeStandardLengthEdit fullCharge = bpChargeStandardLengthEdit.CreateChargeStandardEditFromDataRow(userControlBaseDBvdDocument1.ActiveDocument, mChargeStandardDataSet, mChargeLengthRuleRow, mChargeStandardPrimerType, mMeasurementUnits);
                    fullCharge.Update();
                }
            }
            finally
            {
                userControlBaseDBvdDocument1.ResumeLayout();

                // Zooming after layout resumes fits the view to the newly built figure.
                userControlBaseDBvdDocument1.ActiveDocument.ZoomExtents();

                userControlBaseDBvdDocument1.ActiveDocument.Update();
                userControlBaseDBvdDocument1.ActiveDocument.Redraw(true);
            }
        }
        /// <summary>
        /// Each zoom button gets an image converted from an icon resource and a tooltip made from
        /// the matching menu text after the helper strips its ampersands.
        /// </summary>
        private void SetupToolstripItems()
        {
            toolStripButtonZoomIn.Image = Properties.Resources.EditZoomIn.ToBitmap();
            toolStripButtonZoomIn.ToolTipText = classHelperFunctions.StripMenuAmpersandFromString(Properties.Resources.MenuZoomIn);
            toolStripButtonZoomOut.Image = Properties.Resources.EditZoomOut.ToBitmap();
            toolStripButtonZoomOut.ToolTipText = classHelperFunctions.StripMenuAmpersandFromString(Properties.Resources.MenuZoomOut);
            toolStripButtonZoomExtents.Image = Properties.Resources.EditZoomExtents.ToBitmap();
            toolStripButtonZoomExtents.ToolTipText = classHelperFunctions.StripMenuAmpersandFromString(Properties.Resources.MenuZoomExtents);
            toolStripButtonZoomPan.Image = Properties.Resources.EditZoomPan.ToBitmap();
            toolStripButtonZoomPan.ToolTipText = classHelperFunctions.StripMenuAmpersandFromString(Properties.Resources.MenuZoomPan);
        }

        /// <summary>
        /// Resets a document for editing. doc.New() drops every existing entity, so this must run
        /// before any figure is created. EnableAutoGripOn ends false, which is the state the Escape
        /// branch of the key handler checks. IsModified is cleared after the settings so the setup
        /// itself does not count as a change. A null document is ignored.
        /// </summary>
        private void SetupNewDocument(vdDocument doc)
        {
            if (doc != null)
            {
                doc.New();

                doc.EnableAutoGripOn = true;

                doc.ShowUCSAxis = false;

                doc.RenderMode = vdRender.Mode.Wire3d;
                doc.RenderingQuality = vdRender.RenderingQualityMode.HighQuality;

                doc.EnableAutoFocus = true;

                doc.EnableAutoGripOn = false;

                doc.EnableActiveLayerFrozen = true;

                doc.ExplodeCustomObjectsOnSave = false;

                // Wheel zoom uses the application-wide factor from the helper, and entity tooltips
                // are turned off.
                doc.MouseWheelZoomScale = classHelperFunctions.GetMouseWheelZoomFactor();
                doc.EnableToolTips = false;

                doc.IsModified = false;

                // Two named layers are added. The charge layer is locked; the deck-and-detonator
                // layer stays unlocked and is made the active layer.
                vdLayer chargeLayer = doc.Layers.Add(ChargeStandardGlobals.eChargeStandardEditLayers.ChargeStandardLayer.ToString());
                vdLayer deckAnddetonatorLayer = doc.Layers.Add(ChargeStandardGlobals.eChargeStandardEditLayers.DeckAndDetonatorLayer.ToString());

                chargeLayer.Lock = true;
                chargeLayer.Frozen = false;

                deckAnddetonatorLayer.Lock = false;
                deckAnddetonatorLayer.Frozen = false;

                doc.ActiveLayer = deckAnddetonatorLayer;
            }
        }

        /// <summary>
        /// The running command is cancelled first, as Cancel also does, before the figure is read.
        /// Serialization writes into the dataset before validation, so a rejected drawing still
        /// leaves its rows changed; pressing OK again rewrites them from the figure. If no length
        /// figure exists, validation returns false without a message and no event is raised.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ActiveDocument.CommandAction.Cancel();

            bpChargeStandardLengthEdit editLength = SerializeToDataSet();

            if(ValidateChargeLength(editLength))
            {
                if (OnChargeStandardEditorClosed != null)
                {
                    OnChargeStandardEditorClosed(true);
                }
            }
        }

        /// <summary>
        /// Checks decks before primers and shows one message for the first failure. A deck failure
        /// picks one of two messages by primer type; a primer failure has its own message. A null
        /// figure returns false with no message.
        /// </summary>
        private bool ValidateChargeLength(bpChargeStandardLengthEdit editLength)
        {
            bool result = false;

            if(editLength != null)
            {
                if(ValidateMinimumDecks(editLength))
                {
                    if(ValidateMinimumPrimers(editLength))
                    {
                        result = true;
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.UCCSEValidateMsg1, Properties.Resources.UCCSEValidateCaption1);
                    }
                }
                else
                {
                    if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                    {
                        MessageBox.Show(Properties.Resources.UCCSEValidateMsg2, Properties.Resources.UCCSEValidateCaption2);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.UCCSEValidateMsg3, Properties.Resources.UCCSEValidateCaption3);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Passes when at least one deck is a bulk or packaged explosive and at least one deck is
        /// marked fill length; these may be different decks. Example: a bulk deck that is not fill
        /// length plus a fill-length deck of any type passes. A list of explosive decks with none
        /// marked fill length fails, and so does an empty list.
        /// </summary>
        private bool ValidateMinimumDecks(bpChargeStandardLengthEdit editLength)
        {
            bool deckFound = false;
            int fillDecksFound = 0;
            for(int i=0; i<editLength.Decks.Count; i++)
            {
                if(editLength.Decks[i].IsFillLength)
                {
                    fillDecksFound++;
                }
                if(editLength.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk || editLength.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                {
                    deckFound = true;
                }
            }
            return (deckFound && fillDecksFound > 0);
        }
        /// <summary>
        /// Each explosive deck with no primers must reach a primed explosive deck through an
        /// unbroken run of explosive decks, searching backward in the list first and then forward;
        /// any other deck type ends a search. Example: for [bulk with primer, packaged without,
        /// stemming, bulk without], deck 1 finds deck 0, but deck 3 stops at the stemming deck
        /// going back and finds nothing going forward, so the check fails. An empty list returns
        /// true.
        /// </summary>
        private bool ValidateMinimumPrimers(bpChargeStandardLengthEdit editLength)
        {
            bool result = true;
            for(int i=0; i<editLength.Decks.Count; i++)
            {
                if(editLength.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk || editLength.Decks[i].DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                {
                    if(editLength.Decks[i].Primers.Count == 0) // it must be a fill deck, so primer are needed either before this or after it
                    {
                        bool primerFoundInDecksBefore = false;
                        bool primerFoundInDecksAfter = false;

                        // Backward scan: walks the explosive decks before this one and stops at
                        // the first primed one or at the first non-explosive deck.
                        for(int j=i-1; j>=0; j--)
                        {
                            if(editLength.Decks[j].DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk || editLength.Decks[j].DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                            {
                                if(editLength.Decks[j].Primers.Count > 0)
                                {
                                    primerFoundInDecksBefore = true;
                                    break;
                                }
                            }
                            else
                            {// we have found a inert gas or stemming before any explosive deck - give up looking for primers on decks before this one
                                break;
                            }
                        }
                        if(!primerFoundInDecksBefore)// didnt find a primer on a deck before this one
                        {// look after this deck
                            // The forward scan runs only when the backward scan found nothing, and
                            // it uses the same stopping rules.
                            for(int j=i+1; j<editLength.Decks.Count; j++)
                            {
                                if(editLength.Decks[j].DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk || editLength.Decks[j].DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                {
                                    if(editLength.Decks[j].Primers.Count > 0)
                                    {
                                        primerFoundInDecksAfter = true;
                                        break;
                                    }
                                }
                                else
                                {// we have found a inert gas or stemming after this deck - give up looking for primers on decks after this one
                                    break;
                                }
                            }
                        }
                        // A failure does not end the outer loop; result simply stays false for the
                        // rest of the pass.
                        if(!primerFoundInDecksBefore && !primerFoundInDecksAfter)
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        // Primed explosive decks are checked only in non-electric mode, where each
                        // primer needs non-empty range, type and product ids. Electronic primers
                        // get no id check here.
                        if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                        {
                            for(int j=0; j<editLength.Decks[i].Primers.Count; j++)
                            {
                                if(editLength.Decks[i].Primers[j].ProductRangeId == string.Empty || editLength.Decks[i].Primers[j].ProductTypeId == string.Empty || editLength.Decks[i].Primers[j].ProductId == string.Empty)
                                {
                                    result = false;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the first non-deleted length figure into the deck and primer tables in three
        /// steps. First it deletes this rule's deck rows that no figure deck references, together
        /// with their primer rows. Next it updates or creates each deck's row, in figure order.
        /// Then, for each deck, it deletes unreferenced primer rows and updates or creates the
        /// rest. Figures are matched to rows through the DeckRow and PrimerRow they hold. Returns
        /// the figure, or null with no dataset change when none exists.
        /// </summary>
        private bpChargeStandardLengthEdit SerializeToDataSet()
        {
            bpChargeStandardLengthEdit editLength = null;
            foreach(vdFigure fig in userControlBaseDBvdDocument1.ActiveDocument.Model.Entities)
            {
                if(!fig.Deleted)
                {
                    if(fig is bpChargeStandardLengthEdit)
                    {
                        editLength = fig as bpChargeStandardLengthEdit;
                        break;
                    }
                }
            }
            if(editLength != null)
            {
                // first find decks that exist in db that will no longer be needed, and delete them and their primers
                List<DSChargeStandard.ChargeStandardLengthRuleDeckRow> decksThatMightNeedRemoving = new List<DSChargeStandard.ChargeStandardLengthRuleDeckRow>();
                for(int i=0; i<mChargeStandardDataSet.ChargeStandardLengthRuleDeck.Rows.Count; i++)
                {
                    DSChargeStandard.ChargeStandardLengthRuleDeckRow deckRow = (DSChargeStandard.ChargeStandardLengthRuleDeckRow)mChargeStandardDataSet.ChargeStandardLengthRuleDeck.Rows[i];
                    // Deleted rows are skipped first because reading their column values throws.
                    // Only rows with the figure's own CSID and CSLRID are considered.
                    if(deckRow.RowState != DataRowState.Deleted && deckRow.CSID == editLength.ChargeLengthRuleRow.CSID && deckRow.CSLRID == editLength.ChargeLengthRuleRow.CSLRID)
                    {
                        bool deckStillExists = false;
                        foreach (bpChargeStandardLengthEditDeck deck in editLength.Decks)
                        {
                            // DataRow does not override Equals, so the match below is against the
                            // exact row object the figure holds, not against equal key values.
                            if(deck.DeckRow != null)
                            {
                                // check to see if this deck row still exists
                                if (deck.DeckRow.Equals(deckRow))
                                {
                                    deckStillExists = true;
                                    break;
                                }
                            }
                        }
                        if(!deckStillExists)
                        {
                            decksThatMightNeedRemoving.Add(deckRow);
                        }
                    }
                }
                if(decksThatMightNeedRemoving.Count > 0)
                {
                    for(int i=0; i<decksThatMightNeedRemoving.Count; i++)
                    {
                        DSChargeStandard.ChargeStandardLengthRuleDeckRow deckRow = decksThatMightNeedRemoving[i];
                        DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow[] primers = null;
                        // Each pass re-reads the deck's primer child rows and deletes the first
                        // one. The loop ends only when that lookup returns no rows, so deleted
                        // rows must drop out of it.
                        do
                        {
                            primers = deckRow.GetChargeStandardLengthRuleDeckPrimerRows();
                            if(primers != null && primers.Length > 0)
                            {
                                DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow primerRow = primers[0];
                                primerRow.Delete();
                            }
                        } while(primers != null && primers.Length > 0);
                        // The deck row is deleted last, after all its primer rows.
                        deckRow.Delete();
                    }
                }
                // now go through decks that still exist and update them and their primers (while adding new ones where necessary)
                for(int i=0; i<editLength.Decks.Count; i++)
                {
                    bpChargeStandardLengthEditDeck deck = editLength.Decks[i];
                    // Order is renumbered from 0 in figure list order, so removed decks leave no
                    // gaps; three decks get 0, 1 and 2.
                    deck.DeckOrder = i;
                    if(deck.DeckRow != null)
                    {
                        deck.UpdateDeckRowFromDeck(deck.DeckRow);
                    }
                    else
                    {
                        // A new deck id is one more than the highest CSLRDID among this rule's
                        // current deck rows. The view is filtered by CSID and CSLRID and sorted
                        // ascending by CSLRDID, so its last row holds the maximum. Example: ids 1,
                        // 2 and 5 give 6, and no rows give 1. Rows deleted earlier in this method
                        // are not current, so their ids can be issued again.
                        DataView dataview = new DataView(mChargeStandardDataSet.ChargeStandardLengthRuleDeck, mChargeStandardDataSet.ChargeStandardLengthRuleDeck.CSIDColumn.ColumnName + "=" + editLength.ChargeLengthRuleRow.CSID.ToString() + " and " + mChargeStandardDataSet.ChargeStandardLengthRuleDeck.CSLRIDColumn.ColumnName + "=" + editLength.ChargeLengthRuleRow.CSLRID.ToString(), mChargeStandardDataSet.ChargeStandardLengthRuleDeck.CSLRDIDColumn.ColumnName, DataViewRowState.CurrentRows);

                        long csldid = 0;
                        if(dataview != null && dataview.Count > 0)
                        {
                            // The last view row is cast back to the typed row so its CSLRDID, the
                            // highest, can be read.
                            csldid = ((DSChargeStandard.ChargeStandardLengthRuleDeckRow)dataview[dataview.Count - 1].Row).CSLRDID;
                        }
                        csldid++;

                        // The new row is filled and keyed before Rows.Add. DeckRow is set
                        // afterwards, so the primer steps below use its CSLRDID and a later OK
                        // updates this row instead of adding another.
                        DSChargeStandard.ChargeStandardLengthRuleDeckRow newDeckRow = mChargeStandardDataSet.ChargeStandardLengthRuleDeck.NewChargeStandardLengthRuleDeckRow();
                        newDeckRow.CSID = editLength.ChargeLengthRuleRow.CSID;
                        newDeckRow.CSLRID = editLength.ChargeLengthRuleRow.CSLRID;
                        newDeckRow.CSLRDID = csldid;
                        deck.UpdateDeckRowFromDeck(newDeckRow);
                        mChargeStandardDataSet.ChargeStandardLengthRuleDeck.Rows.Add(newDeckRow);
                        deck.DeckRow = newDeckRow;
                    }
                    // Primer rows of this rule and this deck's CSLRDID that no primer figure of
                    // this deck references are collected, then deleted, using the same
                    // gather-then-delete pattern as for the deck rows.
                    List<DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow> primersThatMightNeedRemoving = new List<DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow>();
                    for(int j=0; j<mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.Rows.Count; j++)
                    {
                        DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow primerRow = (DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow)mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.Rows[j];
                        if(primerRow.RowState != DataRowState.Deleted && primerRow.CSID == editLength.ChargeLengthRuleRow.CSID && primerRow.CSLRID == editLength.ChargeLengthRuleRow.CSLRID && primerRow.CSLRDID == deck.DeckRow.CSLRDID)
                        {
                            bool primerStillExists = false;
                            foreach(bpChargeStandardLengthEditDeckPrimer primer in deck.Primers)
                            {
                                if(primer.PrimerRow != null)
                                {
                                    // check to see if this primer row still exists
                                    if(primer.PrimerRow.Equals(primerRow))
                                    {
                                        primerStillExists = true;
                                        break;
                                    }
                                }
                            }
                            if(!primerStillExists)
                            {
                                primersThatMightNeedRemoving.Add(primerRow);
                            }
                        }
                    }
                    if(primersThatMightNeedRemoving.Count > 0)
                    {
                        for(int j=0; j<primersThatMightNeedRemoving.Count; j++)
                        {
                            DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow primerRow = primersThatMightNeedRemoving[j];
                            primerRow.Delete();
                        }
                    }
                    // Existing primer rows are updated. New ones get the next CSLRDPID within this
                    // rule and deck, worked out the same way as the deck id, and are linked back
                    // to their figure.
                    for(int j=0; j<deck.Primers.Count; j++)
                    {
                        bpChargeStandardLengthEditDeckPrimer primer = deck.Primers[j];
                        if(primer.PrimerRow != null)
                        {
                            primer.UpdatePrimerRowFromPrimer(primer.PrimerRow);
                        }
                        else
                        {
                            // Example: primer ids 1 and 3 under this deck give 4, and a deck with
                            // no current primer rows starts at 1.
                            DataView dataview = new DataView(mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer, mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.CSIDColumn.ColumnName + "=" + editLength.ChargeLengthRuleRow.CSID.ToString() + " and " + mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.CSLRIDColumn.ColumnName + "=" + editLength.ChargeLengthRuleRow.CSLRID.ToString() + " and " + mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.CSLRDIDColumn.ColumnName + "=" + deck.DeckRow.CSLRDID.ToString(), mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.CSLRDPIDColumn.ColumnName, DataViewRowState.CurrentRows);
                            long cslpid = 0;
                            if(dataview != null && dataview.Count > 0)
                            {
                                cslpid = ((DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow)dataview[dataview.Count - 1].Row).CSLRDPID;
                            }
                            cslpid++;
                            DSChargeStandard.ChargeStandardLengthRuleDeckPrimerRow newPrimerRow = mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.NewChargeStandardLengthRuleDeckPrimerRow();
                            newPrimerRow.CSID = editLength.ChargeLengthRuleRow.CSID;
                            newPrimerRow.CSLRID = editLength.ChargeLengthRuleRow.CSLRID;
                            newPrimerRow.CSLRDID = deck.DeckRow.CSLRDID;
                            newPrimerRow.CSLRDPID = cslpid;
                            primer.UpdatePrimerRowFromPrimer(newPrimerRow);
                            mChargeStandardDataSet.ChargeStandardLengthRuleDeckPrimer.Rows.Add(newPrimerRow);
                            primer.PrimerRow = newPrimerRow;
                        }
                    }
                }
            }
            return editLength;
        }
        
        /// <summary>
        /// Ends any running command and raises the closed event with false. Nothing is written to
        /// the dataset here, but rows written by an earlier OK that failed validation remain.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            userControlBaseDBvdDocument1.ActiveDocument.CommandAction.Cancel();

            if (OnChargeStandardEditorClosed != null)
            {
                OnChargeStandardEditorClosed(false);
            }
        }

        /// <summary>
        /// Handles a drop on the drawing. Effect starts as None and is raised to All only by the
        /// deck and primer inserts. The drop point arrives in screen coordinates. It is converted
        /// to the drawing control's client point for picking, and then to a model-space point for
        /// the midpoint and band tests. Every deck and length figure is first set back to Full
        /// drawing, which clears the hash highlights left by drag-over. The figure under the cursor
        /// then decides what happens.
        /// </summary>
        private void userControlBaseDBvdDocument1_OnControlDragDrop(DragEventArgs drgevent, ref bool cancel)
        {
            drgevent.Effect = DragDropEffects.None;
            if(drgevent.Data != null)
            {
                if (drgevent.Data.GetDataPresent(typeof(eChargeDragType)))
                {
                    vdDocument doc = userControlBaseDBvdDocument1.ActiveDocument;
                    Point dragEventPoint = new Point(drgevent.X, drgevent.Y);
                    Point cursorPoint = userControlBaseDBvdDocument1.ScrollableControl.PointToClient(dragEventPoint);
                    VectorDraw.Geometry.gPoint cursorActualPointInModelSpace = userControlBaseDBvdDocument1.ActiveDocument.CursorPos(cursorPoint);

                    eChargeDragType dragType = (eChargeDragType)drgevent.Data.GetData(typeof(eChargeDragType));
                    
                    int decksFound = 0;
                    foreach(vdFigure fig in doc.Model.Entities)
                    {
                        if(!fig.Deleted)
                        {
                            if(fig is bpChargeStandardLengthEditDeck)
                            {
                                bpChargeStandardLengthEditDeck chDeck = fig as bpChargeStandardLengthEditDeck;
                                if(chDeck.DeckDrawType != bpChargeStandardLengthEditDeck.eDeckDrawType.Full)
                                {
                                    chDeck.DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.Full;
                                    chDeck.Invalidate();
                                }
                                decksFound++;
                            }
                            if(fig is bpChargeStandardLengthEdit)
                            {
                                bpChargeStandardLengthEdit chLine = fig as bpChargeStandardLengthEdit;
                                if(chLine.ChargeStandardDrawType != bpChargeStandardLengthEdit.eChargeStandardDrawType.Full)
                                {
                                    chLine.ChargeStandardDrawType = bpChargeStandardLengthEdit.eChargeStandardDrawType.Full;
                                    chLine.Invalidate();
                                }
                            }
                        }
                    }
                    vdFigure figOverCursor = null;
                    // While the document has no decks, frozen layers are also accepted when
                    // picking. Once decks exist, only OnlyLockGripVisible is passed.
                    if(decksFound > 0)
                    {
                        figOverCursor = doc.ActiveLayOut.GetEntityFromPoint(cursorPoint, 1, false, vdDocument.LockLayerMethodEnum.OnlyLockGripVisible);
                    }
                    else
                    {
                        figOverCursor = doc.ActiveLayOut.GetEntityFromPoint(cursorPoint, 1, false, vdDocument.LockLayerMethodEnum.AcceptFrozen | vdDocument.LockLayerMethodEnum.OnlyLockGripVisible);
                    }

                    // Deck drop. The new deck's type comes from the select panel that matches the
                    // primer type. Electronic mode also supplies the timing zone and the primer
                    // delay offset. Non-electric mode supplies the product ids and leaves the zone
                    // and delay at 0. A non-electric drop without a valid product shows a message
                    // and leaves Effect at None.
                    if(dragType == eChargeDragType.Deck)
                    {
                        ChargeStandardGlobals.eDeckType deckTypeToDrag = ChargeStandardGlobals.eDeckType.ExplosiveBulk;
                        long timingZone = 0;
                        string productRangeId = "";
                        string productTypeId = "";
                        string productId = "";
                        int delayOffsetFromDeckToPrimer = 0;
                        if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                        {
                            deckTypeToDrag = userControlChargeStandardEditElectronicSelectPanel1.DeckTypeSelected;
                            timingZone = userControlChargeStandardEditElectronicSelectPanel1.TimingZoneSelected;
                            delayOffsetFromDeckToPrimer = userControlChargeStandardEditElectronicSelectPanel1.PrimerTiming;
                        }
                        else
                        {
                            deckTypeToDrag = userControlChargeStandardEditNonElectricSelectPanel1.DeckTypeSelected;
                            // Non-electric decks always carry timing zone 0; the product ids are
                            // copied only after ProductValid is confirmed.
                            timingZone = 0;
                            if(userControlChargeStandardEditNonElectricSelectPanel1.ProductValid)
                            {
                                productRangeId = userControlChargeStandardEditNonElectricSelectPanel1.ProductRangeId;
                                productTypeId = userControlChargeStandardEditNonElectricSelectPanel1.ProductTypeId;
                                productId = userControlChargeStandardEditNonElectricSelectPanel1.ProductId;
                            }
                            else
                            {
                                MessageBox.Show(Properties.Resources.UCCSESElectPrimerProductFirstMsg);
                                return;
                            }
                        }
                        // Dropped on a deck that is not an inert gas bag, the new deck is placed
                        // next to it. Below the deck's vertical midpoint it uses the next-lower
                        // reference; otherwise it uses the previous-upper one. Example: an origin
                        // y of -10 and a length of 4 put the midpoint at -8, so a drop at y = -9
                        // inserts with DeckNextLowerPoint. Dropping on a gas bag deck does
                        // nothing.
                        if(figOverCursor is bpChargeStandardLengthEditDeck)
                        {
                            if((figOverCursor as bpChargeStandardLengthEditDeck).DeckType != ChargeStandardGlobals.eDeckType.InertGasBag)
                            {
                                drgevent.Effect = DragDropEffects.All;
                                bpChargeStandardLengthEditDeck dragopDeck = figOverCursor as bpChargeStandardLengthEditDeck;
                                if(cursorActualPointInModelSpace.y < dragopDeck.Origin.y + dragopDeck.Length/2)
                                {
                                    dragopDeck.ChargeStandardLengthEditObject.InsertNewDeck(deckTypeToDrag, ChargeStandardGlobals.eDeckPositionReferenceType.DeckNextLowerPoint, dragopDeck, timingZone, mChargeStandardPrimerType, mMeasurementUnits, delayOffsetFromDeckToPrimer, productRangeId, productTypeId, productId);
                                }
                                else
                                {
                                    dragopDeck.ChargeStandardLengthEditObject.InsertNewDeck(deckTypeToDrag, ChargeStandardGlobals.eDeckPositionReferenceType.DeckPreviousUpperPoint, dragopDeck, timingZone, mChargeStandardPrimerType, mMeasurementUnits, delayOffsetFromDeckToPrimer, productRangeId, productTypeId, productId);
                                }
                                // The document is updated and redrawn right after the insert so
                                // the new deck appears at once.
                                userControlBaseDBvdDocument1.ActiveDocument.Update();
                                userControlBaseDBvdDocument1.ActiveDocument.Redraw(true);
                            }
                        }
                        else if(figOverCursor is bpChargeStandardLengthEdit)
                        {
                            // Dropped on the length figure itself, a deck that is not a gas bag is
                            // accepted only inside a band. The band starts 8.25 below the figure
                            // origin and extends LengthStart further down, and no reference deck
                            // is passed. Example: origin y 0 and LengthStart 10 give a band from
                            // -8.25 to -18.25 with its midpoint at -13.25. A drop at -15 then uses
                            // DeckNextLowerPoint, and a drop at -10 uses DeckPreviousUpperPoint.
                            if(deckTypeToDrag != ChargeStandardGlobals.eDeckType.InertGasBag)
                            {
                                bpChargeStandardLengthEdit editLine = figOverCursor as bpChargeStandardLengthEdit;
                                VectorDraw.Geometry.gPoint originPoint = new gPoint(editLine.Origin.x, editLine.Origin.y - 8.25);
                                if(cursorActualPointInModelSpace.y <= originPoint.y && cursorActualPointInModelSpace.y >= originPoint.y - editLine.ChargeLengthRuleRow.LengthStart)
                                {
                                    drgevent.Effect = DragDropEffects.All;
                                    if(cursorActualPointInModelSpace.y < originPoint.y - editLine.ChargeLengthRuleRow.LengthStart/2)
                                    {
                                        editLine.InsertNewDeck(deckTypeToDrag, ChargeStandardGlobals.eDeckPositionReferenceType.DeckNextLowerPoint, null, timingZone, mChargeStandardPrimerType, mMeasurementUnits, delayOffsetFromDeckToPrimer, productRangeId, productTypeId, productId);
                                    }
                                    else
                                    {
                                        editLine.InsertNewDeck(deckTypeToDrag, ChargeStandardGlobals.eDeckPositionReferenceType.DeckPreviousUpperPoint, null, timingZone, mChargeStandardPrimerType, mMeasurementUnits, delayOffsetFromDeckToPrimer, productRangeId, productTypeId, productId);
                                    }
                                    userControlBaseDBvdDocument1.ActiveDocument.Update();
                                    userControlBaseDBvdDocument1.ActiveDocument.Redraw(true);
                                }
                            }
                        }
                    }
                    else if(dragType == eChargeDragType.Primer)
                    {
                        // Primer drop, accepted only on bulk or packaged explosive decks.
                        // Non-electric mode needs a valid product first; electronic mode takes the
                        // delay offset from PrimerTiming. Below the deck midpoint the primer uses
                        // the DeckLower reference, otherwise DeckUpper. It is then given the
                        // primer type and either the product ids or the delay. The length figure
                        // is updated even when no primer was returned.
                        if(figOverCursor is bpChargeStandardLengthEditDeck)
                        {
                            if((figOverCursor as bpChargeStandardLengthEditDeck).DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk || (figOverCursor as bpChargeStandardLengthEditDeck).DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                            {
                                int delayOffsetFromDeckToPrimer = 0;
                                if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                                {
                                    if(!userControlChargeStandardEditNonElectricSelectPanel1.ProductValid)
                                    {
                                        MessageBox.Show(Properties.Resources.UCCSESElectPrimerProductFirstMsg);
                                        return;
                                    }
                                }
                                else
                                {
                                    delayOffsetFromDeckToPrimer = userControlChargeStandardEditElectronicSelectPanel1.PrimerTiming;
                                }
                                drgevent.Effect = DragDropEffects.All;
                                bpChargeStandardLengthEditDeck dragopDeck = figOverCursor as bpChargeStandardLengthEditDeck;
                                bpChargeStandardLengthEditDeckPrimer primerToDrag = null;
                                if(cursorActualPointInModelSpace.y < dragopDeck.Origin.y + dragopDeck.Length/2)
                                {
                                    primerToDrag = dragopDeck.ChargeStandardLengthEditObject.InsertNewPrimerOntoDeck(ChargeStandardGlobals.ePrimerPositionReferenceType.DeckLower, dragopDeck, mChargeStandardPrimerType);
                                }
                                else
                                {
                                    primerToDrag = dragopDeck.ChargeStandardLengthEditObject.InsertNewPrimerOntoDeck(ChargeStandardGlobals.ePrimerPositionReferenceType.DeckUpper, dragopDeck, mChargeStandardPrimerType);
                                }
                                if(primerToDrag != null)
                                {
                                    primerToDrag.ChargeStandardPrimerType = mChargeStandardPrimerType;
                                    if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                                    {
                                        if(userControlChargeStandardEditNonElectricSelectPanel1.ProductValid)
                                        {
                                            primerToDrag.ProductRangeId = userControlChargeStandardEditNonElectricSelectPanel1.ProductRangeId;
                                            primerToDrag.ProductTypeId = userControlChargeStandardEditNonElectricSelectPanel1.ProductTypeId;
                                            primerToDrag.ProductId = userControlChargeStandardEditNonElectricSelectPanel1.ProductId;
                                        }
                                    }
                                    else
                                    {
                                        primerToDrag.ElectronicDelayOffsetFromDeck = delayOffsetFromDeckToPrimer;
                                    }
                                }
                                (dragopDeck.ChargeStandardLengthEditObject as vdPrimary).Update();
                                userControlBaseDBvdDocument1.ActiveDocument.Update();
                                userControlBaseDBvdDocument1.ActiveDocument.Redraw(true);
                            }
                        }
                    }
                    else if(dragType == eChargeDragType.TimingZone)
                    {
                        // A timing-zone drop on an explosive deck sets its zone to the electronic
                        // panel's selection, or to 0 in non-electric mode.
                        // RationaliseZTimingZonesForDeck then runs before the length figure and
                        // document are updated. Effect stays None on this path.
                        if(figOverCursor is bpChargeStandardLengthEditDeck)
                        {
                            if((figOverCursor as bpChargeStandardLengthEditDeck).DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk || (figOverCursor as bpChargeStandardLengthEditDeck).DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                            {
                                long timingZone = 0;
                                if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                                {
                                    timingZone = userControlChargeStandardEditElectronicSelectPanel1.TimingZoneSelected;
                                }
                                else
                                {
                                    timingZone = 0;
                                }
                                (figOverCursor as bpChargeStandardLengthEditDeck).ZTimingZoneId = timingZone;
                                (figOverCursor as bpChargeStandardLengthEditDeck).RationaliseZTimingZonesForDeck();
                                ((figOverCursor as bpChargeStandardLengthEditDeck).ChargeStandardLengthEditObject as vdPrimary).Update();
                                userControlBaseDBvdDocument1.ActiveDocument.Update();
                                userControlBaseDBvdDocument1.ActiveDocument.Redraw(true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives live feedback during a drag without changing any data. Grips are cleared and the
        /// figure under the cursor is found as in the drop handler. Every other deck or length
        /// figure is reset to Full, so at most one highlight shows. The hovered figure is then
        /// hashed where a drop is accepted: a deck half for decks and primers, the whole deck for
        /// timing zones, and the whole length figure inside its band. Effect is Copy for decks and
        /// primers and Link for timing zones.
        /// </summary>
        private void userControlBaseDBvdDocument1_OnControlDragOver(DragEventArgs drgevent, ref bool cancel)
        {
            userControlBaseDBvdDocument1.ClearAllGrips(userControlBaseDBvdDocument1.GetGripSelection(false));
            drgevent.Effect = DragDropEffects.None;
            if(drgevent.Data != null)
            {
                if(drgevent.Data.GetDataPresent(typeof(eChargeDragType)))
                {
                    vdDocument doc = userControlBaseDBvdDocument1.ActiveDocument;
                    Point dragEventPoint = new Point(drgevent.X, drgevent.Y);
                    Point cursorPoint = userControlBaseDBvdDocument1.ScrollableControl.PointToClient(dragEventPoint);
                    VectorDraw.Geometry.gPoint cursorActualPointInModelSpace = userControlBaseDBvdDocument1.ActiveDocument.CursorPos(cursorPoint);
                    
                    eChargeDragType dragType = (eChargeDragType)drgevent.Data.GetData(typeof(eChargeDragType));
                    
                    int decksFound = 0;
                    foreach(vdFigure fig in doc.Model.Entities)
                    {
                        if(!fig.Deleted)
                        {
                            if(fig is bpChargeStandardLengthEditDeck)
                            {
                                decksFound++;
                            }
                        }
                    }
                    vdFigure figOverCursor = null;
                    if(decksFound > 0)
                    {
                        figOverCursor = doc.ActiveLayOut.GetEntityFromPoint(cursorPoint, 1, false, vdDocument.LockLayerMethodEnum.OnlyLockGripVisible);
                    }
                    else
                    {
                        figOverCursor = doc.ActiveLayOut.GetEntityFromPoint(cursorPoint, 1, false, vdDocument.LockLayerMethodEnum.AcceptFrozen | vdDocument.LockLayerMethodEnum.OnlyLockGripVisible);
                    }

                    foreach(vdFigure fig in doc.Model.Entities)
                    {
                        if(!fig.Deleted)
                        {
                            if(fig is bpChargeStandardLengthEditDeck)
                            {
                                if(fig != figOverCursor)
                                {
                                    bpChargeStandardLengthEditDeck chDeck = fig as bpChargeStandardLengthEditDeck;
                                    if(chDeck.DeckDrawType != bpChargeStandardLengthEditDeck.eDeckDrawType.Full)
                                    {
                                        chDeck.DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.Full;
                                        chDeck.Invalidate();
                                    }
                                }
                                decksFound++;
                            }
                            if(fig is bpChargeStandardLengthEdit)
                            {
                                if(fig != figOverCursor)
                                {
                                    bpChargeStandardLengthEdit chLine = fig as bpChargeStandardLengthEdit;
                                    if(chLine.ChargeStandardDrawType != bpChargeStandardLengthEdit.eChargeStandardDrawType.Full)
                                    {
                                        chLine.ChargeStandardDrawType = bpChargeStandardLengthEdit.eChargeStandardDrawType.Full;
                                        chLine.Invalidate();
                                    }
                                }
                            }
                        }
                    }

                    if(figOverCursor != null)
                    {
                        if(dragType == eChargeDragType.Deck)
                        {
                            ChargeStandardGlobals.eDeckType deckTypeToDrag = ChargeStandardGlobals.eDeckType.ExplosiveBulk;
                            if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                            {
                                deckTypeToDrag = userControlChargeStandardEditElectronicSelectPanel1.DeckTypeSelected;
                            }
                            else
                            {
                                deckTypeToDrag = userControlChargeStandardEditNonElectricSelectPanel1.DeckTypeSelected;
                            }
                            if(figOverCursor is bpChargeStandardLengthEditDeck)
                            {
                                if((figOverCursor as bpChargeStandardLengthEditDeck).DeckType != ChargeStandardGlobals.eDeckType.InertGasBag)
                                {
                                    bpChargeStandardLengthEditDeck chDeck = figOverCursor as bpChargeStandardLengthEditDeck;
                                    // LowerHash below the midpoint and UpperHash above it preview
                                    // the side the drop handler inserts on.
                                    if(cursorActualPointInModelSpace.y < chDeck.Origin.y + chDeck.Length/2)
                                    {
                                        drgevent.Effect = DragDropEffects.Copy;
                                        chDeck.DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.LowerHash;
                                        chDeck.Invalidate();
                                    }
                                    else
                                    {
                                        drgevent.Effect = DragDropEffects.Copy;
                                        chDeck.DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.UpperHash;
                                        chDeck.Invalidate();
                                    }
                                }
                            }
                            else if(figOverCursor is bpChargeStandardLengthEdit)
                            {
                                if(deckTypeToDrag != ChargeStandardGlobals.eDeckType.InertGasBag)
                                {
                                    bpChargeStandardLengthEdit editLine = figOverCursor as bpChargeStandardLengthEdit;
                                    VectorDraw.Geometry.gPoint originPoint = new gPoint(editLine.Origin.x, editLine.Origin.y - 8.25);
                                    if(cursorActualPointInModelSpace.y <= originPoint.y && cursorActualPointInModelSpace.y >= originPoint.y - editLine.ChargeLengthRuleRow.LengthStart)
                                    {
                                        drgevent.Effect = DragDropEffects.Copy;
                                        // Both halves of the band draw FullHash, so the preview
                                        // does not show which side the new deck will go.
                                        if(cursorActualPointInModelSpace.y < originPoint.y - editLine.ChargeLengthRuleRow.LengthStart/2)
                                        {
                                            editLine.ChargeStandardDrawType = bpChargeStandardLengthEdit.eChargeStandardDrawType.FullHash;
                                            editLine.Invalidate();
                                        }
                                        else
                                        {
                                            editLine.ChargeStandardDrawType = bpChargeStandardLengthEdit.eChargeStandardDrawType.FullHash;
                                            editLine.Invalidate();
                                        }
                                    }
                                    else
                                    {
                                        // Outside the band the highlight is removed and Effect
                                        // stays None.
                                        editLine.ChargeStandardDrawType = bpChargeStandardLengthEdit.eChargeStandardDrawType.Full;
                                        editLine.Invalidate();
                                    }
                                }
                            }
                        }
                        else if(dragType == eChargeDragType.Primer)
                        {
                            if(figOverCursor is bpChargeStandardLengthEditDeck)
                            {
                                bpChargeStandardLengthEditDeck chDeck = figOverCursor as bpChargeStandardLengthEditDeck;
                                if(chDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk || chDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                {
                                    if(cursorActualPointInModelSpace.y < chDeck.Origin.y + chDeck.Length/2)
                                    {
                                        drgevent.Effect = DragDropEffects.Copy;
                                        chDeck.DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.LowerHash;
                                        chDeck.Invalidate();
                                    }
                                    else
                                    {
                                        drgevent.Effect = DragDropEffects.Copy;
                                        chDeck.DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.UpperHash;
                                        chDeck.Invalidate();
                                    }
                                }
                            }
                        }
                        else if(dragType == eChargeDragType.TimingZone)
                        {
                            if(figOverCursor is bpChargeStandardLengthEditDeck)
                            {
                                if((figOverCursor as bpChargeStandardLengthEditDeck).DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk || (figOverCursor as bpChargeStandardLengthEditDeck).DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                                {
                                    drgevent.Effect = DragDropEffects.Link;
                                    (figOverCursor as bpChargeStandardLengthEditDeck).DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.FullHash;
                                    (figOverCursor as bpChargeStandardLengthEditDeck).Invalidate();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void labelDetonator_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moving with the left button held starts a drag carrying eChargeDragType.Deck; DoDragDrop
        /// does not return until that drag ends.
        /// </summary>
        private void labelDeck_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                eChargeDragType dragType = eChargeDragType.Deck;
                DoDragDrop(dragType, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Mirrors the grip selection in the drawing. Each deck and primer in the selection draws
        /// FullHash and every other one draws Full. Then the property panels follow the first
        /// selected entity, or are hidden when nothing is selected. Decks and primers are
        /// invalidated in every case so stale highlights are repainted.
        /// </summary>
        private void userControlBaseDBvdDocument1_OnControlGripSelectionModified(object sender, VectorDraw.Professional.vdPrimaries.vdLayout layout, vdSelection gripSelection)
        {
            // The selection is read again from the drawing control rather than taken from the
            // gripSelection argument.
            vdSelection sel = userControlBaseDBvdDocument1.GetGripSelection(true);

            foreach(vdFigure fig in userControlBaseDBvdDocument1.ActiveDocument.Model.Entities)
            {
                if(!fig.Deleted)
                {
                    if(fig is bpChargeStandardLengthEditDeck)
                    {
                        if(sel != null)
                        {
                            bool isSelected = false;
                            foreach(vdFigure selFig in sel)
                            {
                                if(selFig == fig)
                                {
                                    (fig as bpChargeStandardLengthEditDeck).DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.FullHash;
                                    isSelected = true;
                                }
                            }
                            if(!isSelected)
                            {
                                (fig as bpChargeStandardLengthEditDeck).DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.Full;
                            }
                        }
                        else
                        {
                            (fig as bpChargeStandardLengthEditDeck).DeckDrawType = bpChargeStandardLengthEditDeck.eDeckDrawType.Full;
                        }
                        // Invalidating each deck repaints its new draw type even when the type did
                        // not change.
                        fig.Invalidate();
                    }
                    if(fig is bpChargeStandardLengthEditDeckPrimer)
                    {
                        if(sel != null)
                        {
                            bool isSelected = false;
                            foreach(vdFigure selFig in sel)
                            {
                                if(selFig == fig)
                                {
                                    (fig as bpChargeStandardLengthEditDeckPrimer).PrimerDrawType = bpChargeStandardLengthEditDeckPrimer.ePrimerDrawType.FullHash;
                                    isSelected = true;
                                }
                            }
                            if(!isSelected)
                            {
                                (fig as bpChargeStandardLengthEditDeckPrimer).PrimerDrawType = bpChargeStandardLengthEditDeckPrimer.ePrimerDrawType.Full;
                            }
                        }
                        else
                        {
                            (fig as bpChargeStandardLengthEditDeckPrimer).PrimerDrawType = bpChargeStandardLengthEditDeckPrimer.ePrimerDrawType.Full;
                        }
                        fig.Invalidate();
                    }
                }
            }
            if(sel.Count > 0)
            {
                // Only the first selected entity decides the property panel, even when several are
                // gripped.
                UpdatePropertiesWindow(sel[0]);
            }
            else
            {
                UpdatePropertiesWindow(null);
            }
        }

        /// <summary>
        /// Shows the property panel for the given entity: the deck panel for a deck, the electronic
        /// or non-electric primer panel (by primer type) for a primer, and none for null or any
        /// other entity. The dataset is assigned before the Deck or Primer, so the panel already
        /// has it when the object arrives.
        /// </summary>
        private void UpdatePropertiesWindow(vdFigure fig)
        {
            if(fig is bpChargeStandardLengthEditDeck)
            {
                bpChargeStandardLengthEditDeck deck = fig as bpChargeStandardLengthEditDeck;
                
                userControlChargeStandardEditPrimerElectronicProperties1.Visible = false;
                userControlChargeStandardEditPrimerNonElectricProperties1.Visible = false;
                userControlChargeStandardEditDeckProperties1.Visible = true;
                userControlChargeStandardEditDeckProperties1.Dock = DockStyle.Fill;
                userControlChargeStandardEditDeckProperties1.ChargeStandardDataSet = mChargeStandardDataSet;
                userControlChargeStandardEditDeckProperties1.Deck = deck;
            }
            else if(fig is bpChargeStandardLengthEditDeckPrimer)
            {
                bpChargeStandardLengthEditDeckPrimer primer = fig as bpChargeStandardLengthEditDeckPrimer;
                userControlChargeStandardEditDeckProperties1.Visible = false;
                if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                {
                    userControlChargeStandardEditPrimerElectronicProperties1.Visible = true;
                    userControlChargeStandardEditPrimerElectronicProperties1.Dock = DockStyle.Fill;
                    userControlChargeStandardEditPrimerElectronicProperties1.ChargeStandardDataSet = mChargeStandardDataSet;
                    userControlChargeStandardEditPrimerElectronicProperties1.Primer = primer;
                }
                else if(mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric)
                {
                    userControlChargeStandardEditPrimerNonElectricProperties1.Visible = true;
                    userControlChargeStandardEditPrimerNonElectricProperties1.Dock = DockStyle.Fill;
                    userControlChargeStandardEditPrimerNonElectricProperties1.ChargeStandardDataSet = mChargeStandardDataSet;
                    userControlChargeStandardEditPrimerNonElectricProperties1.Primer = primer;
                }
            }
            else
            {
                userControlChargeStandardEditDeckProperties1.Visible = false;
                userControlChargeStandardEditPrimerElectronicProperties1.Visible = false;
                userControlChargeStandardEditPrimerNonElectricProperties1.Visible = false;
            }
        }

        /// <summary>
        /// Delete with a grip selection erases the selection through CmdErase and sets cancel so
        /// the drawing control does no further handling; figure cleanup follows in the action-end
        /// handler. Escape clears grips only while auto-grip is off, which is the state
        /// SetupNewDocument leaves.
        /// </summary>
        private void userControlBaseDBvdDocument1_OnControlKeyDown(KeyEventArgs e, ref bool cancel)
        {
            if(e.KeyCode == Keys.Delete)
            {
                if(userControlBaseDBvdDocument1.GetGripSelection(false) != null)
                {
                    // The selection is fetched again for the erase command, and the method returns
                    // so the Escape test below is skipped.
                    userControlBaseDBvdDocument1.ActiveDocument.CommandAction.CmdErase(userControlBaseDBvdDocument1.GetGripSelection(false));
                    cancel = true;
                    return;
                }
            }
            if(!userControlBaseDBvdDocument1.BaseControl.ActiveDocument.EnableAutoGripOn)
            {
                if(e.KeyCode == Keys.Escape)
                {
                    userControlBaseDBvdDocument1.ClearAllGrips(userControlBaseDBvdDocument1.GetGripSelection(false));
                }
            }
        }

        /// <summary>
        /// After CmdErase, the length figure reconciles its decks and primers with the erased
        /// entities, and then the document is updated and redrawn.
        /// </summary>
        private void userControlBaseDBvdDocument1_OnDocumentActionEnd(object sender, string actionName)
        {
            if(actionName == "CmdErase")
            {
                foreach(vdFigure fig in userControlBaseDBvdDocument1.ActiveDocument.Model.Entities)
                {
                    if(!fig.Deleted)
                    {
                        if(fig is bpChargeStandardLengthEdit)
                        {
                            (fig as bpChargeStandardLengthEdit).UpdateDeletedDecksAndPrimersAfterErase();
                            // Only the first non-deleted length figure is reconciled.
                            break;
                        }
                    }
                }
                userControlBaseDBvdDocument1.ActiveDocument.Update();
                userControlBaseDBvdDocument1.ActiveDocument.Redraw(true);
            }
            // After a grip move, each visible property panel has its own Deck or Primer assigned
            // to it again, which re-runs the panel's setter with the moved object.
            if(actionName == "CustomCmdMoveGripsPoints")
            {
                if(userControlChargeStandardEditDeckProperties1.Visible)
                {
                    if(userControlChargeStandardEditDeckProperties1.Deck != null)
                    {
                        userControlChargeStandardEditDeckProperties1.Deck = userControlChargeStandardEditDeckProperties1.Deck;
                    }
                }
                if(userControlChargeStandardEditPrimerElectronicProperties1.Visible)
                {
                    if(userControlChargeStandardEditPrimerElectronicProperties1.Primer != null)
                    {
                        userControlChargeStandardEditPrimerElectronicProperties1.Primer = userControlChargeStandardEditPrimerElectronicProperties1.Primer;
                    }
                }
                if(userControlChargeStandardEditPrimerNonElectricProperties1.Visible)
                {
                    if(userControlChargeStandardEditPrimerNonElectricProperties1.Primer != null)
                    {
                        userControlChargeStandardEditPrimerNonElectricProperties1.Primer = userControlChargeStandardEditPrimerNonElectricProperties1.Primer;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the visible property panel in step with edits made in the drawing; changes to
        /// Deleted are ignored. The deck panel is refreshed only when the changed deck is the one
        /// it shows. A primer panel is refreshed on any primer change by reassigning its current
        /// primer.
        /// </summary>
        private void userControlBaseDBvdDocument1_OnDocumentAfterModifyObject(object sender, string propertyname)
        {
            if(propertyname != "Deleted")
            {
                if(sender is bpChargeStandardLengthEditDeck)
                {
                    if(userControlChargeStandardEditDeckProperties1.Visible)
                    {
                        if(userControlChargeStandardEditDeckProperties1.Deck != null)
                        {
                            if(userControlChargeStandardEditDeckProperties1.Deck == sender)
                            {
                                userControlChargeStandardEditDeckProperties1.Deck = userControlChargeStandardEditDeckProperties1.Deck;
                            }
                        }
                    }
                }
                if(sender is bpChargeStandardLengthEditDeckPrimer)
                {
                    if(userControlChargeStandardEditPrimerElectronicProperties1.Visible)
                    {
                        if(userControlChargeStandardEditPrimerElectronicProperties1.Primer != null)
                        {
                            userControlChargeStandardEditPrimerElectronicProperties1.Primer = userControlChargeStandardEditPrimerElectronicProperties1.Primer;
                        }
                    }
                    if(userControlChargeStandardEditPrimerNonElectricProperties1.Visible)
                    {
                        if(userControlChargeStandardEditPrimerNonElectricProperties1.Primer != null)
                        {
                            userControlChargeStandardEditPrimerNonElectricProperties1.Primer = userControlChargeStandardEditPrimerNonElectricProperties1.Primer;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the host end a running drawing command; does nothing when there is no active
        /// document.
        /// </summary>
        public void CancelActions()
        {
            if(userControlBaseDBvdDocument1.ActiveDocument != null)
            {
                userControlBaseDBvdDocument1.ActiveDocument.CommandAction.Cancel();
            }
        }

        /// <summary>
        /// Opens the powder factor viewer as a modal dialog for the current figure rather than the
        /// dataset rows, so it receives edits not yet written by OK, along with the charge row,
        /// units and globals flag. The using block disposes the form after the dialog closes.
        /// Nothing opens when the document has no length figure.
        /// </summary>
        private void PowderFactorViewRequest(object sender, EventArgs e)
        {
            bpChargeStandardLengthEdit editLength = null;

            foreach(vdFigure fig in userControlBaseDBvdDocument1.ActiveDocument.Model.Entities)
            {
                if(!fig.Deleted)
                {
                    if(fig is bpChargeStandardLengthEdit)
                    {
                        editLength = fig as bpChargeStandardLengthEdit;
                        break;
                    }
                }
            }

            if(editLength != null)
            {
                formChargeStandardPowderFactorViewer powderFactorViewer = new formChargeStandardPowderFactorViewer(mChargeRow, editLength, mMeasurementUnits, mEditingGlobals);
                using(powderFactorViewer)
                {
                    powderFactorViewer.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true; the base class then disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree described on the class, with sizes, text and placement taken
        /// from the resource file through ApplyResources. The six drawing-control events, the four
        /// zoom clicks and the OK and Cancel clicks are wired here. Layout stays suspended while
        /// controls are added and is resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlChargeStandardEdit));
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.userControlBaseDBvdDocument1 = new UserControlBaseDBvdDocument();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomExtents = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomPan = new System.Windows.Forms.ToolStripButton();
            this.splitContainerControls = new System.Windows.Forms.SplitContainer();
            this.panelSelectDeckAndPrimer = new System.Windows.Forms.Panel();
            this.userControlChargeStandardEditElectronicSelectPanel1 = new UserControlChargeStandardEditElectronicSelectPanel();
            this.userControlChargeStandardEditNonElectricSelectPanel1 = new UserControlChargeStandardEditNonElectricSelectPanel();
            this.panelSaveAndClose = new System.Windows.Forms.Panel();
            this.userControlChargeStandardEditPrimerNonElectricProperties1 = new UserControlChargeStandardEditPrimerNonElectricProperties();
            this.userControlChargeStandardEditPrimerElectronicProperties1 = new UserControlChargeStandardEditPrimerElectronicProperties();
            this.userControlChargeStandardEditDeckProperties1 = new UserControlChargeStandardEditDeckProperties();
            this.panelSelectionEdit = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainerControls.Panel1.SuspendLayout();
            this.splitContainerControls.Panel2.SuspendLayout();
            this.splitContainerControls.SuspendLayout();
            this.panelSelectDeckAndPrimer.SuspendLayout();
            this.panelSaveAndClose.SuspendLayout();
            this.panelSelectionEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerMain
            // 
            resources.ApplyResources(this.splitContainerMain, "splitContainerMain");
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            resources.ApplyResources(this.splitContainerMain.Panel1, "splitContainerMain.Panel1");
            this.splitContainerMain.Panel1.Controls.Add(this.userControlBaseDBvdDocument1);
            this.splitContainerMain.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainerMain.Panel2
            // 
            resources.ApplyResources(this.splitContainerMain.Panel2, "splitContainerMain.Panel2");
            this.splitContainerMain.Panel2.Controls.Add(this.splitContainerControls);
            // 
            // userControlBaseDBvdDocument1
            // 
            resources.ApplyResources(this.userControlBaseDBvdDocument1, "userControlBaseDBvdDocument1");
            this.userControlBaseDBvdDocument1.Name = "userControlBaseDBvdDocument1";
            this.userControlBaseDBvdDocument1.OnControlKeyDown += new UserControlBaseDBvdDocument.DelegateUserControlBaseDBvdDocument_ControlKeyDown(this.userControlBaseDBvdDocument1_OnControlKeyDown);
            this.userControlBaseDBvdDocument1.OnControlGripSelectionModified += new UserControlBaseDBvdDocument.DelegateUserControlBaseDBvdDocument_ControlGripSelectionModified(this.userControlBaseDBvdDocument1_OnControlGripSelectionModified);
            this.userControlBaseDBvdDocument1.OnControlDragDrop += new UserControlBaseDBvdDocument.DelegateUserControlBaseDBvdDocument_ControlDragDrop(this.userControlBaseDBvdDocument1_OnControlDragDrop);
            this.userControlBaseDBvdDocument1.OnControlDragOver += new UserControlBaseDBvdDocument.DelegateUserControlBaseDBvdDocument_ControlDragOver(this.userControlBaseDBvdDocument1_OnControlDragOver);
            this.userControlBaseDBvdDocument1.OnDocumentAfterModifyObject += new UserControlBaseDBvdDocument.DelegateUserControlBaseDBvdDocument_DocumentAfterModifyObject(this.userControlBaseDBvdDocument1_OnDocumentAfterModifyObject);
            this.userControlBaseDBvdDocument1.OnDocumentActionEnd += new UserControlBaseDBvdDocument.DelegateUserControlBaseDBvdDocument_DocumentActionEnd(this.userControlBaseDBvdDocument1_OnDocumentActionEnd);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripButtonZoomExtents,
            this.toolStripButtonZoomPan});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonZoomIn
            // 
            resources.ApplyResources(this.toolStripButtonZoomIn, "toolStripButtonZoomIn");
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripButtonZoomOut
            // 
            resources.ApplyResources(this.toolStripButtonZoomOut, "toolStripButtonZoomOut");
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripButtonZoomExtents
            // 
            resources.ApplyResources(this.toolStripButtonZoomExtents, "toolStripButtonZoomExtents");
            this.toolStripButtonZoomExtents.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomExtents.Name = "toolStripButtonZoomExtents";
            this.toolStripButtonZoomExtents.Click += new System.EventHandler(this.toolStripButtonZoomExtents_Click);
            // 
            // toolStripButtonZoomPan
            // 
            resources.ApplyResources(this.toolStripButtonZoomPan, "toolStripButtonZoomPan");
            this.toolStripButtonZoomPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomPan.Name = "toolStripButtonZoomPan";
            this.toolStripButtonZoomPan.Click += new System.EventHandler(this.toolStripButtonZoomPan_Click);
            // 
            // splitContainerControls
            // 
            resources.ApplyResources(this.splitContainerControls, "splitContainerControls");
            this.splitContainerControls.Name = "splitContainerControls";
            // 
            // splitContainerControls.Panel1
            // 
            resources.ApplyResources(this.splitContainerControls.Panel1, "splitContainerControls.Panel1");
            this.splitContainerControls.Panel1.Controls.Add(this.panelSelectDeckAndPrimer);
            this.splitContainerControls.Panel1.Controls.Add(this.panelSaveAndClose);
            // 
            // splitContainerControls.Panel2
            // 
            resources.ApplyResources(this.splitContainerControls.Panel2, "splitContainerControls.Panel2");
            this.splitContainerControls.Panel2.Controls.Add(this.panelSelectionEdit);
            // 
            // panelSelectDeckAndPrimer
            // 
            resources.ApplyResources(this.panelSelectDeckAndPrimer, "panelSelectDeckAndPrimer");
            this.panelSelectDeckAndPrimer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSelectDeckAndPrimer.Controls.Add(this.userControlChargeStandardEditElectronicSelectPanel1);
            this.panelSelectDeckAndPrimer.Controls.Add(this.userControlChargeStandardEditNonElectricSelectPanel1);
            this.panelSelectDeckAndPrimer.Name = "panelSelectDeckAndPrimer";
            // 
            // userControlChargeStandardEditElectronicSelectPanel1
            // 
            resources.ApplyResources(this.userControlChargeStandardEditElectronicSelectPanel1, "userControlChargeStandardEditElectronicSelectPanel1");
            this.userControlChargeStandardEditElectronicSelectPanel1.ChargeStandardDataSet = null;
            this.userControlChargeStandardEditElectronicSelectPanel1.MinimumSize = new System.Drawing.Size(420, 293);
            this.userControlChargeStandardEditElectronicSelectPanel1.Name = "userControlChargeStandardEditElectronicSelectPanel1";
            // 
            // userControlChargeStandardEditNonElectricSelectPanel1
            // 
            resources.ApplyResources(this.userControlChargeStandardEditNonElectricSelectPanel1, "userControlChargeStandardEditNonElectricSelectPanel1");
            this.userControlChargeStandardEditNonElectricSelectPanel1.ChargeStandardDataSet = null;
            this.userControlChargeStandardEditNonElectricSelectPanel1.MinimumSize = new System.Drawing.Size(420, 293);
            this.userControlChargeStandardEditNonElectricSelectPanel1.Name = "userControlChargeStandardEditNonElectricSelectPanel1";
            this.userControlChargeStandardEditNonElectricSelectPanel1.ProductId = "";
            this.userControlChargeStandardEditNonElectricSelectPanel1.ProductRangeId = "";
            this.userControlChargeStandardEditNonElectricSelectPanel1.ProductTypeId = "";
            this.userControlChargeStandardEditNonElectricSelectPanel1.ProductValid = false;
            // 
            // panelSaveAndClose
            // 
            resources.ApplyResources(this.panelSaveAndClose, "panelSaveAndClose");
            this.panelSaveAndClose.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSaveAndClose.Controls.Add(this.userControlChargeStandardEditPrimerNonElectricProperties1);
            this.panelSaveAndClose.Controls.Add(this.userControlChargeStandardEditPrimerElectronicProperties1);
            this.panelSaveAndClose.Controls.Add(this.userControlChargeStandardEditDeckProperties1);
            this.panelSaveAndClose.Name = "panelSaveAndClose";
            // 
            // userControlChargeStandardEditPrimerNonElectricProperties1
            // 
            resources.ApplyResources(this.userControlChargeStandardEditPrimerNonElectricProperties1, "userControlChargeStandardEditPrimerNonElectricProperties1");
            this.userControlChargeStandardEditPrimerNonElectricProperties1.ChargeStandardDataSet = null;
            this.userControlChargeStandardEditPrimerNonElectricProperties1.MeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
            this.userControlChargeStandardEditPrimerNonElectricProperties1.Name = "userControlChargeStandardEditPrimerNonElectricProperties1";
            this.userControlChargeStandardEditPrimerNonElectricProperties1.Primer = null;
            // 
            // userControlChargeStandardEditPrimerElectronicProperties1
            // 
            resources.ApplyResources(this.userControlChargeStandardEditPrimerElectronicProperties1, "userControlChargeStandardEditPrimerElectronicProperties1");
            this.userControlChargeStandardEditPrimerElectronicProperties1.ChargeStandardDataSet = null;
            this.userControlChargeStandardEditPrimerElectronicProperties1.MeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
            this.userControlChargeStandardEditPrimerElectronicProperties1.Name = "userControlChargeStandardEditPrimerElectronicProperties1";
            this.userControlChargeStandardEditPrimerElectronicProperties1.Primer = null;
            // 
            // userControlChargeStandardEditDeckProperties1
            // 
            resources.ApplyResources(this.userControlChargeStandardEditDeckProperties1, "userControlChargeStandardEditDeckProperties1");
            this.userControlChargeStandardEditDeckProperties1.ChargeStandardDataSet = null;
            this.userControlChargeStandardEditDeckProperties1.ChargeStandardPrimerType = ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;
            this.userControlChargeStandardEditDeckProperties1.Deck = null;
            this.userControlChargeStandardEditDeckProperties1.MeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
            this.userControlChargeStandardEditDeckProperties1.Name = "userControlChargeStandardEditDeckProperties1";
            // 
            // panelSelectionEdit
            // 
            resources.ApplyResources(this.panelSelectionEdit, "panelSelectionEdit");
            this.panelSelectionEdit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSelectionEdit.Controls.Add(this.buttonCancel);
            this.panelSelectionEdit.Controls.Add(this.buttonOK);
            this.panelSelectionEdit.Name = "panelSelectionEdit";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // UserControlChargeStandardEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMain);
            this.Name = "UserControlChargeStandardEdit";
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel1.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainerControls.Panel1.ResumeLayout(false);
            this.splitContainerControls.Panel2.ResumeLayout(false);
            this.splitContainerControls.ResumeLayout(false);
            this.panelSelectDeckAndPrimer.ResumeLayout(false);
            this.panelSelectDeckAndPrimer.PerformLayout();
            this.panelSaveAndClose.ResumeLayout(false);
            this.panelSelectionEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
