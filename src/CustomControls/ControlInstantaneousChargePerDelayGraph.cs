/*
 * Owner-drawn list box that charts one horizontal bar per block of timing steps. Each bar shows
 * the largest total explosive mass firing in any single step of the block, scaled against the
 * largest such mass in the chart. Assigning InstantaneousChargePerDelay rebuilds everything:
 * SetGraphDetails splits the timing list into a zoom-dependent number of blocks and computes each
 * block's deck and mass maxima with the two scan helpers. It adds one empty placeholder item per
 * block, so list index i and mHPDItems[i] describe the same block. OnDrawItem paints from
 * mHPDItems, and the mouse and keyboard overrides move the selection while
 * mAllowSelectedIndexFired holds back the selection handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Properties;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;

namespace BLASTPlanSystem.CustomControls
{
    /// <summary>
    /// Rows are plain empty strings; all visible content comes from the owner-draw override and the
    /// parallel mHPDItems array.
    /// </summary>
    public class ControlInstantaneousChargePerDelayGraph : ListBox
    {
        #region Constants

        /// <summary>
        /// Pixel offsets from each row's left edge. The time label starts at 0 and a short tick
        /// runs from 25 to 35. The vertical axis sits at 35, and the charge bar starts on it.
        /// </summary>
        public const int TEXT_START_POINT = 0;
        public const int H_LINE_START_POINT = 25;
        public const int H_LINE_END_POINT = 35;
        public const int V_LINE_START_POINT = 35;
        public const int HOLES_RECTANGLE_START_POINT = 35;


        #endregion
        #region Override Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Variable Declarations

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One entry per list item. The item strings are empty, so this array alone carries what
        /// each row shows, and it must stay the same length as Items.
        /// </summary>
        private InstantaneousChargePerDelayDisplayItem[] mHPDItems = null;
        /// <summary>
        /// Number of blocks built by SetGraphDetails, never less than 1 once a non-empty timing
        /// list has been processed.
        /// </summary>
        private int mZoomedListCount = 0;
        private classInstantaneousChargePerDelay mInstantaneousChargePerDelay = null;
        /// <summary>
        /// Cleared while the selection is rebuilt in code, so OnSelectedIndexChanged neither
        /// repaints nor raises the event for each intermediate change. Every method that clears it
        /// restores it in a finally block.
        /// </summary>
        private bool mAllowSelectedIndexFired = true;

        /// <summary>
        /// Largest per-block deck count and mass from the last rebuild. The mass sets the bar scale
        /// in OnDrawItem.
        /// </summary>
        private int mMaxDecksCount = 0;
        private double mMaxExplosiveMass = 0;
        private int mHoleDispWidth = 0;

        /// <summary>
        /// Last row invalidated by OnSelectedIndexChanged, so the next change can repaint the row
        /// that was highlighted before. It is -1 until the first change.
        /// </summary>
        private int prevIndex = -1;

        #endregion
        #region Constructors

        /// <summary>
        /// InitializeComponent sets SelectionMode to None, and the assignment below then replaces
        /// it with One, so this order decides the final mode. OwnerDrawFixed routes all row
        /// painting through OnDrawItem.
        /// </summary>
        public ControlInstantaneousChargePerDelayGraph()
        {
            // Call the InitializeComponent method to initialize the forms objects
            this.InitializeComponent();

            // Set all the basic properties that are required
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.ScrollAlwaysVisible = true;
            this.IntegralHeight = false;
            this.SelectionMode = SelectionMode.One;
            this.DoubleBuffered = true;
        }

        #endregion
        #region Initialization Methods

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlInstantaneousChargePerDelayGraph
            // 
            this.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.Size = new System.Drawing.Size(120, 95);
            this.ResumeLayout(false);

        }

        #endregion
        #region Properties

        public InstantaneousChargePerDelayDisplayItem[] HPDItems
        {
            get { return mHPDItems; }
            set { mHPDItems = value; }
        }

        public classInstantaneousChargePerDelay InstantaneousChargePerDelay
        {
            get { return mInstantaneousChargePerDelay; }
            // The setter rebuilds the chart immediately. Assigning null clears the items and
            // zeroes the maxima without building anything.
            set { mInstantaneousChargePerDelay = value; SetGraphDetails(); }
        }

        /// <summary>
        /// Reads and writes mMaxDecksCount, the largest per-block deck count found by the last
        /// rebuild.
        /// </summary>
        public int MaxHolesCount
        {
            get { return mMaxDecksCount; }
            set { mMaxDecksCount = value; }
        }


        public double MaxExplosiveMass
        {
            get { return mMaxExplosiveMass; }
            set { mMaxExplosiveMass = value; }
        }


        /// <summary>
        /// Rounds the mass up to whole thousands. For 2500.3, the ceiling is 2501 and integer
        /// division gives 2; since 2000 &lt; 2501, the result is 3. Exactly 3000 stays 3.
        /// </summary>
        public int MaxExplosiveMassInThousands
        {
            get
            {
                int retMass = (int)Math.Ceiling(mMaxExplosiveMass) / 1000;
                if (retMass * 1000 < Math.Ceiling(mMaxExplosiveMass))
                {
                    retMass++;
                }
                return retMass;
            }
        }


        /// <summary>
        /// Same rounding in hundreds. For 250.2, the ceiling is 251 and 251 / 100 = 2; since 200
        /// &lt; 251, the result is 3.
        /// </summary>
        public int MaxExplosiveMassInHundreds
        {
            get
            {
                int retMass = (int)Math.Ceiling(mMaxExplosiveMass) / 100;
                if (retMass * 100 < Math.Ceiling(mMaxExplosiveMass))
                {
                    retMass++;
                }
                return retMass;
            }
        }

        /// <summary>
        /// Start time of the lowest selected block, found by copying and sorting the selected
        /// indices. Returns -1 when nothing is selected or when the block lookup throws, for
        /// example before mHPDItems has been built.
        /// </summary>
        public int SelectedTimeRangeMin
        {
            get
            {
                int retTimeStart = -1;
                if (SelectedIndices.Count > 0)
                {
                    try
                    {
                        List<int> selItems = new List<int>();
                        foreach (int selItem in SelectedIndices)
                        {
                            selItems.Add(selItem);
                        }
                        selItems.Sort();

                        int selectedIndice = selItems[0];
                        if (selectedIndice >= 0)
                        {
                            retTimeStart = mHPDItems[selectedIndice].TimeStart;
                        }
                    }
                    catch
                    {
                        retTimeStart = -1;
                    }
                }
                return retTimeStart;
            }
        }


        /// <summary>
        /// Mirror of SelectedTimeRangeMin. It takes the highest selected index and returns that
        /// block's end time, or -1.
        /// </summary>
        public int SelectedTimeRangeMax
        {
            get
            {
                int retTimeStart = -1;
                if (SelectedIndices.Count > 0)
                {
                    try
                    {
                        List<int> selItems = new List<int>();
                        foreach (int selItem in SelectedIndices)
                        {
                            selItems.Add(selItem);
                        }
                        selItems.Sort();

                        int selectedIndice = selItems[selItems.Count - 1];
                        if (selectedIndice >= 0)
                        {
                            retTimeStart = mHPDItems[selectedIndice].TimeEnd;
                        }
                    }
                    catch
                    {
                        retTimeStart = -1;
                    }
                }
                return retTimeStart;
            }
        }

        #endregion
        #region General Methods

        /// <summary>
        /// Selects every block whose span overlaps startTime..endTime. If either bound is negative,
        /// the selection is reset to the first block instead.
        /// </summary>
        public void SetSelectedTimeRange(int startTime, int endTime)
        {
            mAllowSelectedIndexFired = false;
            try
            {
                if (startTime >= 0 && endTime >= 0)
                {
                    for (int i = 0; i < Items.Count; i++)
                    {
                        int checkStart = mHPDItems[i].TimeStart;
                        int checkEnd = mHPDItems[i].TimeEnd;

                        bool selected = false;
                        // The four tests cover the range lying inside a block, either end falling
                        // inside a block, and a block lying inside the range.
                        if (startTime >= checkStart && endTime <= checkEnd)
                        {
                            selected = true;
                        }
                        else if (startTime >= checkStart && startTime <= checkEnd)
                        {
                            selected = true;
                        }
                        else if (endTime >= checkStart && endTime <= checkEnd)
                        {
                            selected = true;
                        }
                        else if (checkStart >= startTime && checkEnd <= endTime)
                        {
                            selected = true;
                        }

                        if (selected)
                        {
                            SelectedIndices.Add(i);
                        }
                        else
                        {
                            // Blocks are built in ascending time, so once a non-overlapping block
                            // ends after endTime, no later block can overlap. With blocks 0-9,
                            // 10-19 and 20-29 and a range of 12-15, block 10-19 is selected and
                            // the loop stops at 20-29.
                            if (checkEnd > endTime)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    SelectedIndices.Clear();
                    if (Items.Count > 0)
                    {
                        SelectedIndices.Add(0);
                    }
                }
            }
            finally
            {
                mAllowSelectedIndexFired = true;
            }
            // Raised once, after the flag is restored, through the base method. The event fires
            // for the whole change without the override's row invalidation.
            base.OnSelectedIndexChanged(new EventArgs());
        }


        private void SetGraphDetails()
        {
            // Clear items
            Items.Clear();
            // Maxima are reset before any early exit, so a null or empty source leaves a zero
            // scale.
            mMaxDecksCount = 0;
            mMaxExplosiveMass = 0;
            if (mInstantaneousChargePerDelay != null)
            {
                // An empty timing list shows a warning and leaves the list with no rows.
                if (mInstantaneousChargePerDelay.TimingData.TimingList.Count == 0)
                {
                    MessageBox.Show(this,
                        Resources.InitiationPointConnectionErrorMsg,
                        Resources.InitiationPointConnectionErrorCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                else
                {
                    // Set the display list count by multiplying its zoom level by the total count
                    mZoomedListCount = Math.Max(1, (int)(mInstantaneousChargePerDelay.TimingData.TimingList.Count / 100d * mInstantaneousChargePerDelay.ZoomLevel));

                    this.SuspendLayout();
                    // no repaint per added item: Mono paints the list as each item is added, before its display data is set
                    this.BeginUpdate();
                    try
                    {
                        // Get the modes of the data to find out how many items to 'merge'
                        int mod = mInstantaneousChargePerDelay.TimingData.TimingList.Count / mZoomedListCount;
                        // Running block start in absolute time. It begins at StartingTime and
                        // advances by mod after each block.
                        int modRem = mInstantaneousChargePerDelay.StartingTime;

                        mHPDItems = new InstantaneousChargePerDelayDisplayItem[mZoomedListCount];

                        for (int i = 0; i < mZoomedListCount; i++)
                        {
                            // Add a new data item to the display list
                            mHPDItems[i] = new InstantaneousChargePerDelayDisplayItem();
                            mHPDItems[i].DisplayTime = true;
                            mHPDItems[i].TimeStart = modRem;
                            // The last block always ends at the final step, StartingTime + Count -
                            // 1. With StartingTime 0 and 105 steps it spans 90 to 104, a period of
                            // 15.
                            if (i == mZoomedListCount - 1) // Its the last item
                            {
                                mHPDItems[i].TimeEnd = (mInstantaneousChargePerDelay.StartingTime + mInstantaneousChargePerDelay.TimingData.TimingList.Count) - 1;
                                mHPDItems[i].TimeSpanPeriod = mInstantaneousChargePerDelay.TimingData.TimingList.Count - modRem;
                            }
                            else
                            {
                                mHPDItems[i].TimeEnd = (modRem + (mod - 1));
                                mHPDItems[i].TimeSpanPeriod = mod;
                            }
                            // Set the decks count
                            mHPDItems[i].DecksCount = GetDeckCountMaxAtPeriod(mHPDItems[i].TimeStart - mInstantaneousChargePerDelay.StartingTime, mHPDItems[i].TimeEnd - mInstantaneousChargePerDelay.StartingTime);
                            mHPDItems[i].InstantaneousChargeTotal = GetExplosiveMassMaxAtPeriod(mHPDItems[i].TimeStart - mInstantaneousChargePerDelay.StartingTime, mHPDItems[i].TimeEnd - mInstantaneousChargePerDelay.StartingTime);

                            if (mHPDItems[i].DecksCount > mMaxDecksCount)
                            {
                                mMaxDecksCount = mHPDItems[i].DecksCount;
                            }
                            if (mHPDItems[i].InstantaneousChargeTotal > mMaxExplosiveMass)
                            {
                                mMaxExplosiveMass = mHPDItems[i].InstantaneousChargeTotal;
                            }

                            // Add a new display item after the initiation point
                            this.Items.Add("");

                            modRem += mod;
                        }
                    }
                    finally
                    {
                        // This runs even if building throws, so updates and layout are always
                        // resumed. The width is computed only for a positive maximum, which avoids
                        // dividing by zero.
                        if (mMaxExplosiveMass > 0)
                            mHoleDispWidth = (this.Bounds.Width - 4 - V_LINE_START_POINT) / (int)Math.Ceiling(mMaxExplosiveMass);
                        this.EndUpdate();
                        this.ResumeLayout();
                    }
                    // Paint the finished list at once and take focus so the arrow-key handling in
                    // OnKeyDown applies to this control.
                    this.Update();
                    this.Focus();
                } 
            }
        }

        /// <summary>
        /// Scans every step from timeStart to timeEnd inclusive, both given as list indices, and
        /// returns the most decks firing in any one step.
        /// </summary>
        private int GetDeckCountMaxAtPeriod(int timeStart, int timeEnd)
        {
            int decksCount = 0;
            for (int time = timeStart; time <= timeEnd; time++)
            {
                if (mInstantaneousChargePerDelay.TimingData.TimingList[time].DecksFiringList.Count > decksCount)
                {
                    decksCount = mInstantaneousChargePerDelay.TimingData.TimingList[time].DecksFiringList.Count;
                }
            }

            return decksCount;
        }

        /// <summary>
        /// Sums DeckExplosiveMass over all decks firing in each step and keeps the largest step
        /// total. A block's value is therefore its heaviest single step, not its overall total:
        /// steps of 40 and 60 give 60.
        /// </summary>
        private double GetExplosiveMassMaxAtPeriod(int timeStart, int timeEnd)
        {
            double maxExMass = 0;
            for (int time = timeStart; time <= timeEnd; time++)
            {
                double instExMass = 0;
                if (mInstantaneousChargePerDelay.TimingData.TimingList[time].DecksFiringList.Count > 0)
                {
                    for (int k = 0; k < mInstantaneousChargePerDelay.TimingData.TimingList[time].DecksFiringList.Count; k++)
                    {
                        instExMass += mInstantaneousChargePerDelay.TimingData.TimingList[time].DecksFiringList[k].DeckExplosiveMass;
                    }
                }
                maxExMass = Math.Max(maxExMass, instExMass);
            }

            return maxExMass;
        }
        #endregion
        #region Event Methods

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            // Nothing is drawn until both a source and its built blocks exist.
            if (mInstantaneousChargePerDelay != null && mHPDItems != null)
            {
                // Draw the background of the ListBox control for each item.
                // Create a new Brush and initialize to a White colored brush by default
                Brush myBrush = new SolidBrush(Color.White);
                // Determine the color of the brush to draw each item based on the index of the item to draw.
                if ((e.State == DrawItemState.Selected) || SelectedIndices.Contains(e.Index))
                {
                    myBrush = new SolidBrush(Color.Gray);
                }
                // Create Test Background
                e.Graphics.FillRectangle(myBrush, e.Bounds);

                // Create a brush to draw the text and lines
                Brush brushText;

                // Every block is built with DisplayTime set, so each row shows its start time
                // beside a tick into the axis.
                if (mHPDItems[e.Index].DisplayTime)
                {
                    brushText = new SolidBrush(Color.Black);
                    // Create Statistics Text for Precharge Time
                    e.Graphics.DrawString((mHPDItems[e.Index].TimeStart).ToString(), this.Font, brushText, 
                        new PointF(e.Bounds.Left + TEXT_START_POINT, e.Bounds.Top));
                    // Create Additions Line for Precharge Time at deck drawing
                    e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left + H_LINE_START_POINT, e.Bounds.Top + e.Bounds.Height / 2),
                        new Point(e.Bounds.Left + H_LINE_END_POINT, e.Bounds.Top + e.Bounds.Height / 2));
                }

                // Create Vertical Deck Line
                e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left + V_LINE_START_POINT, e.Bounds.Top),
                    new Point(e.Bounds.Left + V_LINE_START_POINT, e.Bounds.Top + e.Bounds.Height));

                // Create Precharge Decks
                int startLocation = HOLES_RECTANGLE_START_POINT;
                int blockHeight = e.Bounds.Height;
                int allowableWidth = 0;
                double blockWidth = 0;
                // Bar scale example: a row 239 wide leaves 200 usable pixels. A maximum of 99.2
                // rounds up to 100, giving 2 pixels per mass unit, so a block of 49.5 is drawn
                // ceil(99) = 99 pixels long. Dividing the int width by a double keeps the
                // fraction.
                allowableWidth = e.Bounds.Width - 4 - V_LINE_START_POINT;
                blockWidth = allowableWidth / Math.Ceiling(this.MaxExplosiveMass);

                // Create Rectangles
                int width = (int)Math.Ceiling(mHPDItems[e.Index].InstantaneousChargeTotal * blockWidth);
                Brush brushRectPC = new SolidBrush(Color.Blue);
                // Determine the color of the brush to draw each item based on the index of the item to draw.
                if ((e.State == DrawItemState.Selected) || SelectedIndices.Contains(e.Index))
                {
                    brushRectPC = new SolidBrush(System.Drawing.Color.FromArgb(150, System.Drawing.Color.Blue));
                }
                // Create Charge Rectangle
                Rectangle mcso = new Rectangle(new Point(e.Bounds.Left + startLocation, e.Bounds.Top),
                    new Size(width, blockHeight));
                e.Graphics.FillRectangle(brushRectPC, mcso);

            }
        }


        /// <summary>
        /// The selection is cleared before the base handler runs, and the row under the pointer is
        /// then added, so a click on a row leaves that row selected. The cleared flag keeps the
        /// override from repainting or raising the event during these steps.
        /// </summary>
        override protected void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            mAllowSelectedIndexFired = false;
            try
            {
                SelectedIndices.Clear();

                base.OnMouseDown(e);
                int mouseIndex = this.IndexFromPoint(e.Location);
                if (mouseIndex >= 0)
                {
                    if (!SelectedIndices.Contains(mouseIndex))
                    {
                        SelectedIndices.Add(mouseIndex);
                    }
                } 
            }
            finally
            {
                mAllowSelectedIndexFired = true;
            }
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Down shifts each selected index by one and drops any that would pass the end. If all
            // drop out, the last row is selected, so with 5 rows and row 4 selected, row 4 stays
            // selected.
            if (e.KeyCode == Keys.Down)
            {
                mAllowSelectedIndexFired = false;
                try
                {
                    int[] temp = new int[SelectedIndices.Count];
                    SelectedIndices.CopyTo(temp, 0);
                    SelectedIndices.Clear();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        if ((temp[i] + 1) < this.Items.Count)
                        {
                            if (!SelectedIndices.Contains(temp[i] + 1))
                            {
                                SelectedIndices.Add(temp[i] + 1);
                            }
                        }
                    }

                    if (SelectedIndices.Count == 0 && this.Items.Count > 0)
                    {
                        SelectedIndices.Add(this.Items.Count - 1);
                    }
                }
                finally
                {
                    mAllowSelectedIndexFired = true;
                }
                // Called after the flag is restored, so the override repaints the affected rows
                // and raises the event once.
                this.OnSelectedIndexChanged(new EventArgs());
            }
            else if (e.KeyCode == Keys.Up)
            {
                mAllowSelectedIndexFired = false;
                try
                {
                    int[] temp = new int[SelectedIndices.Count];
                    SelectedIndices.CopyTo(temp, 0);
                    SelectedIndices.Clear();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        if ((temp[i] - 1) >= 0)
                        {
                            if (!SelectedIndices.Contains(temp[i] - 1))
                            {
                                SelectedIndices.Add(temp[i] - 1);
                            }
                        }
                    }
                    if (SelectedIndices.Count == 0 && this.Items.Count > 0)
                    {
                        SelectedIndices.Add(0);
                    }
                }
                finally
                {
                    mAllowSelectedIndexFired = true;
                }
                this.OnSelectedIndexChanged(new EventArgs());
            }

            // Every key is marked handled here and in OnKeyUp and OnKeyPress. This keeps the base
            // list box from applying its own keyboard handling on top of the custom selection
            // moves.
            e.Handled = true;
        }

        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Repaints the previously recorded row and every selected row so their highlight updates,
        /// then records the last enumerated selected index as prevIndex. All of this, including the
        /// event, is skipped while the flag is cleared.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (mAllowSelectedIndexFired)
            {
                if (prevIndex >= 0)
                {
                    Rectangle prevItemHolesRecRect = this.GetItemRectangle(prevIndex);
                    this.Invalidate(prevItemHolesRecRect);
                }

                foreach (int selItem in SelectedIndices)
                {
                    Rectangle itemHolesRecRect = this.GetItemRectangle(selItem);
                    this.Invalidate(itemHolesRecRect);
                    prevIndex = selItem;
                }
                base.OnSelectedIndexChanged(e);
            }
        }

        /// <summary>
        /// Recomputes mHoleDispWidth from the deck maximum, only when the maximum is positive, so
        /// the division is never by zero.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (mMaxDecksCount > 0)
            {
                mHoleDispWidth = (this.Bounds.Width - 4 - V_LINE_START_POINT) / mMaxDecksCount;
            }
        }

        #endregion
    }
}
