/*
 * Owner-drawn list box that plots time buckets of a timing list as rows of red bars, one bar per
 * deck in the bucket's busiest single time step. Assigning HolesPerDelay rebuilds the buckets from
 * the timing list and a zoom percentage. The buckets are stored in an array indexed in step with
 * blank list items, and the largest count is recorded so every row scales its bars to the same
 * slot width. Mouse and arrow-key handlers rewrite the selection themselves with
 * mAllowSelectedIndexFired cleared, so intermediate changes are ignored and one notification with
 * a repaint follows. SelectedTimeRangeMin, SelectedTimeRangeMax and SetSelectedTimeRange translate
 * between selected rows and times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLASTPlanSystem.Analysis;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem.CustomControls
{
    public class ControlDecksPerDelayGraph : ListBox
    {
        #region Definitions

        /// <summary>
        /// Pixel offsets within a row: the time label starts at 0, the tick mark runs from 25 to
        /// 35, and the vertical axis and first bar slot both sit at 35.
        /// </summary>
        public const int TEXT_START_POINT = 0;
        public const int H_LINE_START_POINT = 25;
        public const int H_LINE_END_POINT = 35;
        public const int V_LINE_START_POINT = 35;
        public const int HOLES_RECTANGLE_START_POINT = 35;

        #endregion

        #region Members

        //We use an array to perform random access on the items as a list box only allows sequential access
        private DecksPerDelayDisplayItem[] mHPDItems = null;
        /// <summary>
        /// Number of rows built, which is at least 1 whenever the timing list is not empty.
        /// </summary>
        private int mZoomedListCount = 0;
        private classDecksPerDelay mDecksPerDelay = null;
        private IContainer components = null;
        /// <summary>
        /// While false, the OnSelectedIndexChanged override does nothing; the batch selection edits
        /// below clear it and restore it in finally blocks.
        /// </summary>
        private bool mAllowSelectedIndexFired = true;
        /// <summary>
        /// Largest DecksCount over all rows, used as the number of bar slots per row; at zero, no
        /// slots are drawn.
        /// </summary>
        private int mMaxDecksCount = 0;
        /// <summary>
        /// Bar width derived from the control width; for example, a width of 239 with 10 decks
        /// gives (239 - 4 - 35) / 10 = 20 pixels.
        /// </summary>
        private int mHoleDispWidth = 0;
        /// <summary>
        /// Last row marked as selected, invalidated on the next change so its old highlight is
        /// repainted away.
        /// </summary>
        private int prevIndex = -1;

        #endregion

        #region Properties

        public DecksPerDelayDisplayItem[] HPDItems
        {
            get { return mHPDItems; }
            set { mHPDItems = value; }
        }

        /// <summary>
        /// The setter rebuilds the whole graph, and assigning null just clears the list items.
        /// </summary>
        public classDecksPerDelay HolesPerDelay
        {
            get { return mDecksPerDelay; }
            set
            {
                mDecksPerDelay = value;
                SetGraphDetails();
            }
        }

        /// <summary>
        /// Holds the deck maximum calculated in SetGraphDetails; setting it directly changes the
        /// slot count used in drawing.
        /// </summary>
        public int MaxHolesCount { get { return mMaxDecksCount; } set { mMaxDecksCount = value; } }

        /// <summary>
        /// Returns the TimeStart of the lowest selected row, or -1 when nothing is selected or the
        /// lookup throws, for example when mHPDItems is null.
        /// </summary>
        public int SelectedTimeRangeMin
        {
            get
            {
                int result = -1;
                if (SelectedIndices.Count > 0)
                {
                    try
                    {
                        List<Int32> selIndicies = new List<int>();

                        foreach (int indx in SelectedIndices)
                            selIndicies.Add(indx);

                        selIndicies.Sort();

                        // After the ascending sort, the first entry is the lowest selected row.
                        int selIndx = selIndicies[0];

                        if (selIndx >= 0)
                            result = mHPDItems[selIndx].TimeStart;
                    }
                    catch
                    {
                        result = -1;
                    }
                }

                return result;
            }
        }
        /// <summary>
        /// Returns the TimeEnd of the highest selected row, or -1 when nothing is selected or the
        /// lookup throws.
        /// </summary>
        public int SelectedTimeRangeMax
        {
            get
            {
                int result = -1;

                if (SelectedIndices.Count > 0)
                {
                    try
                    {
                        List<Int32> selIndices = new List<int>();

                        foreach (int indx in SelectedIndices)
                            selIndices.Add(indx);

                        selIndices.Sort();

                        // After the ascending sort, the last entry is the highest selected row.
                        int selIndx = selIndices[selIndices.Count - 1];

                        if (selIndx >= 0)
                            result = mHPDItems[selIndx].TimeEnd;
                    }
                    catch
                    {
                        result = -1;
                    }
                }

                return result;
            }
        }
        #endregion

        #region Constructor & Desturctor

        /// <summary>
        /// InitializeComponent sets SelectionMode to None, and the constructor then replaces it
        /// with One; the fixed owner-draw mode makes every row paint through OnDrawItem.
        /// </summary>
        public ControlDecksPerDelayGraph()
        {
            InitializeComponent();

            this.DrawMode = DrawMode.OwnerDrawFixed;

            this.ScrollAlwaysVisible = true;
            this.IntegralHeight = false;
            this.SelectionMode = SelectionMode.One;

            this.DoubleBuffered = true;
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Selects every row whose time span overlaps the range from startTime to endTime, adding
        /// to any rows already selected; for rows 0-9, 10-19 and 20-29, a range of 12 to 22 selects
        /// the second and third rows. A negative argument instead resets the selection to the first
        /// row.
        /// </summary>
        public void SetSelectedTimeRange(int startTime, int endTime)
        {
            mAllowSelectedIndexFired = false;

            try
            {
                if ((startTime >= 0) && (endTime >= 0))
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        int itemStartTime = mHPDItems[i].TimeStart;
                        int itemEndTime = mHPDItems[i].TimeEnd;
                        bool selected = false;

                        //Check if its in the range of the item 
                        if ((startTime >= itemStartTime) && (endTime <= itemEndTime))
                        {
                            selected = true;
                        }
                        //Check if its in the middle of the start and end time
                        else if ((startTime >= itemStartTime) && (startTime <= itemEndTime))
                        {
                            selected = true;
                        }
                        //Check if its in the middle of the start and end time
                        else if ((endTime >= itemStartTime) && (endTime <= itemEndTime))
                        {
                            selected = true;
                        }
                        //Check that the item time lies within the start and end time
                        else if ((itemStartTime >= startTime) && (itemEndTime <= endTime))
                        {
                            selected = true;
                        }

                        if (selected)
                        {
                            this.SelectedIndices.Add(i);
                        }
                        else
                        {
                            // Rows run in ascending time, so an unselected row ending after
                            // endTime means no later row can overlap, and the scan stops.
                            if (itemEndTime > endTime)
                                break;
                        }
                    }
                }
                else
                {
                    this.SelectedIndices.Clear();

                    if (this.Items.Count > 0)
                        this.SelectedIndices.Add(0);
                }
            }
            finally
            {
                mAllowSelectedIndexFired = true;
            }

            // Calls the base handler directly, so SelectedIndexChanged is raised once after the
            // suppressed loop, but the override's row invalidation does not run on this path.
            base.OnSelectedIndexChanged(new EventArgs());
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Rebuilds the rows and mMaxDecksCount from mDecksPerDelay; an empty timing list shows a
        /// warning and returns with the list items cleared.
        /// </summary>
        private void SetGraphDetails()
        {
            this.Items.Clear();

            mMaxDecksCount = 0;

            if (mDecksPerDelay != null)
            {
                if (mDecksPerDelay.TimingData.TimingList.Count == 0)
                {
                    MessageBox.Show(this, Resources.InitiationPointConnectionErrorMsg, Resources.InitiationPointConnectionErrorCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // ZoomLevel acts as a percentage of the timing entries; for example, 250 entries
                // at zoom 10 gives 25 rows, and Math.Max keeps at least one row.
                this.mZoomedListCount = Math.Max(1, (Int32)(((mDecksPerDelay.TimingData.TimingList.Count / (double)100) * mDecksPerDelay.ZoomLevel)));

                // Layout and painting are suspended while items are added, and the finally block
                // resumes them even if the loop throws.
                this.SuspendLayout();
                // no repaint per added item: Mono paints the list as each item is added, before its display data is set
                this.BeginUpdate();

                try
                {
                    int startTime = mDecksPerDelay.StartingTime;
                    // Entries per row, by integer division; with 253 entries and 25 rows this is
                    // 10, and the remainder goes to the last row.
                    int multiple = mDecksPerDelay.TimingData.TimingList.Count / mZoomedListCount;

                    mHPDItems = new DecksPerDelayDisplayItem[mZoomedListCount];

                    for (int i = 0; i < mZoomedListCount; i++)
                    {
                        mHPDItems[i] = new DecksPerDelayDisplayItem();

                        mHPDItems[i].DisplayTime = true;
                        mHPDItems[i].TimeStart = startTime;

                        // The last row absorbs the remainder and always ends at the final timing
                        // entry; with 253 entries and StartingTime 0, it covers 240 to 252.
                        if (i == mZoomedListCount - 1)
                        {
                            mHPDItems[i].TimeEnd = mDecksPerDelay.StartingTime + mDecksPerDelay.TimingData.TimingList.Count - 1;
                            mHPDItems[i].TimeSpanPeriod = mDecksPerDelay.TimingData.TimingList.Count - startTime;
                        }
                        else
                        {
                            mHPDItems[i].TimeEnd = startTime + (multiple - 1);
                            mHPDItems[i].TimeSpanPeriod = multiple;
                        }

                        // Subtracting StartingTime turns the row's absolute times into zero-based
                        // indexes into TimingList.
                        mHPDItems[i].DecksCount = GetDeckCountMaxAtPeriod(mHPDItems[i].TimeStart - mDecksPerDelay.StartingTime, mHPDItems[i].TimeEnd - mDecksPerDelay.StartingTime);

                        if (mHPDItems[i].DecksCount > mMaxDecksCount)
                            mMaxDecksCount = mHPDItems[i].DecksCount;

                        // A blank placeholder item, because drawing reads the row data from
                        // mHPDItems at the same index.
                        this.Items.Add("");

                        startTime += multiple;
                    }
                }
                finally
                {
                    // Guarded so a graph with no firing decks never divides by zero.
                    if (mMaxDecksCount > 0)
                        this.mHoleDispWidth = (base.Bounds.Width - 4 - V_LINE_START_POINT) / mMaxDecksCount;
                    this.EndUpdate();
                    this.ResumeLayout();
                }

                this.Update();
                this.Focus();
            }
        }

        /// <summary>
        /// Returns the largest DecksFiringList count across the inclusive index range, or 0 when
        /// timeStart is greater than timeEnd.
        /// </summary>
        private int GetDeckCountMaxAtPeriod(int timeStart, int timeEnd)
        {
            int decksCount = 0;

            for (int time = timeStart; time <= timeEnd; time++)
                if (mDecksPerDelay.TimingData.TimingList[time].DecksFiringList.Count > decksCount)
                    decksCount = mDecksPerDelay.TimingData.TimingList[time].DecksFiringList.Count;

            return decksCount;
        }

        #endregion

        #region OnEvent Functions

        /// <summary>
        /// Paints the background (gray when the row is selected), then the time label and tick,
        /// then the axis. It then draws mMaxDecksCount slots with gray separators, filling the
        /// first DecksCount of them red. With 20-pixel slots and a count of 3, the first 60 pixels
        /// after the axis are filled.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if ((mDecksPerDelay != null) && (mHPDItems != null))
            {
                Brush sbrush = new SolidBrush(Color.White);

                // Selection is checked both through the draw state and through SelectedIndices, so
                // rows selected programmatically are also highlighted.
                if ((e.State == DrawItemState.Selected) || (this.SelectedIndices.Contains(e.Index)))
                {
                    sbrush = new SolidBrush(Color.Gray);
                }

                e.Graphics.FillRectangle(sbrush, e.Bounds);

                Brush tbrush;
                if (this.mHPDItems[e.Index].DisplayTime)
                {
                    tbrush = new SolidBrush(Color.Black);

                    e.Graphics.DrawString(this.mHPDItems[e.Index].TimeStart.ToString(), this.Font,
                        tbrush,
                        new PointF(e.Bounds.Left + TEXT_START_POINT, e.Bounds.Top));

                    e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left + H_LINE_START_POINT, (e.Bounds.Top + (e.Bounds.Height / 2))),
                            new Point(e.Bounds.Left + H_LINE_END_POINT, (e.Bounds.Top + (e.Bounds.Height / 2))));
                }

                e.Graphics.DrawLine(Pens.Black, new Point(e.Bounds.Left + V_LINE_START_POINT, e.Bounds.Top), new Point(e.Bounds.Left + V_LINE_START_POINT,
                            e.Bounds.Top + e.Bounds.Height));

                int lineDisplacement = HOLES_RECTANGLE_START_POINT;
                int holeSquareWidth = mMaxDecksCount > 0 ? (e.Bounds.Width - 4 - V_LINE_START_POINT) / mMaxDecksCount : 0;
                int squareHeight = e.Bounds.Height;

                Brush hbrush;
                Rectangle holeRec;

                for (int i = 0; i < mMaxDecksCount; i++)
                {
                    if (i < this.mHPDItems[e.Index].DecksCount)
                    {
                        hbrush = new SolidBrush(Color.Red);

                        if ((e.State == DrawItemState.Selected) || (this.SelectedIndices.Contains(e.Index)))
                        {
                            // Translucent red lets the gray selection background show through the
                            // bars.
                            hbrush = new SolidBrush(Color.FromArgb(150, Color.Red));
                        }

                        holeRec = new Rectangle(new Point(e.Bounds.Left + lineDisplacement, e.Bounds.Top),
                                    new Size(holeSquareWidth, squareHeight));

                        e.Graphics.FillRectangle(hbrush, holeRec);
                    }

                    e.Graphics.DrawLine(Pens.Gray, new Point(e.Bounds.Left + lineDisplacement, e.Bounds.Top),
                                new Point(e.Bounds.Left + lineDisplacement, e.Bounds.Top + e.Bounds.Height));

                    lineDisplacement += holeSquareWidth;
                }
            }
        }

        /// <summary>
        /// Clears the selection, lets the base list box handle the click, and then makes sure the
        /// row under the pointer is selected. An IndexFromPoint result of -1 means the click is
        /// below the last row, so nothing is added.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            mAllowSelectedIndexFired = false;

            try
            {
                this.SelectedIndices.Clear();
                base.OnMouseDown(e);

                int itemUnderMouseIndex = this.IndexFromPoint(e.Location);

                if (itemUnderMouseIndex >= 0)
                {
                    if (!this.SelectedIndices.Contains(itemUnderMouseIndex))
                        this.SelectedIndices.Add(itemUnderMouseIndex);
                }
            }
            finally
            {
                mAllowSelectedIndexFired = true;
            }
        }

        /// <summary>
        /// Down moves every selected index one row later and drops any that would pass the end; if
        /// none remain, the last row is selected. Up does the reverse and falls back to the first
        /// row. Each move then raises a single change notification.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                mAllowSelectedIndexFired = false;

                try
                {
                    int[] selIndices = new int[this.SelectedIndices.Count];
                    this.SelectedIndices.CopyTo(selIndices, 0);
                    this.SelectedIndices.Clear();

                    for (int i = 0; i < selIndices.Length; i++)
                    {
                        if ((selIndices[i] + 1 < this.Items.Count))
                        {
                            //We we are deselecting the indices above the current one
                            if (!this.SelectedIndices.Contains(selIndices[i] + 1))
                                this.SelectedIndices.Add(selIndices[i] + 1);
                        }
                    }

                    if ((this.SelectedIndices.Count == 0) && (this.Items.Count > 0))
                    {
                        this.SelectedIndices.Add(this.Items.Count - 1);
                    }
                }
                finally
                {
                    mAllowSelectedIndexFired = true;
                }
                this.OnSelectedIndexChanged(new EventArgs());
            }
            else if (e.KeyCode == Keys.Up)
            {
                mAllowSelectedIndexFired = false;

                try
                {
                    int[] selIndices = new int[this.SelectedIndices.Count];
                    this.SelectedIndices.CopyTo(selIndices, 0);
                    this.SelectedIndices.Clear();

                    for (int i = 0; i < selIndices.Length; i++)
                    {
                        if (!(selIndices[i] - 1 < 0))
                        {
                            //We we are deselecting the indices below the current one
                            if (!this.SelectedIndices.Contains(selIndices[i] - 1))
                                this.SelectedIndices.Add(selIndices[i] - 1);
                        }
                    }

                    if ((this.SelectedIndices.Count == 0) && (this.Items.Count > 0))
                        this.SelectedIndices.Add(0);
                }
                finally
                {
                    mAllowSelectedIndexFired = true;
                }

                this.OnSelectedIndexChanged(new EventArgs());
            }

            // Every key is marked handled, so the base list box's own keyboard navigation and
            // search never run; OnKeyUp and OnKeyPress do the same.
            e.Handled = true;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Invalidates the previous row and each currently selected row so their highlights
        /// repaint, leaving prevIndex at the last selected index.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (mAllowSelectedIndexFired)
            {
                if (prevIndex >= 0)
                {
                    Rectangle prevRec = this.GetItemRectangle(prevIndex);
                    this.Invalidate(prevRec);
                }

                foreach (int indx in this.SelectedIndices)
                {
                    Rectangle rec = this.GetItemRectangle(indx);

                    this.Invalidate(rec);
                    prevIndex = indx;
                }

                base.OnSelectedIndexChanged(e);
            }
        }

        /// <summary>
        /// Keeps the bar width in step with the new control width, and only when there is a deck
        /// count to divide by.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (mMaxDecksCount > 0)
                mHoleDispWidth = (this.Bounds.Width - 4 - V_LINE_START_POINT) / mMaxDecksCount;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Code

        /// <summary>
        /// The None selection mode set here is replaced by One in the constructor, which runs after
        /// this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlDecksPerDelayGraph
            // 
            this.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.Size = new System.Drawing.Size(120, 95);
            this.ResumeLayout(false);

        }

        #endregion
    }

    #region Mini Classes

    /// <summary>
    /// Data for one graph row: an inclusive absolute time range, its span, and the largest deck
    /// count at any single time in that range.
    /// </summary>
    [Serializable]
    public class DecksPerDelayDisplayItem
    {
        int mTimeStart = 0;
        int mTimeEnd = 0;
        int mTimeSpanPeriod = 0;
        int mDecksCount = 0;
        bool mDisplayTime = false;
        bool mSelected = false;

        public int TimeStart { get { return mTimeStart; } set { mTimeStart = value; } }
        public int TimeEnd { get { return mTimeEnd; } set { mTimeEnd = value; } }
        public int TimeSpanPeriod { get { return mTimeSpanPeriod; } set { mTimeSpanPeriod = value; } }
        public int DecksCount { get { return mDecksCount; } set { mDecksCount = value; } }
        public bool DisplayTime { get { return mDisplayTime; } set { mDisplayTime = value; } }
        public bool Selected { get { return mSelected; } set { mSelected = value; } }
    }

    #endregion
}
