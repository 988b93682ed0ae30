/*
 * Shows the charge weight per hole, yield and powder factor for a charge length rule at three
 * lengths: its start, midpoint and end. The results are recomputed whenever the hole size, burden,
 * spacing, sub-drill, pre-split or sub-grade/standoff inputs change. Load copies the PF fields of
 * the charge standard row into the controls and then triggers a calculation. CalculateResults
 * clears the bound result table and calls CalculateResultsRow three times; each call reads the
 * current control values and the decks of the length edit object and adds one row.
 * buttonClose_Click copies the control values back into the row before closing.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.ChargeStandard;
using BLASTPlanSystem.Datasets;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    public partial class formChargeStandardPowderFactorViewer : Form
    {
        /// <summary>
        /// Seeds the controls in Load and receives the edited PF values in buttonClose_Click. Load
        /// dereferences it, so it must not be null by then.
        /// </summary>
        private DSChargeStandard.ChargeStandardRow mChargeRow = null;
        /// <summary>
        /// Supplies the length rule's start and end, the deck list, and the deck lengths computed
        /// for a given total length.
        /// </summary>
        private bpChargeStandardLengthEdit mEditLength = null;

        /// <summary>
        /// Picks metric or imperial throughout: unit labels, diameter lists, the divisor (1000 or
        /// 12), the density factor and the grid header texts.
        /// </summary>
        private GlobalDefines.eMeasurementUnits mMeasurementUnits = GlobalDefines.eMeasurementUnits.Metres;
        private bool mEditingGlobals = false;

        public formChargeStandardPowderFactorViewer(DSChargeStandard.ChargeStandardRow chargeRow, bpChargeStandardLengthEdit editLength, GlobalDefines.eMeasurementUnits measurementUnits, bool editingGlobals)
        {
            // Only stores the arguments; nothing is calculated until Load runs.
            InitializeComponent();

            mChargeRow = chargeRow;
            mEditLength = editLength;
            mMeasurementUnits = measurementUnits;
            mEditingGlobals = editingGlobals;
        }

        private void formChargeStandardPowderFactorViewer_Load(object sender, EventArgs e)
        {
            if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
            {
                this.ultraLabelSpacingUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
                this.ultraLabelBurdenUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
                this.ultraLabelSubDrillUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsMetricText;
                comboBoxHoleSize.Items.Clear();
                foreach (string item in BLASTPlanSystem.Globals.GlobalDefines.StandardHoleDiametersMetricList)
                {
                    comboBoxHoleSize.Items.Add(item);
                }
                int selectedIndex = -1;
                // Finds the list position whose value exactly equals the stored diameter. If no
                // value matches, the index stays -1 and the first entry is selected instead.
                for (int i = 0; i < GlobalDefines.StandardHoleDiametersMetricValues.Length; i++)
                {
                    if (GlobalDefines.StandardHoleDiametersMetricValues[i] == mChargeRow.PFHoleDiameter)
                    {
                        selectedIndex = i;
                        break;
                    }
                }
                // The text list and the value array are separate arrays, so the index is checked
                // against the item count. The fallback to index 0 needs the list to have at least
                // one entry.
                if ((selectedIndex >= 0) && (selectedIndex < comboBoxHoleSize.Items.Count))
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which recalculates with
                    // the editors' current values before the row's burden and spacing are loaded
                    // below.
                    comboBoxHoleSize.SelectedIndex = selectedIndex;
                }
                else
                {
                    comboBoxHoleSize.SelectedIndex = 0;
                }
            }
            else
            {
                this.ultraLabelSpacingUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
                this.ultraLabelBurdenUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
                this.ultraLabelSubDrillUnits.Text = BLASTPlanSystem.Properties.Resources.LengthUnitsImperialText;
                comboBoxHoleSize.Items.Clear();
                foreach (string item in BLASTPlanSystem.Globals.GlobalDefines.StandardHoleDiametersFeetList)
                {
                    comboBoxHoleSize.Items.Add(item);
                }
                int selectedIndex = -1;
                for (int i = 0; i < GlobalDefines.StandardHoleDiametersFeetValues.Length; i++)
                {
                    if (GlobalDefines.StandardHoleDiametersFeetValues[i] == mChargeRow.PFHoleDiameter)
                    {
                        selectedIndex = i;
                        break;
                    }
                }
                if ((selectedIndex >= 0) && (selectedIndex < comboBoxHoleSize.Items.Count))
                {
                    comboBoxHoleSize.SelectedIndex = selectedIndex;
                }
                else
                {
                    comboBoxHoleSize.SelectedIndex = 0;
                }
            }
            // Assigning Value does not recalculate, because the editors only recalculate on Leave;
            // the call at the end of Load covers that.
            this.ultraNumericEditorBurden.Value = mChargeRow.PFBurden;
            this.ultraNumericEditorSpacing.Value = mChargeRow.PFSpacing;
            this.ultraNumericEditorSubDrill.Value = mChargeRow.PFSubDrill;
            this.checkBoxIsPreSplit.Checked = mChargeRow.PFIsPreSplit;

            this.radioButtonStandoff.Checked = (!mChargeRow.PFIsSubGrade);
            this.radioButtonSubGrade.Checked = mChargeRow.PFIsSubGrade;
            // Called directly because the radio buttons raise CheckedChanged only if their state
            // actually changes. This guarantees the label text and the results reflect the loaded
            // values.
            this.Standoff_CheckedChanged(this, new EventArgs());
        }

        /// <summary>
        /// Computes three rows: start, midpoint and end of the length rule. For example, a start of
        /// 4 and an end of 10 give lengths 4, 7 and 10. Rows are shown sorted by Length through the
        /// binding source.
        /// </summary>
        private void CalculateResults()
        {
            this.dataSetResults.Clear();
            this.CalculateResultsRow(mEditLength.ChargeLengthRuleRow.LengthStart);
            this.CalculateResultsRow(mEditLength.ChargeLengthRuleRow.LengthStart + ((mEditLength.ChargeLengthRuleRow.LengthEnd - mEditLength.ChargeLengthRuleRow.LengthStart) / 2.0));
            this.CalculateResultsRow(mEditLength.ChargeLengthRuleRow.LengthEnd);

            // Pre-split yields are a face area, so the headers use square units; otherwise they
            // use cubic units.
            if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
            {
                this.dataGridViewResults.Columns[1].HeaderText = BLASTPlanSystem.Properties.Resources.PFVKgHole;
                if (this.checkBoxIsPreSplit.Checked)
                {
                    this.dataGridViewResults.Columns[2].HeaderText = BLASTPlanSystem.Properties.Resources.PFVYieldM2;
                    this.dataGridViewResults.Columns[3].HeaderText = BLASTPlanSystem.Properties.Resources.PFVCFKGM2;
                }
                else
                {
                    this.dataGridViewResults.Columns[2].HeaderText = BLASTPlanSystem.Properties.Resources.PFVYieldM3;
                    this.dataGridViewResults.Columns[3].HeaderText = BLASTPlanSystem.Properties.Resources.PFVCFKGM3;
                }
            }
            else
            {
                this.dataGridViewResults.Columns[1].HeaderText = BLASTPlanSystem.Properties.Resources.PFVLBHole;
                if (this.checkBoxIsPreSplit.Checked)
                {
                    this.dataGridViewResults.Columns[2].HeaderText = BLASTPlanSystem.Properties.Resources.PFVYieldFT2;
                    this.dataGridViewResults.Columns[3].HeaderText = BLASTPlanSystem.Properties.Resources.PFVCFLBYD2;
                }
                else
                {
                    this.dataGridViewResults.Columns[2].HeaderText = BLASTPlanSystem.Properties.Resources.PFVYieldFT3;
                    this.dataGridViewResults.Columns[3].HeaderText = BLASTPlanSystem.Properties.Resources.PFVCFLBYD3;
                }
            }
        }

        private bool CalculateResultsRow(double length)
        {
            bool result = false;

            // Entry i of deckLengths is paired with Decks[i] below, so both must follow the same
            // deck order.
            double[] deckLengths = mEditLength.CalculateDeckLengthsForLength(length);
            double burden = (double)this.ultraNumericEditorBurden.Value;
            double spacing = (double)this.ultraNumericEditorSpacing.Value;
            double subGrade = (double)this.ultraNumericEditorSubDrill.Value;
            // The diameter is converted from millimetres to metres (divide by 1000) or from inches
            // to feet (divide by 12). If no valid size is selected it stays 0, which makes every
            // bulk deck weigh nothing.
            double diameter = 0.0;
            int selectedIndex = this.comboBoxHoleSize.SelectedIndex;
            if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
            {
                if ((selectedIndex >= 0) && (selectedIndex < GlobalDefines.StandardHoleDiametersMetricValues.Length))
                {
                    diameter = (double)GlobalDefines.StandardHoleDiametersMetricValues[selectedIndex] / 1000.0;
                }
            }
            else
            {
                if ((selectedIndex >= 0) && (selectedIndex < GlobalDefines.StandardHoleDiametersFeetValues.Length))
                {
                    diameter = (double)GlobalDefines.StandardHoleDiametersFeetValues[selectedIndex] / 12.0;
                }
            }
            double kgHole = 0.0;
            double areaSquared = 0.0;
            double yield = 0.0;
            double powderFactor = 0.0;

            // Only explosive decks add mass. Bulk decks fill the hole diameter; packaged decks use
            // their own cartridge diameter.
            for (int i = 0; i < mEditLength.Decks.Count; i++)
            {
                bpChargeStandardLengthEditDeck deck = mEditLength.Decks[i];
                if ((deck.DeckType == ChargeStandardGlobals.eDeckType.ExplosiveBulk) || (deck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged))
                {
                    double dia = diameter;
                    if (deck.DeckType == ChargeStandardGlobals.eDeckType.ExplosivePackaged)
                    {
                        if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                        {
                            dia = (double)mEditLength.Decks[i].PackagedExplosiveDiameter / 1000.0;
                        }
                        else
                        {
                            dia = (double)mEditLength.Decks[i].PackagedExplosiveDiameter / 12.0;   // feet
                        }
                    }
                    if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
                    {
                        // Deck mass is cross-section area times deck length times density.
                        // Example: diameter 0.1 m gives an area of about 0.007854 m²; over a 5 m
                        // deck at density 1.2 (1200 kg/m³) that is about 47.1 kg.
                        kgHole += ((Math.PI * Math.Pow(dia, 2.0) / 4.0) * deckLengths[i] * (this.mEditLength.Decks[i].ExplosiveDensity * 1000.0));  // tonnes / cubic metre to KG/cubic metre
                    }
                    else
                    {
                        // Imperial: feet-based area times length gives cubic feet, and the density
                        // is scaled by 62.42796 to give pounds.
                        kgHole += ((Math.PI * Math.Pow(dia, 2.0) / 4.0) * deckLengths[i] * this.mEditLength.Decks[i].ExplosiveDensity * 62.42796);  // tons /cubic ft to pounds per cubic ft
                    }
                }
            }
            //  IsPreSplit uses Burden = 1
            if (this.checkBoxIsPreSplit.Checked)
            {
                // Yield is spacing times effective length for pre-split, otherwise burden times
                // spacing times effective length. Sub-grade subtracts the sub-drill value and
                // standoff adds it; the sub-drill editor allows negative values. Example: burden
                // 3, spacing 3.5, length 10 and sub-grade 1 give 3 × 3.5 × 9 = 94.5.
                if (this.radioButtonSubGrade.Checked)
                {
                    areaSquared = spacing * (length - subGrade);
                }
                else
                {
                    areaSquared = spacing * (length + subGrade);
                }
            }
            else
            {
                if (this.radioButtonSubGrade.Checked)
                {
                    areaSquared = burden * spacing * (length - subGrade);
                }
                else
                {
                    areaSquared = burden * spacing * (length + subGrade);
                }
            }
            try
            {
                // A zero yield reports a powder factor of 0 instead of dividing. Example: 47.1 kg
                // over 94.5 m³ is about 0.50.
                if (areaSquared == 0.0)
                {
                    powderFactor = 0;
                }
                else if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Feet)
                {
                    // Imperial multiplies by 9 (pre-split) or 27 to move from per square or cubic
                    // foot to per square or cubic yard.
                    powderFactor = kgHole / areaSquared * (this.checkBoxIsPreSplit.Checked ? 9.0 : 27.0);
                }
                else
                {
                    powderFactor = kgHole / areaSquared;
                }
            }
            catch
            {
                powderFactor = 0;
            }
            // Table 0 is the Results table bound to the grid. Only its Length column is typed
            // double; the other three hold preformatted strings.
            DataRow row = this.dataSetResults.Tables[0].NewRow();
            row[0] = length;
            // Precision shrinks as magnitude grows: below 10 two decimals, below 100 one decimal,
            // otherwise whole numbers. For example, 47.13 shows as 47.1.
            if (kgHole < 10.0)
            {
                row[1] = kgHole.ToString("0.00");
            }
            else if (kgHole < 100.0)
            {
                row[1] = kgHole.ToString("0.0");
            }
            else
            {
                row[1] = kgHole.ToString("0");
            }
            if (areaSquared < 10.0)
            {
                row[2] = areaSquared.ToString("0.00");
            }
            else if (areaSquared < 100.0)
            {
                row[2] = areaSquared.ToString("0.0");
            }
            else
            {
                row[2] = areaSquared.ToString("0");
            }
            row[3] = powderFactor.ToString("0.00");
            this.dataSetResults.Tables[0].Rows.Add(row);

            return result;
        }

        private void comboBoxHoleSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A hole size change recalculates straight away; the combo box's Leave handler
            // recalculates again.
            this.CalculateResults();
        }

        private void ultraNumericEditorBurden_Click(object sender, EventArgs e)
        {
            // Wired to both Click and Enter so the whole value is selected and typing replaces it.
            this.ultraNumericEditorBurden.SelectAll();
        }

        private void ultraNumericEditorSpacing_Click(object sender, EventArgs e)
        {
            this.ultraNumericEditorSpacing.SelectAll();
        }

        private void ultraNumericEditorSubDrill_Click(object sender, EventArgs e)
        {
            this.ultraNumericEditorSubDrill.SelectAll();
        }

        private void NumericEditorLeave(object sender, EventArgs e)
        {
            // Shared by all three numeric editors. Results refresh when focus leaves an editor,
            // not on each keystroke.
            this.CalculateResults();
        }

        private void checkBoxIsPreSplit_CheckedChanged(object sender, EventArgs e)
        {
            // Burden is disabled in pre-split mode because the yield formula does not use it
            // there; its value is still saved on close.
            this.ultraNumericEditorBurden.Enabled = !this.checkBoxIsPreSplit.Checked;
            this.CalculateResults();
        }

        /// <summary>
        /// Copies every input back into the row. The hole diameter is stored in list units
        /// (millimetres or inches), not converted, and is 0 if no valid size is selected.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            mChargeRow.PFBurden = (double)this.ultraNumericEditorBurden.Value;
            mChargeRow.PFSpacing = (double)this.ultraNumericEditorSpacing.Value;
            mChargeRow.PFSubDrill = (double)this.ultraNumericEditorSubDrill.Value;
            mChargeRow.PFIsPreSplit = this.checkBoxIsPreSplit.Checked;
            mChargeRow.PFIsSubGrade = this.radioButtonSubGrade.Checked;
            int selectedIndex = this.comboBoxHoleSize.SelectedIndex;
            decimal diameter = 0.0m;
            if (mMeasurementUnits == GlobalDefines.eMeasurementUnits.Metres)
            {
                if ((selectedIndex >= 0) && (selectedIndex < GlobalDefines.StandardHoleDiametersMetricValues.Length))
                {
                    diameter = GlobalDefines.StandardHoleDiametersMetricValues[selectedIndex];
                }
            }
            else
            {
                if ((selectedIndex >= 0) && (selectedIndex < GlobalDefines.StandardHoleDiametersFeetValues.Length))
                {
                    diameter = GlobalDefines.StandardHoleDiametersFeetValues[selectedIndex];
                }
            }
            mChargeRow.PFHoleDiameter = diameter;
            this.Close();
        }

        private void Standoff_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so one toggle raises it twice, once for each
            // button. Each call switches the label between sub-drill and standoff text and
            // recalculates.
            if (this.radioButtonSubGrade.Checked)
            {
                this.ultraLabelSubGrade.Text = BLASTPlanSystem.Properties.Resources.PFSubDrill;
            }
            else
            {
                this.ultraLabelSubGrade.Text = BLASTPlanSystem.Properties.Resources.PFStandOff;
            }
            this.CalculateResults();
        }

        private void comboBoxHoleSize_Leave(object sender, EventArgs e)
        {
            // Recalculates when focus leaves the hole size list, in addition to the recalculation
            // on selection change.
            this.CalculateResults();
        }
    }
}
