/*
 * Edits the properties of one charge-standard deck and writes each change straight back to that
 * deck. Assigning Deck loads the editors and shows or hides fields by deck type and primer type;
 * ChargeStandardDataSet fills the timing-zone list, whose position doubles as the deck's
 * ZTimingZoneId. Each Leave, CheckedChanged or SelectedIndexChanged handler updates mDeck, usually
 * recalculates positions through its ChargeStandardLengthEditObject, then calls Document.Update
 * and Redraw(true). Set PrimerType and ChargeStandardDataSet before Deck, because the Deck setter
 * reads the primer type and selects a combo index that must already exist.
 */
using System;
using System.Windows.Forms;

using BLASTPlanSystem;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.CustomControls
{
    public partial class UserControlChargeStandardEditDeckProperties : UserControl
    {
        public UserControlChargeStandardEditDeckProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The deck being edited. Null until Deck is assigned; every handler except the check box
        /// handler skips its work while it is null.
        /// </summary>
        private bpChargeStandardLengthEditDeck mDeck = null;

        /// <summary>
        /// Read only inside the Deck setter. Changing it later has no visible effect until Deck is
        /// assigned again.
        /// </summary>
        private ChargeStandardGlobals.eChargeStandardPrimerType mChargeStandardPrimerType = ChargeStandardGlobals.eChargeStandardPrimerType.NonElectric;

        private BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits mMeasurementUnits = BLASTPlanSystem.Globals.GlobalDefines.eMeasurementUnits.Metres;

        /// <summary>
        /// Source of the timing-zone names. Row i of its ZTimingZone table becomes combo item i.
        /// </summary>
        private BLASTPlanSystem.Datasets.DSChargeStandard mChargeStandardDataSet = null;

        public ChargeStandardGlobals.eChargeStandardPrimerType ChargeStandardPrimerType
        {
            set { mChargeStandardPrimerType = value; }
            get { return mChargeStandardPrimerType; }
        }

        /// <summary>
        /// Changes only the length and diameter unit labels. It converts no values, and the density
        /// units label keeps its text.
        /// </summary>
        public GlobalDefines.eMeasurementUnits MeasurementUnits
        {
            set
            {
                mMeasurementUnits = value;
                if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                {
                    labelDeckLengthUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
                    labelDiameterOfPackageUnits.Text = BLASTPlanSystem.Properties.Resources.HoleDiameterUnitsMetricText;
                }
                else
                {
                    labelDeckLengthUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
                    labelDiameterOfPackageUnits.Text = BLASTPlanSystem.Properties.Resources.HoleDiameterUnitsImperialInches;
                }
            }
            get { return mMeasurementUnits; }
        }

        /// <summary>
        /// Loads the deck into the editors, then sets which controls can be seen and used. A null
        /// value is stored, but the editors keep showing the previous deck.
        /// </summary>
        public bpChargeStandardLengthEditDeck Deck
        {
            set
            {
                mDeck = value;

                if (mDeck != null)
                {
                    // mDeck is assigned first because this assignment raises CheckedChanged when
                    // the state flips. That handler then finds the model flag already equal to the
                    // box, skips the edit logic and only updates length and fill-percentage
                    // visibility.
                    checkBoxIsFill.Checked = mDeck.IsFillLength;

                    checkBoxIsFill.Enabled = true;

                    ultraNumericEditorDeckLength.MinValue = 0.1;
                    ultraNumericEditorDeckLength.Value = mDeck.Length;
                    ultraNumericEditorDeckLength.Enabled = true;

                    // Density is loaded only for explosive decks and diameter only for packaged
                    // ones. Other deck types leave the previous values in those editors, which
                    // stay hidden.
                    if ((mDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk) || (mDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged))
                    {
                        ultraNumericEditorExplosiveDensity.Value = mDeck.ExplosiveDensity;
                    }

                    if (mDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        ultraNumericEditorDiameterOfPackage.Value = mDeck.PackagedExplosiveDiameter;
                    }

                    labelDeckType.Text = "Deck Type : " + mDeck.DeckType.ToString();

                    // The handler is detached so that loading the stored zone does not count as a
                    // user edit and trigger a recalculation and redraw. If the index is outside
                    // the list, other than -1, ComboBox throws ArgumentOutOfRangeException; the
                    // finally block still reattaches the handler before the exception leaves the
                    // setter.
                    comboBoxZTimingZone.SelectedIndexChanged -= new EventHandler(this.comboBoxZTimingZone_SelectedIndexChanged);
                    try
                    {
                        comboBoxZTimingZone.SelectedIndex = (int)mDeck.ZTimingZoneId;
                    }
                    finally
                    {
                        comboBoxZTimingZone.SelectedIndexChanged += new EventHandler(this.comboBoxZTimingZone_SelectedIndexChanged);
                    }

                    // The timing-zone selector appears only for bulk or packaged explosive decks
                    // when the primer type is Electronic. Gas bags also lock the fill flag and the
                    // length.
                    if (mDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk)
                    {
                        labelExplosiveDensity.Visible = true;
                        labelExplosiveDensityUnits.Visible = true;
                        ultraNumericEditorExplosiveDensity.Visible = true;

                        if (mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                        {
                            labelZTimingZone.Visible = true;
                            comboBoxZTimingZone.Visible = true;
                        }
                        else
                        {
                            labelZTimingZone.Visible = false;
                            comboBoxZTimingZone.Visible = false;
                        }

                        labelDiameterOfPackage.Visible = false;
                        ultraNumericEditorDiameterOfPackage.Enabled = false;
                        ultraNumericEditorDiameterOfPackage.Visible = false;
                        labelDiameterOfPackageUnits.Visible = false;
                    }
                    else if (mDeck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        labelExplosiveDensity.Visible = true;
                        labelExplosiveDensityUnits.Visible = true;
                        ultraNumericEditorExplosiveDensity.Visible = true;

                        if (mChargeStandardPrimerType == ChargeStandardGlobals.eChargeStandardPrimerType.Electronic)
                        {
                            labelZTimingZone.Visible = true;
                            comboBoxZTimingZone.Visible = true;
                        }
                        else
                        {
                            labelZTimingZone.Visible = false;
                            comboBoxZTimingZone.Visible = false;
                        }

                        labelDiameterOfPackage.Visible = true;
                        ultraNumericEditorDiameterOfPackage.Enabled = true;
                        ultraNumericEditorDiameterOfPackage.Visible = true;
                        labelDiameterOfPackageUnits.Visible = true;
                    }
                    else if (mDeck.DeckType == ChargeStandardGlobals.eDeckType.InertGasBag)
                    {
                        checkBoxIsFill.Enabled = false;
                        ultraNumericEditorDeckLength.Enabled = false;

                        labelExplosiveDensity.Visible = false;
                        labelExplosiveDensityUnits.Visible = false;
                        ultraNumericEditorExplosiveDensity.Visible = false;

                        labelZTimingZone.Visible = false;
                        comboBoxZTimingZone.Visible = false;

                        labelDiameterOfPackage.Visible = false;
                        ultraNumericEditorDiameterOfPackage.Enabled = false;
                        ultraNumericEditorDiameterOfPackage.Visible = false;
                        labelDiameterOfPackageUnits.Visible = false;
                    }
                    else
                    {
                        labelExplosiveDensity.Visible = false;
                        labelExplosiveDensityUnits.Visible = false;
                        ultraNumericEditorExplosiveDensity.Visible = false;

                        labelZTimingZone.Visible = false;
                        comboBoxZTimingZone.Visible = false;

                        labelDiameterOfPackage.Visible = false;
                        ultraNumericEditorDiameterOfPackage.Enabled = false;
                        ultraNumericEditorDiameterOfPackage.Visible = false;
                        labelDiameterOfPackageUnits.Visible = false;
                    }

                    // Fill percentage starts hidden and is shown below only for a fill deck that
                    // is not a gas bag.
                    labelFillPercentage.Visible = false;
                    ultraNumericEditorFillPercentage.Enabled = false;
                    ultraNumericEditorFillPercentage.Visible = false;
                    
                    if (checkBoxIsFill.Enabled)
                    {
                        // The only time that these values should be displayed is if there is more than 1 Floating
                        // Deck in the ChargeStandard and this is a floating deck
                        if (mDeck.IsFillLength)
                        {
                            // With more than one floating deck the user splits the fill between
                            // them. A lone floating deck is forced to take the full 100 percent in
                            // both the editor and the model.
                            if (mDeck.ChargeStandardLengthEditObject.FloatingDeckCount > 1)
                            {
                                labelFillPercentage.Visible = true;
                                ultraNumericEditorFillPercentage.Enabled = true;
                                ultraNumericEditorFillPercentage.Visible = true;
                                
                                ultraNumericEditorFillPercentage.Value = mDeck.FillLengthPercentage;
                            }
                            else
                            {
                                labelFillPercentage.Visible = false;
                                ultraNumericEditorFillPercentage.Enabled = false;
                                ultraNumericEditorFillPercentage.Visible = false;
                                
                                ultraNumericEditorFillPercentage.Value = 100;
                                mDeck.FillLengthPercentage = 100;
                            }
                        }
                    }
                }
            }
            get { return mDeck; }
        }

        /// <summary>
        /// Rebuilds the combo items in row order, so an item's index matches the ZTimingZoneId the
        /// deck setter and the combo handler use. A null data set leaves the existing items as they
        /// are.
        /// </summary>
        public BLASTPlanSystem.Datasets.DSChargeStandard ChargeStandardDataSet
        {
            set
            {
                mChargeStandardDataSet = value;
                if (mChargeStandardDataSet != null)
                {
                    comboBoxZTimingZone.Items.Clear();
                    for (int i = 0; i < mChargeStandardDataSet.ZTimingZone.Rows.Count; i++)
                    {
                        comboBoxZTimingZone.Items.Add(((BLASTPlanSystem.Datasets.DSChargeStandard.ZTimingZoneRow)(mChargeStandardDataSet.ZTimingZone.Rows[i])).ZTimingZoneName);
                    }
                }
            }
            get { return mChargeStandardDataSet; }
        }

        /// <summary>
        /// Runs when the user toggles the box and also when code changes Checked. It dereferences
        /// mDeck without a check, so a deck must be assigned first. The edit logic runs only when
        /// the model flag differs from the box; the visibility code at the end always runs.
        /// </summary>
        private void checkBoxIsFill_CheckedChanged(object sender, EventArgs e)
        {
            if (mDeck.IsFillLength != checkBoxIsFill.Checked)
            {
                int iFloatingDeckCount = mDeck.ChargeStandardLengthEditObject.FloatingDeckCount;

                // Turning fill on is always allowed. Turning it off is allowed only while more
                // than one floating deck exists, so the charge always keeps at least one.
                if ((iFloatingDeckCount > 1) || (checkBoxIsFill.Checked))
                {
                    mDeck.IsFillLength = checkBoxIsFill.Checked;

                    if (mDeck.IsFillLength)
                    {
                        // A deck becoming a fill deck asks for 50 percent, passing its current
                        // percentage as the old value. The percentage returned by
                        // ChangeFillDeckPercentages is what the editor shows.
                        ultraNumericEditorFillPercentage.Value = mDeck.ChargeStandardLengthEditObject.ChangeFillDeckPercentages(mDeck, 50, mDeck.FillLengthPercentage);
                    }
                    else
                    {
                        // The percentage this deck gave up is shared among the other fill decks in
                        // deck order. For example, with a start of 60 and a count of 2, each step
                        // adds 30: the first deck gets 30 and leaves 30, and the next gets the
                        // remaining 30 through the else branch. A share rounded down to 0, such as
                        // 1 / 2, is raised to 1 so the loop still moves value.
                        int iCount = mDeck.ChargeStandardLengthEditObject.FloatingDeckCount;
                        int iStartValue = mDeck.FillLengthPercentage;
                        int iReductionPerDeck = iStartValue / iCount;

                        if (iReductionPerDeck == 0)
                        {
                            iReductionPerDeck = 1;
                        }

                        foreach (bpChargeStandardLengthEditDeck aDeck in mDeck.ChargeStandardLengthEditObject.Decks)
                        {
                            if (aDeck != mDeck)
                            {
                                if (aDeck.IsFillLength)
                                {
                                    if (iStartValue > 0)
                                    {
                                        // The else branch is taken when one more full share would
                                        // use up the rest or overdraw it. The deck then gets
                                        // exactly what remains, and the running total stops at 0.
                                        if ((iStartValue - iReductionPerDeck) > 0)
                                        {
                                            aDeck.FillLengthPercentage += iReductionPerDeck;
                                            iStartValue -= iReductionPerDeck;
                                        }
                                        else
                                        {
                                            aDeck.FillLengthPercentage += iStartValue;
                                            iStartValue = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Deck positions depend on which decks are fill decks, so they are
                    // recalculated before the document updates and redraws.
                    mDeck.ChargeStandardLengthEditObject.CalculateDeckPositions();
                    mDeck.Document.Update();
                    mDeck.Document.Redraw(true);
                }
                else
                {
                    // The box is forced back to checked with its handler detached, so the veto
                    // does not run this method again. The visibility code below still runs and
                    // keeps the fill layout.
                    MessageBox.Show(BLASTPlanSystem.Properties.Resources.UCSDPOneFloatingDeckMsg);
                    checkBoxIsFill.CheckedChanged -= new EventHandler(this.checkBoxIsFill_CheckedChanged);
                    try
                    {
                        checkBoxIsFill.Checked = true;
                    }
                    finally
                    {
                        checkBoxIsFill.CheckedChanged += new EventHandler(this.checkBoxIsFill_CheckedChanged);
                    }
                }
            }


            // A fixed length can be edited only on decks that are not fill decks.
            labelDeckLength.Visible = !mDeck.IsFillLength;
            ultraNumericEditorDeckLength.Visible = !mDeck.IsFillLength;
            labelDeckLengthUnits.Visible = !mDeck.IsFillLength;

            // The only time that these values should be displayed is if there is more than 1 Floating
            // Deck in the ChargeStandard and this is a floating deck or about to be changed into one
            if (mDeck.ChargeStandardLengthEditObject.FloatingDeckCount > 1)
            {
                labelFillPercentage.Visible = mDeck.IsFillLength;
                ultraNumericEditorFillPercentage.Enabled = mDeck.IsFillLength;
                ultraNumericEditorFillPercentage.Visible = mDeck.IsFillLength;
            }
            else
            {
                labelFillPercentage.Visible = false;
                ultraNumericEditorFillPercentage.Enabled = false;
                ultraNumericEditorFillPercentage.Visible = false;
            }
        }

        private void ultraNumericEditorDeckLengthOnEnterOrMouseClick(object sender, EventArgs e)
        {
            this.ultraNumericEditorDeckLength.SelectAll();
        }

        /// <summary>
        /// Commits a length edit when focus leaves the editor. AdjustDeckLengths gets the deck's
        /// index in the charge, the old length and the requested length, and its return value
        /// becomes the stored length. The editor is refreshed because that value can differ from
        /// what was typed. If the value is null, the unboxing cast throws; the message is shown and
        /// the editor goes back to the stored length.
        /// </summary>
        private void ultraNumericEditorDeckLength_Leave(object sender, EventArgs e)
        {
            if (mDeck != null)
            {
                try
                {
                    if (((double)ultraNumericEditorDeckLength.Value) != mDeck.Length)
                    {
                        int iDeckIndex = mDeck.ChargeStandardLengthEditObject.Decks.IndexOf(mDeck);
                        mDeck.Length = mDeck.AdjustDeckLengths(iDeckIndex, mDeck.Length, ((double)ultraNumericEditorDeckLength.Value), false, true) ;
                        ultraNumericEditorDeckLength.Value = mDeck.Length;

                        // Need to update the Charge TotalLength by updating all Decks
                        mDeck.ChargeStandardLengthEditObject.Update();
                        mDeck.Document.Update();
                        mDeck.Document.Redraw(true);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ultraNumericEditorDeckLength.Value = mDeck.Length;
                }
            }
        }

        /// <summary>
        /// Character 13 is the Enter key. It commits through the Leave logic without leaving the
        /// editor and then reselects the text for the next entry. If the value cannot be unboxed as
        /// a double, the cast throws before the commit and the empty catch ignores the key press.
        /// </summary>
        private void ultraNumericEditorDeckLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (mDeck != null)
            {
                try
                {
                    if (e.KeyChar == 13) // Enter Key Pressed
                    {
                        double dValue = (double)ultraNumericEditorDeckLength.Value;
                        this.ultraNumericEditorDeckLength_Leave(this, new EventArgs());
                        this.ultraNumericEditorDeckLengthOnEnterOrMouseClick(this, new EventArgs());
                    }
                }
                catch
                {
                }
            }
        }

        private void ultraNumericEditorExplosiveDensityOnEnterOrMouseClick(object sender, EventArgs e)
        {
            this.ultraNumericEditorExplosiveDensity.SelectAll();
        }

        /// <summary>
        /// A density change recalculates deck positions before the document updates, just as a
        /// length change does. On any exception the message is shown and the editor goes back to
        /// the model's density.
        /// </summary>
        private void ultraNumericEditorExplosiveDensity_Leave(object sender, EventArgs e)
        {
            if (mDeck != null)
            {
                try
                {
                    if (((double)ultraNumericEditorExplosiveDensity.Value) != mDeck.ExplosiveDensity)
                    {
                        mDeck.ExplosiveDensity = ((double)ultraNumericEditorExplosiveDensity.Value);
                        mDeck.ChargeStandardLengthEditObject.CalculateDeckPositions();
                        mDeck.Document.Update();
                        mDeck.Document.Redraw(true);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ultraNumericEditorExplosiveDensity.Value = mDeck.ExplosiveDensity;
                }
            }
        }

        /// <summary>
        /// Enter commits the density the same way the length editor does, and a failure is ignored
        /// in the same way.
        /// </summary>
        private void ultraNumericEditorExplosiveDensity_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (mDeck != null)
            {
                try
                {
                    if (e.KeyChar == 13) // Enter Key Pressed
                    {
                        double dValue = (double)ultraNumericEditorExplosiveDensity.Value;
                        this.ultraNumericEditorExplosiveDensity_Leave(this, new EventArgs());
                        this.ultraNumericEditorExplosiveDensityOnEnterOrMouseClick(this, new EventArgs());
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Index -1 means no selection, for example right after the items are cleared, and is
        /// ignored. Otherwise the selected position is written to the deck as its zone id;
        /// RationaliseZTimingZonesForDeck runs before positions are recalculated and the document
        /// is redrawn.
        /// </summary>
        private void comboBoxZTimingZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((mDeck != null) && (comboBoxZTimingZone.SelectedIndex >= 0))
            {
                if (mDeck.ZTimingZoneId != comboBoxZTimingZone.SelectedIndex)
                {
                    mDeck.ZTimingZoneId = comboBoxZTimingZone.SelectedIndex;
                    mDeck.RationaliseZTimingZonesForDeck();
                    mDeck.ChargeStandardLengthEditObject.CalculateDeckPositions();
                    mDeck.Document.Update();
                    mDeck.Document.Redraw(true);
                }
            }
        }

        private void ultraNumericEditorDiameterOfPackageOnEnterOrMouseClick(object sender, EventArgs e)
        {
            this.ultraNumericEditorDiameterOfPackage.SelectAll();
        }

        /// <summary>
        /// Enter commits the package diameter by reusing the Leave logic, then reselects the text.
        /// </summary>
        private void ultraNumericEditorDiameterOfPackage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (mDeck != null)
            {
                try
                {
                    if (e.KeyChar == 13) // Enter Key Pressed
                    {
                        double dValue = (double)ultraNumericEditorDiameterOfPackage.Value;
                        this.ultraNumericEditorDiameterOfPackage_Leave(this, new EventArgs());
                        this.ultraNumericEditorDiameterOfPackageOnEnterOrMouseClick(this, new EventArgs());
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A diameter change updates and redraws the document but, unlike length and density, does
        /// not recalculate deck positions. On failure the editor goes back to the stored diameter.
        /// </summary>
        private void ultraNumericEditorDiameterOfPackage_Leave(object sender, EventArgs e)
        {
            if (mDeck != null)
            {
                try
                {
                    if (((double)ultraNumericEditorDiameterOfPackage.Value) != mDeck.PackagedExplosiveDiameter)
                    {
                        mDeck.PackagedExplosiveDiameter = ((double)ultraNumericEditorDiameterOfPackage.Value);
                        mDeck.Document.Update();
                        mDeck.Document.Redraw(true);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ultraNumericEditorDiameterOfPackage.Value = mDeck.PackagedExplosiveDiameter;
                }
            }
        }

        private void ultraNumericEditorFillPercentage_ClickOrEnter(object sender, EventArgs e)
        {
            this.ultraNumericEditorFillPercentage.SelectAll();
        }

        /// <summary>
        /// The fill editor sets no Double type and its value is unboxed as int, unlike the other
        /// numeric editors. Enter commits through the Leave logic, and a failed cast is ignored.
        /// </summary>
        private void ultraNumericEditorFillPercentage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (mDeck != null)
            {
                try
                {
                    if (e.KeyChar == 13) // Enter Key Pressed
                    {
                        int iValue = (int)ultraNumericEditorFillPercentage.Value;
                        this.ultraNumericEditorFillPercentage_Leave(this, new EventArgs());
                        this.ultraNumericEditorFillPercentage_ClickOrEnter(this, new EventArgs());
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The new and current percentages go to ChangeFillDeckPercentages, which rebalances the
        /// fill decks, and its return value is shown. The editor can therefore end up with a value
        /// other than the one typed. The editor's own range is 0 to 100.
        /// </summary>
        private void ultraNumericEditorFillPercentage_Leave(object sender, EventArgs e)
        {
            if (mDeck != null)
            {
                try
                {
                    if (((int)ultraNumericEditorFillPercentage.Value) != mDeck.FillLengthPercentage)
                    {
                        int iValue = (int)ultraNumericEditorFillPercentage.Value;

                        ultraNumericEditorFillPercentage.Value = mDeck.ChargeStandardLengthEditObject.ChangeFillDeckPercentages(mDeck, iValue, mDeck.FillLengthPercentage);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ultraNumericEditorFillPercentage.Value = mDeck.FillLengthPercentage;
                }
            }
        }
    }
}
