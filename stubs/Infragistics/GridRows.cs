// Stand-in for the Infragistics WinForms controls (a commercial UI library that can't be had here):
// the UltraGrid row model. Rows wrap the DataRowViews of a DataView (the root list, or a child view
// of a relation); cells read and write the typed column values. Edits made through cells stay pending
// on the row (DataRowView.BeginEdit) until the row is updated, as the grid commits rows, not cells.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>The rows of one band under one parent row (or the root rows), in the order of their DataView.</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        internal UltraGrid mGrid;
        internal UltraGridBand mBand;
        internal UltraGridRow mParentRow;
        internal DataView mView;
        private bool mOwnsSort;
        private bool mDirty = true;
        private int mSortVersion = -1;
        private List<UltraGridRow> mRows = new List<UltraGridRow>();
        private Dictionary<object, UltraGridRow> mCache = new Dictionary<object, UltraGridRow>();

        internal RowsCollection(UltraGrid grid, UltraGridBand band, UltraGridRow parentRow, DataView view, bool ownsSort)
        {
            mGrid = grid;
            mBand = band;
            mParentRow = parentRow;
            mView = view;
            mOwnsSort = ownsSort;
            if (mView != null)
            {
                mView.ListChanged += View_ListChanged;
            }
        }

        internal void Detach()
        {
            if (mView != null)
            {
                mView.ListChanged -= View_ListChanged;
            }
            foreach (UltraGridRow row in mCache.Values)
            {
                row.ChildBands.Detach();
            }
        }

        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A row that moved because an edit changed its sort value keeps its place until the code
            // that made the edit has finished (rows are walked by index while they are being shifted).
            if (e.ListChangedType == ListChangedType.ItemMoved)
            {
                mGrid.Later(delegate { mDirty = true; mGrid.ScheduleView(true); });
            }
            else if (e.ListChangedType != ListChangedType.ItemChanged)
            {
                mDirty = true;
            }
            mGrid.ScheduleView(true);
        }

        /// <summary>Brings the rows in line with the view, keeping each data row's grid row (and its state).</summary>
        internal void Sync()
        {
            if (mView == null)
            {
                return;
            }
            if (mOwnsSort && mSortVersion != mBand.mSortVersion)
            {
                mSortVersion = mBand.mSortVersion;
                string sort = mBand.SortString();
                if (sort.Length > 0 && mView.Sort != sort)
                {
                    mView.Sort = sort;
                    mDirty = true;
                }
            }
            if (!mDirty)
            {
                return;
            }
            mDirty = false;
            List<UltraGridRow> rows = new List<UltraGridRow>(mView.Count);
            List<UltraGridRow> made = new List<UltraGridRow>();
            Dictionary<object, UltraGridRow> cache = new Dictionary<object, UltraGridRow>();
            for (int index = 0; index < mView.Count; index++)
            {
                DataRowView item = mView[index];
                UltraGridRow row;
                if (!mCache.TryGetValue(item.Row, out row))
                {
                    row = new UltraGridRow(this, item);
                    made.Add(row);
                }
                row.mItem = item;
                row.mIndex = index;
                cache[item.Row] = row;
                rows.Add(row);
            }
            foreach (UltraGridRow gone in mCache.Values)
            {
                if (!cache.ContainsKey(gone.mItem.Row))
                {
                    mGrid.Forget(gone);
                }
            }
            mCache = cache;
            mRows = rows;
            foreach (UltraGridRow row in made)
            {
                mGrid.RaiseInitializeRow(row);
            }
        }

        internal UltraGridRow RowOf(DataRowView item)
        {
            Sync();
            UltraGridRow row;
            mCache.TryGetValue(item.Row, out row);
            return row;
        }

        public int Count { get { Sync(); return mRows.Count; } }
        public UltraGridRow this[int index] { get { Sync(); return mRows[index]; } }

        public void ExpandAll(bool recursive)
        {
            foreach (UltraGridRow row in this)
            {
                if (recursive)
                {
                    row.ExpandAll();
                }
                else
                {
                    row.Expanded = true;
                }
            }
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            Sync();
            return new List<UltraGridRow>(mRows).GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The rows of one child band below a row.</summary>
    public class UltraGridChildBand
    {
        internal UltraGridChildBand(UltraGridBand band, RowsCollection rows) { Band = band; Rows = rows; }
        public UltraGridBand Band { get; private set; }
        public RowsCollection Rows { get; private set; }
    }

    public class ChildBandsCollection
    {
        private UltraGridRow mRow;
        private Dictionary<string, UltraGridChildBand> mBands = new Dictionary<string, UltraGridChildBand>(StringComparer.OrdinalIgnoreCase);
        internal ChildBandsCollection(UltraGridRow row) { mRow = row; }

        /// <summary>The child band of the relation of that name, with the related rows.</summary>
        public UltraGridChildBand this[string key]
        {
            get
            {
                UltraGridChildBand child;
                if (!mBands.TryGetValue(key, out child))
                {
                    UltraGridBand band = mRow.Band;
                    if (band.mTable == null || !band.mTable.ChildRelations.Contains(key))
                    {
                        throw new ArgumentException("No child band with key " + key);
                    }
                    DataRelation relation = band.mTable.ChildRelations[key];
                    UltraGridBand childBand = band.mLayout.BandList.Find(relation.RelationName);
                    DataView view = mRow.mItem.CreateChildView(relation);
                    child = new UltraGridChildBand(childBand, new RowsCollection(mRow.mOwner.mGrid, childBand, mRow, view, true));
                    mBands[key] = child;
                }
                return child;
            }
        }

        internal IEnumerable<UltraGridChildBand> Shown()
        {
            UltraGridBand band = mRow.Band;
            if (band.mTable == null || band.mLayout.ViewStyle == ViewStyle.SingleBand)
            {
                yield break;
            }
            foreach (DataRelation relation in band.mTable.ChildRelations)
            {
                UltraGridBand childBand = band.mLayout.BandList.Find(relation.RelationName);
                if (childBand != null && !childBand.Hidden)
                {
                    yield return this[relation.RelationName];
                }
            }
        }

        internal void Detach()
        {
            foreach (UltraGridChildBand child in mBands.Values)
            {
                child.Rows.Detach();
            }
        }
    }

    /// <summary>A row of the grid: one item of its band's data, with its cells and child bands.</summary>
    public class UltraGridRow
    {
        internal RowsCollection mOwner;
        internal DataRowView mItem;
        internal int mIndex;
        internal int mDepth;
        internal bool mAddRow;
        internal bool mEditing;
        internal bool mHidden;
        internal bool mExpanded;
        internal bool mSelected;
        private CellsCollection mCells;
        private ChildBandsCollection mChildBands;

        internal UltraGridRow(RowsCollection owner, DataRowView item)
        {
            mOwner = owner;
            mItem = item;
            // A row the view still holds as new is the add row being filled in.
            mAddRow = item.IsNew;
            mEditing = item.IsNew;
            mCells = new CellsCollection(this);
            mChildBands = new ChildBandsCollection(this);
        }

        public UltraGridBand Band { get { return mOwner.mBand; } }
        public UltraGridRow ParentRow { get { return mOwner.mParentRow; } }
        public CellsCollection Cells { get { return mCells; } }
        public ChildBandsCollection ChildBands { get { return mChildBands; } }
        public bool IsAddRow { get { return mAddRow; } }
        public int Index { get { mOwner.Sync(); return mIndex; } }

        public bool Hidden
        {
            get { return mHidden; }
            set { if (mHidden != value) { mHidden = value; mOwner.mGrid.ScheduleView(true); } }
        }

        public bool Expanded
        {
            get { return mExpanded; }
            set { if (mExpanded != value) { mExpanded = value; mOwner.mGrid.ScheduleView(true); } }
        }

        public bool Selected
        {
            get { return mSelected; }
            set { mOwner.mGrid.SelectRow(this, value); }
        }

        public void ExpandAncestors()
        {
            for (UltraGridRow parent = ParentRow; parent != null; parent = parent.ParentRow)
            {
                parent.Expanded = true;
            }
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (UltraGridChildBand child in mChildBands.Shown())
            {
                foreach (UltraGridRow row in child.Rows)
                {
                    row.ExpandAll();
                }
            }
        }

        internal void BeginEdit()
        {
            if (!mEditing)
            {
                mItem.BeginEdit();
                mEditing = true;
            }
        }

        /// <summary>Commits the row's pending changes to the data (BeforeRowUpdate, AfterRowUpdate);
        /// false when cancelled or refused by the data.</summary>
        public bool Update()
        {
            if (!mEditing)
            {
                return true;
            }
            UltraGrid grid = mOwner.mGrid;
            CancelableRowEventArgs before = new CancelableRowEventArgs(this);
            grid.RaiseBeforeRowUpdate(before);
            if (before.Cancel)
            {
                return false;
            }
            try
            {
                mItem.EndEdit();
            }
            catch (Exception ex)
            {
                grid.ShowDataError(ex);
                return false;
            }
            mEditing = false;
            grid.RaiseAfterRowUpdate(new RowEventArgs(this));
            mAddRow = false;
            grid.ScheduleView(true);
            return true;
        }

        /// <summary>Drops the row's pending changes (an add row disappears).</summary>
        internal void CancelUpdate()
        {
            if (mEditing)
            {
                mItem.CancelEdit();
                mEditing = false;
                mOwner.mGrid.ScheduleView(true);
            }
        }

        internal void Delete()
        {
            if (mEditing)
            {
                mEditing = false;
                mItem.CancelEdit();
            }
            if (!mAddRow)
            {
                mItem.Delete();
            }
            mChildBands.Detach();
        }
    }

    public class CellsCollection
    {
        private UltraGridRow mRow;
        private Dictionary<UltraGridColumn, UltraGridCell> mCells = new Dictionary<UltraGridColumn, UltraGridCell>();
        internal CellsCollection(UltraGridRow row) { mRow = row; }

        public UltraGridCell this[string key] { get { return this[mRow.Band.Columns[key]]; } }
        internal UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!mCells.TryGetValue(column, out cell))
                {
                    cell = new UltraGridCell(mRow, column);
                    mCells[column] = cell;
                }
                return cell;
            }
        }
    }

    /// <summary>The value of one column in one row; bound columns read and write the data row.</summary>
    public class UltraGridCell
    {
        private object mUnboundValue;
        private Activation mActivation;
        private bool mSelected;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }

        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }
        internal UltraGridBand Band { get { return Row.Band; } }

        public Activation Activation
        {
            get { return mActivation; }
            set { if (mActivation != value) { mActivation = value; Row.mOwner.mGrid.ScheduleView(true); } }
        }

        public object Value
        {
            get { return Column.IsBound ? Row.mItem[Column.Key] : mUnboundValue; }
            set
            {
                if (Column.IsBound)
                {
                    Row.BeginEdit();
                    Row.mItem[Column.Key] = value ?? DBNull.Value;
                }
                else
                {
                    mUnboundValue = value;
                }
                Row.mOwner.mGrid.ScheduleView(true);
            }
        }

        public bool Selected
        {
            get { return mSelected; }
            set { mSelected = value; Row.mOwner.mGrid.SelectCell(this, value); }
        }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private UltraGrid mGrid;
        internal List<UltraGridRow> mList = new List<UltraGridRow>();
        internal SelectedRowsCollection(UltraGrid grid) { mGrid = grid; }
        public int Count { get { return mList.Count; } }
        public UltraGridRow this[int index] { get { return mList[index]; } }
        public void Clear()
        {
            foreach (UltraGridRow row in mList.ToArray())
            {
                mGrid.SelectRow(row, false);
            }
        }
        public IEnumerator<UltraGridRow> GetEnumerator() { return new List<UltraGridRow>(mList).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SelectedCellsCollection : IEnumerable<UltraGridCell>
    {
        internal List<UltraGridCell> mList = new List<UltraGridCell>();
        public int Count { get { return mList.Count; } }
        public UltraGridCell this[int index] { get { return mList[index]; } }
        public IEnumerator<UltraGridCell> GetEnumerator() { return new List<UltraGridCell>(mList).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>What is selected in the grid.</summary>
    public class Selected
    {
        internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); Cells = new SelectedCellsCollection(); }
        public SelectedRowsCollection Rows { get; private set; }
        public SelectedCellsCollection Cells { get; private set; }
    }
}
