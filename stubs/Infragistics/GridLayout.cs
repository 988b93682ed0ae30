// Stand-in for the Infragistics WinForms controls (a commercial UI library that can't be had here):
// the UltraGrid layout (bands, columns, overrides), its enums and event argument types.
// Bands are matched to the bound data by key (table name for the root, relation name for children).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum UltraGridAction { ExitEditMode }
    public enum AllowAddNew { Default, No, Yes, TemplateOnBottomWithTabRepeat }
    public enum AllowColMoving { Default, NotAllowed }
    public enum AllowColSwapping { Default, NotAllowed }
    public enum AllowColSizing { Default, None }
    public enum AllowGroupMoving { Default, NotAllowed }
    public enum AllowMultiCellOperation { Default, None }
    public enum AllowRowSummaries { Default, False }
    public enum CellClickAction { Default, EditAndSelectText, RowSelect, CellSelect }
    public enum HeaderClickAction { Default, SortSingle, SortMulti }
    public enum Nullable { Automatic, Disallow }
    public enum RowSizing { Default, Fixed }
    public enum ScrollBounds { Default, ScrollToFill }
    public enum ScrollStyle { Default, Immediate }
    public enum SelectType { Default, None, Single, ExtendedAutoDrag }
    public enum SortIndicator { None, Disabled, Ascending, Descending }
    public enum SummaryDisplayAreas { Default, None }
    public enum ViewStyle { Default, SingleBand }
    public enum ViewStyleBand { Default, OutlookGroupBy }
    public enum ColumnStyle { Default, DropDown, DropDownList, Image, Color }
    public enum ShowExpansionIndicator { Default, Never }
    public enum InvalidValueBehavior { Default, RevertValueAndRetainFocus }

    /// <summary>Behaviour settings of the whole layout or of one band; Default defers to the layout.</summary>
    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance { get; set; }
        public Appearance ActiveRowAppearance { get; set; }
        public Appearance CardAreaAppearance { get; set; }
        public Appearance CellAppearance { get; set; }
        public Appearance GroupByRowAppearance { get; set; }
        public Appearance HeaderAppearance { get; set; }
        public Appearance RowAppearance { get; set; }
        public Appearance TemplateAddRowAppearance { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public AllowGroupMoving AllowGroupMoving { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public ShowExpansionIndicator ExpansionIndicator { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public int MaxSelectedRows { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSizing RowSizing { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeGroupByRow { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
    }

    public class AddNewBox
    {
        public AddNewBox() { Hidden = true; }
        public bool Hidden { get; set; }
        public string Prompt { get; set; }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>The header of a band or column: caption, position and enabled state.</summary>
    public class HeaderBase
    {
        public string Caption { get; set; }
        public int VisiblePosition { get; set; }
        public bool Enabled { get; set; }
    }

    public class ColumnHeader : HeaderBase { }

    public class RowScrollRegion
    {
        private UltraGridLayout mLayout;
        internal RowScrollRegion(UltraGridLayout layout) { mLayout = layout; }
        public void ScrollRowIntoView(UltraGridRow row)
        {
            if (mLayout.mGrid != null)
            {
                mLayout.mGrid.ScrollToRow(row);
            }
        }
    }

    public class RowScrollRegionsCollection
    {
        private RowScrollRegion mRegion;
        internal RowScrollRegionsCollection(UltraGridLayout layout) { mRegion = new RowScrollRegion(layout); }
        public RowScrollRegion this[int index] { get { return mRegion; } }
    }

    /// <summary>The display layout of a grid: its bands and the settings that apply to all of them.</summary>
    public class UltraGridLayout
    {
        internal UltraGrid mGrid;
        private BandsCollection mBands;
        private UltraGridOverride mOverride = new UltraGridOverride();
        private AddNewBox mAddNewBox = new AddNewBox();
        private GroupByBox mGroupByBox = new GroupByBox();
        private RowScrollRegionsCollection mRowScrollRegions;

        internal UltraGridLayout(UltraGrid grid)
        {
            mGrid = grid;
            mBands = new BandsCollection(this);
            mRowScrollRegions = new RowScrollRegionsCollection(this);
        }

        public BandsCollection Bands
        {
            get
            {
                if (mGrid != null)
                {
                    mGrid.EnsureBound();
                }
                return mBands;
            }
        }
        /// <summary>The designer adds its bands here, before the data is bound.</summary>
        public BandsCollection BandsSerializer { get { return mBands; } }
        internal BandsCollection BandList { get { return mBands; } }
        public UltraGridOverride Override { get { return mOverride; } }
        public AddNewBox AddNewBox { get { return mAddNewBox; } }
        public GroupByBox GroupByBox { get { return mGroupByBox; } }
        public RowScrollRegionsCollection RowScrollRegions { get { return mRowScrollRegions; } }
        public Appearance Appearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private UltraGridLayout mLayout;
        private List<UltraGridBand> mList = new List<UltraGridBand>();
        internal BandsCollection(UltraGridLayout layout) { mLayout = layout; }

        public int Count { get { return mList.Count; } }
        public UltraGridBand this[int index] { get { return mList[index]; } }
        internal UltraGridBand Find(string key)
        {
            return mList.Find(b => string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase));
        }
        internal int IndexOf(UltraGridBand band) { return mList.IndexOf(band); }

        /// <summary>Adds a band; a band the grid made for the data is replaced by the designer's band of that key.</summary>
        public void Add(UltraGridBand band)
        {
            band.mLayout = mLayout;
            UltraGridBand made = Find(band.Key);
            if (made != null && made.mMadeForData)
            {
                mList[mList.IndexOf(made)] = band;
            }
            else
            {
                mList.Add(band);
            }
            if (mLayout.mGrid != null)
            {
                mLayout.mGrid.Unbind();
            }
        }

        internal void AddMade(UltraGridBand band) { mList.Add(band); }

        public IEnumerator<UltraGridBand> GetEnumerator() { return mList.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return mList.GetEnumerator(); }
    }

    /// <summary>One level of the grid's hierarchy: the rows of one table, or of one relation below its parent band.</summary>
    public class UltraGridBand
    {
        internal UltraGridLayout mLayout;
        internal int mParentIndex;
        internal bool mMadeForData;
        internal DataTable mTable;
        internal int mSortVersion;
        private ColumnsCollection mColumns;
        private UltraGridOverride mOverride = new UltraGridOverride();
        private HeaderBase mHeader = new HeaderBase();
        private SortedColumnsCollection mSorted;

        public UltraGridBand(string key, int parentBandIndex)
        {
            Key = key;
            mParentIndex = parentBandIndex;
            ColHeadersVisible = true;
            mColumns = new ColumnsCollection(this);
            mSorted = new SortedColumnsCollection(this);
        }

        public string Key { get; set; }
        public bool Hidden { get; set; }
        public bool ColHeadersVisible { get; set; }
        public string AddButtonCaption { get; set; }
        public ColumnsCollection Columns { get { return mColumns; } }
        public UltraGridOverride Override { get { return mOverride; } }
        public HeaderBase Header { get { return mHeader; } }
        public SortedColumnsCollection SortedColumns { get { return mSorted; } }
        public int Index { get { return mLayout == null ? -1 : mLayout.BandList.IndexOf(this); } }
        public UltraGridBand ParentBand
        {
            get { return (mLayout == null || mParentIndex < 0 || mParentIndex >= mLayout.BandList.Count) ? null : mLayout.BandList[mParentIndex]; }
        }

        /// <summary>True when the key names a child relation of the band's table (a band link, not a value).</summary>
        internal bool IsChapter(string key)
        {
            return mTable != null && mTable.ChildRelations.Contains(key);
        }

        /// <summary>The sort of the band's rows, as a DataView sort string.</summary>
        internal string SortString()
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, bool> sort in mSorted.mList)
            {
                if (mTable != null && mTable.Columns.Contains(sort.Key))
                {
                    parts.Add("[" + sort.Key + "]" + (sort.Value ? " DESC" : " ASC"));
                }
            }
            return string.Join(", ", parts.ToArray());
        }

        /// <summary>The columns shown for this band, in header order.</summary>
        internal List<UltraGridColumn> ShownColumns()
        {
            List<UltraGridColumn> shown = new List<UltraGridColumn>();
            foreach (UltraGridColumn column in mColumns)
            {
                if (!column.Hidden && !IsChapter(column.Key))
                {
                    shown.Add(column);
                }
            }
            List<UltraGridColumn> order = new List<UltraGridColumn>(mColumns);
            shown.Sort((a, b) => a.Header.VisiblePosition != b.Header.VisiblePosition
                ? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition) : order.IndexOf(a).CompareTo(order.IndexOf(b)));
            return shown;
        }

        internal UltraGridOverride LayoutOverride { get { return mLayout == null ? new UltraGridOverride() : mLayout.Override; } }
        internal AllowAddNew AllowAddNewValue { get { return mOverride.AllowAddNew != AllowAddNew.Default ? mOverride.AllowAddNew : LayoutOverride.AllowAddNew; } }
        internal DefaultableBoolean AllowDeleteValue { get { return mOverride.AllowDelete != DefaultableBoolean.Default ? mOverride.AllowDelete : LayoutOverride.AllowDelete; } }
        internal DefaultableBoolean AllowUpdateValue { get { return mOverride.AllowUpdate != DefaultableBoolean.Default ? mOverride.AllowUpdate : LayoutOverride.AllowUpdate; } }
        internal CellClickAction CellClickActionValue { get { return mOverride.CellClickAction != CellClickAction.Default ? mOverride.CellClickAction : LayoutOverride.CellClickAction; } }
        internal SelectType SelectTypeRowValue { get { return mOverride.SelectTypeRow != SelectType.Default ? mOverride.SelectTypeRow : LayoutOverride.SelectTypeRow; } }
        internal bool ShowsExpansion { get { return mOverride.ExpansionIndicator != ShowExpansionIndicator.Never && LayoutOverride.ExpansionIndicator != ShowExpansionIndicator.Never; } }
    }

    public class SortedColumnsCollection
    {
        private UltraGridBand mBand;
        internal List<KeyValuePair<string, bool>> mList = new List<KeyValuePair<string, bool>>();
        internal SortedColumnsCollection(UltraGridBand band) { mBand = band; }

        /// <summary>Sorts the band's rows by the column (added again, it only changes its direction).</summary>
        public void Add(string key, bool descending)
        {
            int at = mList.FindIndex(p => p.Key == key);
            KeyValuePair<string, bool> sort = new KeyValuePair<string, bool>(key, descending);
            if (at >= 0)
            {
                if (mList[at].Value == descending)
                {
                    return;
                }
                mList[at] = sort;
            }
            else
            {
                mList.Add(sort);
            }
            mBand.mSortVersion++;
        }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private UltraGridBand mBand;
        private List<UltraGridColumn> mList = new List<UltraGridColumn>();
        internal ColumnsCollection(UltraGridBand band) { mBand = band; }

        public int Count { get { return mList.Count; } }
        public UltraGridColumn this[int index] { get { return mList[index]; } }
        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = Find(key);
                if (column == null)
                {
                    throw new ArgumentException("No column with key " + key);
                }
                return column;
            }
        }
        internal UltraGridColumn Find(string key)
        {
            return mList.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        }
        internal bool Exists(string key) { return Find(key) != null; }

        public void AddRange(object[] columns)
        {
            foreach (object column in columns)
            {
                Add((UltraGridColumn)column);
            }
        }

        internal void Add(UltraGridColumn column)
        {
            column.mBand = mBand;
            mList.Add(column);
            if (column.mSortIndicator == SortIndicator.Ascending || column.mSortIndicator == SortIndicator.Descending)
            {
                mBand.SortedColumns.Add(column.Key, column.mSortIndicator == SortIndicator.Descending);
            }
        }

        public IEnumerator<UltraGridColumn> GetEnumerator() { return mList.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return mList.GetEnumerator(); }
    }

    /// <summary>A column of a band, keyed by the data column (or relation) name.</summary>
    public class UltraGridColumn
    {
        internal UltraGridBand mBand;
        internal SortIndicator mSortIndicator;
        internal string mValueListKey;
        private ColumnHeader mHeader = new ColumnHeader();

        public UltraGridColumn(string key)
        {
            Key = key;
            mHeader.Enabled = true;
        }
        /// <summary>An unbound column (its values live in the grid's cells).</summary>
        public UltraGridColumn(string key, int index) : this(key) { }
        public UltraGridColumn(string key, int index, string valueListKey) : this(key)
        {
            mValueListKey = valueListKey;
        }
        public UltraGridColumn(string key, int index, object valueList, int sortIndex, SortIndicator sortIndicator, bool hidden) : this(key)
        {
            ValueList = valueList;
            mSortIndicator = sortIndicator;
            Hidden = hidden;
        }

        public string Key { get; set; }
        public ColumnHeader Header { get { return mHeader; } }
        public bool Hidden { get; set; }
        public int Width { get; set; }
        public object DefaultCellValue { get; set; }
        public Nullable Nullable { get; set; }
        public SortIndicator SortIndicator { get { return mSortIndicator; } set { mSortIndicator = value; } }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AutoSizeEdit { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public ColumnStyle Style { get; set; }
        public InvalidValueBehavior InvalidValueBehavior { get; set; }
        public ConditionValueAppearance ValueBasedAppearance { get; set; }
        public string ForceApplyResources { get; set; }
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public object MinValue { get; set; }
        public char PromptChar { get; set; }
        /// <summary>A ValueList, or an UltraDropDown, whose items the column offers.</summary>
        public object ValueList { get; set; }
        private Type mDataType;
        /// <summary>The type of the column's values: the data column's type when bound.</summary>
        public Type DataType
        {
            get
            {
                if (mBand != null && mBand.mTable != null && mBand.mTable.Columns.Contains(Key))
                {
                    return mBand.mTable.Columns[Key].DataType;
                }
                return mDataType ?? typeof(object);
            }
            set { mDataType = value; }
        }
        internal bool IsBound { get { return mBand != null && mBand.mTable != null && mBand.mTable.Columns.Contains(Key); } }
        internal string CaptionText
        {
            get
            {
                if (mHeader.Caption != null) return mHeader.Caption;
                return IsBound ? mBand.mTable.Columns[Key].Caption : Key;
            }
        }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }
    public class CancelableCellEventArgs : CancelEventArgs
    {
        public CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }
    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { Cell = cell; NewValue = newValue; }
        public UltraGridCell Cell { get; private set; }
        public object NewValue { get; private set; }
    }
    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public class CancelableRowEventArgs : CancelEventArgs
    {
        public CancelableRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; private set; }
        public bool ReInitialize { get; private set; }
    }
    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; private set; }
    }
    public class BeforeSelectChangeEventArgs : CancelEventArgs
    {
        public BeforeSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; private set; }
    }
    public class BeforeRowInsertEventArgs : CancelEventArgs
    {
        public BeforeRowInsertEventArgs(UltraGridBand band, UltraGridRow parentRow) { Band = band; ParentRow = parentRow; }
        public UltraGridBand Band { get; private set; }
        public UltraGridRow ParentRow { get; private set; }
    }
    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows) { Rows = rows; DisplayPromptMsg = true; }
        public UltraGridRow[] Rows { get; private set; }
        public bool DisplayPromptMsg { get; set; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);
    public delegate void BeforeRowInsertEventHandler(object sender, BeforeRowInsertEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
}
