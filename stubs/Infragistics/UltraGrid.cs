// Stand-in for the Infragistics WinForms controls (a commercial UI library that can't be had here):
// UltraGrid and UltraDropDown, built on a DataGridView. The grid binds a DataView (a BindingSource's
// list, or a table of a DataSet: the DataMember, else the designer's root band or the first table);
// child bands come from the table's relations. The DataGridView shows the visible rows of all
// expanded bands one below the other, child rows indented with an expander; the row model
// (GridRows.cs) stays the truth that the program's code reads and writes, and the view follows it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : Control, ISupportInitialize
    {
        private const int Indent = 14;
        private DataGridView mView = new DataGridView();
        private FlowLayoutPanel mAddBox = new FlowLayoutPanel();
        private string mAddBoxShown = "";
        private UltraGridLayout mLayout;
        private Selected mSelected;
        private object mDataSource;
        private string mDataMember;
        private RowsCollection mRows;
        private RowsCollection mNoRows;
        private DataView mOwnedView;
        private UltraGridRow mActiveRow;
        private UltraGridCell mActiveCell;
        private UltraGridRow mScrollTo;
        private List<UltraGridRow> mLines = new List<UltraGridRow>();
        private Dictionary<UltraGridBand, List<UltraGridColumn>> mShown = new Dictionary<UltraGridBand, List<UltraGridColumn>>();
        private Dictionary<UltraGridColumn, List<ValueListItem>> mItems = new Dictionary<UltraGridColumn, List<ValueListItem>>();
        private int mSuppress;
        private bool mInitializing, mPosted, mStructureDirty, mBeginEditPending, mSettingPosition, mToggled, mSelectionPosted;
        private ContextMenuStrip mListMenu;
        private Point mDragStart;
        private bool mDragArmed;

        public event InitializeRowEventHandler InitializeRow;
        public event CellEventHandler AfterCellUpdate;
        public event CancelableCellEventHandler BeforeCellActivate;
        public event CancelEventHandler BeforeCellDeactivate;
        public event BeforeCellUpdateEventHandler BeforeCellUpdate;
        public event RowEventHandler AfterRowUpdate;
        public event CancelableRowEventHandler BeforeRowUpdate;
        public event RowEventHandler AfterRowInsert;
        public event BeforeRowInsertEventHandler BeforeRowInsert;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event EventHandler AfterRowsDeleted;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event BeforeSelectChangeEventHandler BeforeSelectChange;
        public event CancelEventHandler SelectionDrag;
        public event DoubleClickRowEventHandler DoubleClickRow;

        public UltraGrid()
        {
            mLayout = new UltraGridLayout(this);
            mSelected = new Selected(this);
            mNoRows = new RowsCollection(this, null, null, null, false);
            mView.Dock = DockStyle.Fill;
            mView.AllowUserToAddRows = false;
            mView.AllowUserToDeleteRows = false;
            mView.AllowUserToResizeRows = false;
            mView.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            mView.BackgroundColor = SystemColors.Window;
            mView.RowHeadersWidth = 24;
            mAddBox.Dock = DockStyle.Bottom;
            mAddBox.AutoSize = true;
            mAddBox.Visible = false;
            Controls.Add(mView);
            Controls.Add(mAddBox);
            mView.CellEnter += View_CellEnter;
            mView.CurrentCellChanged += View_CurrentCellChanged;
            mView.CellBeginEdit += delegate (object s, DataGridViewCellCancelEventArgs e) { if (!CanEdit(CellAt(e.RowIndex, e.ColumnIndex))) e.Cancel = true; };
            mView.CellValidating += View_CellValidating;
            mView.CellEndEdit += View_CellEndEdit;
            mView.RowValidating += View_RowValidating;
            mView.SelectionChanged += View_SelectionChanged;
            mView.CellMouseDown += View_CellMouseDown;
            mView.CellClick += View_CellClick;
            mView.CellDoubleClick += View_CellDoubleClick;
            mView.CellPainting += View_CellPainting;
            mView.DataError += delegate (object s, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
            mView.KeyDown += View_KeyDown;
            mView.KeyUp += delegate (object s, KeyEventArgs e) { OnKeyUp(e); };
            mView.KeyPress += delegate (object s, KeyPressEventArgs e) { OnKeyPress(e); };
            mView.MouseDown += View_MouseDown;
            mView.MouseMove += View_MouseMove;
            mView.MouseUp += delegate (object s, MouseEventArgs e) { mDragArmed = false; OnMouseUp(e); };
            mView.EditingControlShowing += delegate (object s, DataGridViewEditingControlShowingEventArgs e)
            {
                if (e.Control != null)
                {
                    e.Control.KeyUp -= Editor_KeyUp;
                    e.Control.KeyUp += Editor_KeyUp;
                }
            };
            mView.Leave += delegate { if (mActiveRow != null && mActiveRow.mEditing) mActiveRow.Update(); };
        }

        public UltraGridLayout DisplayLayout { get { return mLayout; } }
        public Selected Selected { get { return mSelected; } }
        public bool UseAppStyling { get; set; }
        public ImageList ImageList { get; set; }

        public object DataSource
        {
            get { return mDataSource; }
            set
            {
                if (mDataSource == value)
                {
                    return;
                }
                HookSource(false);
                mDataSource = value;
                HookSource(true);
                Unbind();
            }
        }

        public string DataMember
        {
            get { return mDataMember; }
            set { mDataMember = value; Unbind(); }
        }

        /// <summary>The rows of the root band.</summary>
        public RowsCollection Rows
        {
            get
            {
                EnsureBound();
                return mRows ?? mNoRows;
            }
        }

        public UltraGridRow ActiveRow
        {
            get { return mActiveRow; }
            set
            {
                SetActiveRow(value);
                mActiveCell = null;
                ScheduleView(false);
            }
        }

        public UltraGridCell ActiveCell
        {
            get { return mActiveCell; }
            set
            {
                SetActiveRow(value == null ? mActiveRow : value.Row);
                mActiveCell = value;
                ScheduleView(false);
            }
        }

        public bool PerformAction(UltraGridAction action, bool shift, bool control)
        {
            // Leaving edit mode runs after the event being handled, as the view can't end an edit inside its own events.
            Later(delegate { if (mView.IsCurrentCellInEditMode) mView.EndEdit(); });
            return true;
        }

        public new bool Focus()
        {
            return mView.ContainsFocus || mView.Focus();
        }

        public new void Select()
        {
            mView.Select();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            mView.Focus();
        }

        void ISupportInitialize.BeginInit()
        {
            mInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            mInitializing = false;
            Unbind();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ScheduleView(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HookSource(false);
                if (mRows != null)
                {
                    mRows.Detach();
                }
            }
            base.Dispose(disposing);
        }

        #region Binding

        private void HookSource(bool on)
        {
            BindingSource source = mDataSource as BindingSource;
            if (source == null)
            {
                return;
            }
            if (on)
            {
                source.DataSourceChanged += Source_Changed;
                source.DataMemberChanged += Source_Changed;
                source.PositionChanged += Source_PositionChanged;
            }
            else
            {
                source.DataSourceChanged -= Source_Changed;
                source.DataMemberChanged -= Source_Changed;
                source.PositionChanged -= Source_PositionChanged;
            }
        }

        private void Source_Changed(object sender, EventArgs e)
        {
            Unbind();
        }

        private void Source_PositionChanged(object sender, EventArgs e)
        {
            BindingSource source = (BindingSource)sender;
            if (mSettingPosition || mRows == null || !(source.List is DataView))
            {
                return;
            }
            int position = source.Position;
            if (position >= 0 && position < mRows.Count && mRows[position] != mActiveRow)
            {
                mActiveRow = mRows[position];
                mActiveCell = null;
                ScheduleView(false);
            }
        }

        /// <summary>Forgets the bound rows; they are made again from the data source when next needed.</summary>
        internal void Unbind()
        {
            if (mRows != null)
            {
                mRows.Detach();
                mRows = null;
            }
            foreach (UltraGridBand band in mLayout.BandList)
            {
                band.mTable = null;
            }
            mActiveRow = null;
            mActiveCell = null;
            mSelected.Rows.mList.Clear();
            mSelected.Cells.mList.Clear();
            ScheduleView(true);
        }

        internal void EnsureBound()
        {
            if (mInitializing)
            {
                return;
            }
            DataTable table;
            bool owned;
            DataView view = ResolveView(out table, out owned);
            if (mRows != null && mRows.mView == view)
            {
                return;
            }
            if (mRows != null)
            {
                Unbind();
            }
            if (view != null)
            {
                UltraGridBand root = BindBand(table, null, null, new List<DataTable>());
                mRows = new RowsCollection(this, root, null, view, owned);
            }
        }

        private DataView ResolveView(out DataTable table, out bool owned)
        {
            object source = mDataSource;
            string member = mDataMember;
            table = null;
            owned = false;
            BindingSource bindingSource = source as BindingSource;
            if (bindingSource != null)
            {
                DataView list = bindingSource.List as DataView;
                if (list != null)
                {
                    table = list.Table;
                    return list;
                }
                // A BindingSource over a whole DataSet: the grid shows the DataSet itself.
                source = bindingSource.DataSource;
                member = bindingSource.DataMember;
            }
            if (source is DataView)
            {
                table = ((DataView)source).Table;
                return (DataView)source;
            }
            table = source as DataTable;
            DataSet set = source as DataSet;
            if (set != null)
            {
                if (!string.IsNullOrEmpty(member))
                {
                    table = set.Tables[member];
                }
                else
                {
                    foreach (UltraGridBand band in mLayout.BandList)
                    {
                        if (band.mParentIndex < 0 && table == null && set.Tables.Contains(band.Key))
                        {
                            table = set.Tables[band.Key];
                        }
                    }
                    if (table == null && set.Tables.Count > 0)
                    {
                        table = set.Tables[0];
                    }
                }
            }
            if (table == null)
            {
                return null;
            }
            owned = true;
            if (mOwnedView == null || mOwnedView.Table != table)
            {
                mOwnedView = new DataView(table);
            }
            return mOwnedView;
        }

        /// <summary>Matches (or makes) the band for a table and, below it, the bands of its child relations.</summary>
        private UltraGridBand BindBand(DataTable table, UltraGridBand parent, string key, List<DataTable> path)
        {
            BandsCollection bands = mLayout.BandList;
            UltraGridBand band;
            if (parent == null)
            {
                band = bands.Find(table.TableName);
                if (band == null)
                {
                    foreach (UltraGridBand root in bands)
                    {
                        if (band == null && root.mParentIndex < 0) band = root;
                    }
                }
            }
            else
            {
                band = bands.Find(key);
            }
            if (band == null)
            {
                band = new UltraGridBand(parent == null ? table.TableName : key, parent == null ? -1 : parent.Index);
                band.mMadeForData = true;
                band.mLayout = mLayout;
                bands.AddMade(band);
            }
            band.mTable = table;
            foreach (DataColumn dataColumn in table.Columns)
            {
                if (!band.Columns.Exists(dataColumn.ColumnName))
                {
                    UltraGridColumn column = new UltraGridColumn(dataColumn.ColumnName);
                    column.Header.VisiblePosition = 1000 + band.Columns.Count;
                    band.Columns.Add(column);
                }
            }
            path.Add(table);
            foreach (DataRelation relation in table.ChildRelations)
            {
                if (!path.Contains(relation.ChildTable))
                {
                    BindBand(relation.ChildTable, band, relation.RelationName, path);
                }
            }
            path.Remove(table);
            return band;
        }

        private void SyncPosition()
        {
            BindingSource source = mDataSource as BindingSource;
            if (source == null || !(source.List is DataView) || mActiveRow == null || mActiveRow.mOwner != mRows)
            {
                return;
            }
            int index = mActiveRow.Index;
            if (index < source.Count && source.Position != index)
            {
                mSettingPosition = true;
                try
                {
                    source.Position = index;
                }
                finally
                {
                    mSettingPosition = false;
                }
            }
        }

        #endregion

        #region Model operations used by rows and cells

        internal void RaiseInitializeRow(UltraGridRow row)
        {
            if (InitializeRow != null) InitializeRow(this, new InitializeRowEventArgs(row, false));
        }

        internal void RaiseBeforeRowUpdate(CancelableRowEventArgs e)
        {
            if (BeforeRowUpdate != null) BeforeRowUpdate(this, e);
        }

        internal void RaiseAfterRowUpdate(RowEventArgs e)
        {
            if (AfterRowUpdate != null) AfterRowUpdate(this, e);
        }

        internal void ShowDataError(Exception ex)
        {
            MessageBox.Show(FindForm(), "Unable to update the data: " + ex.Message, "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>A row left the data: it is no longer active or selected.</summary>
        internal void Forget(UltraGridRow row)
        {
            mSelected.Rows.mList.Remove(row);
            row.mSelected = false;
            if (mActiveRow == row)
            {
                mActiveRow = null;
                mActiveCell = null;
            }
            row.ChildBands.Detach();
        }

        /// <summary>Runs the action after the event being handled (at once when there is no window yet).</summary>
        internal void Later(MethodInvoker action)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void SetActiveRow(UltraGridRow row)
        {
            if (row == mActiveRow)
            {
                return;
            }
            if (mActiveRow != null && mActiveRow.mEditing)
            {
                mActiveRow.Update();
            }
            mActiveRow = row;
            if (mActiveCell != null && mActiveCell.Row != row)
            {
                mActiveCell = null;
            }
            SyncPosition();
        }

        internal void SelectRow(UltraGridRow row, bool selected)
        {
            // Code's selection wins over a user's change not yet taken over.
            mSelectionPosted = false;
            if (row.mSelected == selected)
            {
                return;
            }
            BeforeSelectChangeEventArgs before = new BeforeSelectChangeEventArgs(typeof(UltraGridRow));
            if (BeforeSelectChange != null) BeforeSelectChange(this, before);
            if (before.Cancel)
            {
                return;
            }
            List<UltraGridRow> list = mSelected.Rows.mList;
            if (selected && (row.Band.SelectTypeRowValue == SelectType.Single || mLayout.Override.MaxSelectedRows == 1))
            {
                foreach (UltraGridRow other in list)
                {
                    other.mSelected = false;
                }
                list.Clear();
            }
            row.mSelected = selected;
            if (selected)
            {
                list.Add(row);
            }
            else
            {
                list.Remove(row);
            }
            if (AfterSelectChange != null) AfterSelectChange(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
            ScheduleView(false);
        }

        internal void SelectCell(UltraGridCell cell, bool selected)
        {
            mSelected.Cells.mList.Remove(cell);
            if (selected)
            {
                mSelected.Cells.mList.Add(cell);
            }
        }

        internal void ScrollToRow(UltraGridRow row)
        {
            mScrollTo = row;
            ScheduleView(false);
        }

        /// <summary>A user's change of a cell: BeforeCellUpdate (which may refuse it), the pending value, AfterCellUpdate.</summary>
        private bool UserUpdate(UltraGridCell cell, object value)
        {
            BeforeCellUpdateEventArgs before = new BeforeCellUpdateEventArgs(cell, value);
            if (BeforeCellUpdate != null) BeforeCellUpdate(this, before);
            if (before.Cancel)
            {
                return false;
            }
            try
            {
                cell.Value = value;
            }
            catch (Exception ex)
            {
                ShowDataError(ex);
                return false;
            }
            if (AfterCellUpdate != null) AfterCellUpdate(this, new CellEventArgs(cell));
            return true;
        }

        private bool CanEdit(UltraGridCell cell)
        {
            if (cell == null || cell.Activation != Activation.AllowEdit)
            {
                return false;
            }
            if (cell.Band.AllowUpdateValue == DefaultableBoolean.False && !cell.Row.IsAddRow)
            {
                return false;
            }
            return !cell.Column.IsBound || !cell.Band.mTable.Columns[cell.Column.Key].ReadOnly || cell.Row.IsAddRow;
        }

        /// <summary>Adds a row to a band through the add box: under the active row's ancestor of the band's parent band.</summary>
        private void AddNewRow(UltraGridBand band)
        {
            mView.EndEdit();
            if (mActiveRow != null && mActiveRow.mEditing && !mActiveRow.Update())
            {
                return;
            }
            UltraGridRow parent = null;
            RowsCollection rows = Rows;
            if (band.ParentBand != null)
            {
                parent = mActiveRow;
                while (parent != null && parent.Band != band.ParentBand)
                {
                    parent = parent.ParentRow;
                }
                if (parent == null)
                {
                    return;
                }
                rows = parent.ChildBands[band.Key].Rows;
            }
            if (rows.mView == null)
            {
                return;
            }
            BeforeRowInsertEventArgs before = new BeforeRowInsertEventArgs(band, parent);
            if (BeforeRowInsert != null) BeforeRowInsert(this, before);
            if (before.Cancel)
            {
                return;
            }
            DataRowView item;
            try
            {
                item = rows.mView.AddNew();
                foreach (UltraGridColumn column in band.Columns)
                {
                    if (column.DefaultCellValue != null && column.IsBound && item[column.Key] is DBNull)
                    {
                        item[column.Key] = column.DefaultCellValue;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowDataError(ex);
                return;
            }
            if (parent != null)
            {
                parent.ExpandAncestors();
                parent.Expanded = true;
            }
            UltraGridRow row = rows.RowOf(item);
            if (row == null)
            {
                return;
            }
            if (AfterRowInsert != null) AfterRowInsert(this, new RowEventArgs(row));
            SetActiveRow(row);
            if (mActiveCell == null || mActiveCell.Row != row)
            {
                mActiveCell = null;
                foreach (UltraGridColumn column in row.Band.ShownColumns())
                {
                    if (mActiveCell == null && CanEdit(row.Cells[column]))
                    {
                        mActiveCell = row.Cells[column];
                    }
                }
            }
            mBeginEditPending = true;
            ScheduleView(true);
            mView.Focus();
        }

        private void DeleteSelectedRows()
        {
            List<UltraGridRow> rows = mSelected.Rows.mList.FindAll(r => r.Band.AllowDeleteValue != DefaultableBoolean.False);
            if (rows.Count == 0)
            {
                return;
            }
            BeforeRowsDeletedEventArgs before = new BeforeRowsDeletedEventArgs(rows.ToArray());
            if (BeforeRowsDeleted != null) BeforeRowsDeleted(this, before);
            if (before.Cancel)
            {
                return;
            }
            if (before.DisplayPromptMsg && MessageBox.Show(FindForm(), "You have selected " + rows.Count + " row(s) for deletion.\nChoose Yes to delete the row(s) or No to exit.",
                "Delete Rows", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
            {
                return;
            }
            foreach (UltraGridRow row in rows)
            {
                Forget(row);
                try
                {
                    row.Delete();
                }
                catch (Exception ex)
                {
                    ShowDataError(ex);
                }
            }
            if (AfterRowsDeleted != null) AfterRowsDeleted(this, EventArgs.Empty);
            ScheduleView(true);
        }

        #endregion

        #region View

        /// <summary>Brings the view in line with the model after the current event (coalesced).</summary>
        internal void ScheduleView(bool structure)
        {
            mStructureDirty |= structure;
            if (mPosted || !IsHandleCreated || IsDisposed)
            {
                return;
            }
            mPosted = true;
            BeginInvoke(new MethodInvoker(UpdateView));
        }

        private void UpdateView()
        {
            mPosted = false;
            if (IsDisposed)
            {
                return;
            }
            if (mStructureDirty)
            {
                if (mView.IsCurrentCellInEditMode)
                {
                    return;
                }
                Rebuild();
            }
            ApplyState();
            if (mBeginEditPending)
            {
                mBeginEditPending = false;
                DataGridViewCell current = mView.CurrentCell;
                if (current != null && CanEdit(CellAt(current.RowIndex, current.ColumnIndex)) && current is DataGridViewTextBoxCell)
                {
                    mView.BeginEdit(true);
                }
            }
        }

        private void Walk(RowsCollection rows, int depth)
        {
            foreach (UltraGridRow row in rows)
            {
                if (row.mHidden)
                {
                    continue;
                }
                row.mDepth = depth;
                mLines.Add(row);
                if (!mShown.ContainsKey(row.Band))
                {
                    mShown[row.Band] = row.Band.ShownColumns();
                }
                if (row.mExpanded)
                {
                    foreach (UltraGridChildBand child in row.ChildBands.Shown())
                    {
                        Walk(child.Rows, depth + 1);
                    }
                }
            }
        }

        private void Rebuild()
        {
            mStructureDirty = false;
            RowsCollection root = Rows;
            UltraGridBand rootBand = root.mBand;
            mLines.Clear();
            mShown.Clear();
            mItems.Clear();
            if (rootBand != null)
            {
                mShown[rootBand] = rootBand.ShownColumns();
            }
            Walk(root, 0);
            int slots = 0;
            foreach (List<UltraGridColumn> shown in mShown.Values)
            {
                slots = Math.Max(slots, shown.Count);
            }
            mSuppress++;
            try
            {
                UltraGridOverride layout = mLayout.Override;
                CellClickAction click = rootBand == null ? layout.CellClickAction : rootBand.CellClickActionValue;
                bool selectors = layout.RowSelectors != DefaultableBoolean.False;
                DataGridViewSelectionMode mode = click == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect
                    : selectors ? DataGridViewSelectionMode.RowHeaderSelect : DataGridViewSelectionMode.CellSelect;
                SelectType select = rootBand == null ? layout.SelectTypeRow : rootBand.SelectTypeRowValue;
                int first = mView.FirstDisplayedScrollingRowIndex;
                // Leaving the current cell and the selection before the rows go keeps the view's
                // state valid (Mono keeps both by row index).
                try { mView.CurrentCell = null; } catch (InvalidOperationException) { }
                mView.ClearSelection();
                mView.Rows.Clear();
                if (mView.SelectionMode != mode) mView.SelectionMode = mode;
                mView.MultiSelect = select != SelectType.Single && select != SelectType.None && layout.MaxSelectedRows != 1;
                mView.RowHeadersVisible = selectors;
                mView.ColumnHeadersVisible = rootBand == null || rootBand.ColHeadersVisible;
                while (mView.Columns.Count > slots) mView.Columns.RemoveAt(mView.Columns.Count - 1);
                List<UltraGridColumn> rootShown = rootBand == null ? new List<UltraGridColumn>() : mShown[rootBand];
                for (int slot = 0; slot < slots; slot++)
                {
                    UltraGridColumn column = slot < rootShown.Count ? rootShown[slot] : null;
                    if (slot == mView.Columns.Count)
                    {
                        // A new column takes the designer's width; later the user's width stays.
                        mView.Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable,
                            Width = column != null && column.Width > 0 ? column.Width : 100 });
                    }
                    mView.Columns[slot].HeaderText = column == null ? "" : column.CaptionText;
                }
                List<DataGridViewCell> fixedCells = new List<DataGridViewCell>();
                DataGridViewRow[] viewRows = new DataGridViewRow[mLines.Count];
                for (int line = 0; line < mLines.Count; line++)
                {
                    viewRows[line] = MakeRow(mLines[line], slots, fixedCells);
                }
                mView.Rows.AddRange(viewRows);
                foreach (DataGridViewCell cell in fixedCells)
                {
                    cell.ReadOnly = true;
                }
                if (first >= 0 && first < mView.Rows.Count)
                {
                    try { mView.FirstDisplayedScrollingRowIndex = first; } catch (InvalidOperationException) { }
                }
            }
            finally
            {
                mSuppress--;
            }
            UpdateAddBox();
        }

        private bool HasExpander(UltraGridRow row)
        {
            if (!row.Band.ShowsExpansion || row.Band.mTable == null || mLayout.ViewStyle == ViewStyle.SingleBand)
            {
                return false;
            }
            foreach (DataRelation relation in row.Band.mTable.ChildRelations)
            {
                UltraGridBand child = mLayout.BandList.Find(relation.RelationName);
                if (child != null && !child.Hidden) return true;
            }
            return false;
        }

        private DataGridViewRow MakeRow(UltraGridRow row, int slots, List<DataGridViewCell> fixedCells)
        {
            DataGridViewRow viewRow = new DataGridViewRow();
            viewRow.Tag = row;
            List<UltraGridColumn> shown = mShown[row.Band];
            for (int slot = 0; slot < slots; slot++)
            {
                DataGridViewCell viewCell;
                if (slot < shown.Count)
                {
                    UltraGridCell cell = row.Cells[shown[slot]];
                    Type type = cell.Column.DataType;
                    if (type == typeof(bool) && Items(cell.Column) == null)
                    {
                        viewCell = new DataGridViewCheckBoxCell();
                    }
                    else if (typeof(Image).IsAssignableFrom(type) || cell.Value is Image)
                    {
                        viewCell = new DataGridViewImageCell();
                        viewCell.Style.NullValue = null;
                    }
                    else
                    {
                        viewCell = new DataGridViewTextBoxCell();
                    }
                    // Check boxes, images, colours and value lists are changed by the grid's own handlers.
                    if (!(viewCell is DataGridViewTextBoxCell) || type == typeof(Color) || Items(cell.Column) != null)
                    {
                        fixedCells.Add(viewCell);
                    }
                    FillCell(viewCell, cell);
                }
                else
                {
                    viewCell = new DataGridViewTextBoxCell();
                    fixedCells.Add(viewCell);
                }
                if (slot == 0 && (row.mDepth > 0 || HasExpander(row)))
                {
                    viewCell.Style.Padding = new Padding(row.mDepth * Indent + (HasExpander(row) ? Indent : 0), 0, 0, 0);
                }
                viewRow.Cells.Add(viewCell);
            }
            return viewRow;
        }

        /// <summary>Shows a cell's value in a view cell.</summary>
        private void FillCell(DataGridViewCell viewCell, UltraGridCell cell)
        {
            object value = cell.Value;
            if (Items(cell.Column) != null)
            {
                string shown = FormatValue(value);
                foreach (ValueListItem item in Items(cell.Column))
                {
                    if (object.Equals(item.DataValue, value)) shown = item.DisplayText;
                }
                viewCell.Value = shown;
            }
            else if (viewCell is DataGridViewCheckBoxCell)
            {
                viewCell.Value = value is bool && (bool)value;
            }
            else if (viewCell is DataGridViewImageCell)
            {
                viewCell.Value = value as Image;
            }
            else if (value is Color)
            {
                viewCell.Style.BackColor = (Color)value;
                viewCell.Style.SelectionBackColor = (Color)value;
                viewCell.Value = "";
            }
            else
            {
                viewCell.Value = FormatValue(value);
            }
            viewCell.Style.ForeColor = cell.Activation == Activation.Disabled ? SystemColors.GrayText : Color.Empty;
        }

        internal static string FormatValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return "";
            }
            if (value is Color)
            {
                return ((Color)value).Name;
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The items of the column's value list (a ValueList, or an UltraDropDown found by key on the form).</summary>
        private List<ValueListItem> Items(UltraGridColumn column)
        {
            List<ValueListItem> items;
            if (mItems.TryGetValue(column, out items))
            {
                return items;
            }
            object source = column.ValueList;
            if (source == null && column.mValueListKey != null && FindForm() != null)
            {
                Control[] found = FindForm().Controls.Find(column.mValueListKey, true);
                source = found.Length > 0 ? found[0] : null;
            }
            if (source is ValueList)
            {
                items = new List<ValueListItem>(((ValueList)source).ValueListItems);
            }
            else if (source is UltraDropDown)
            {
                items = ((UltraDropDown)source).Items();
            }
            if (items != null)
            {
                Type type = column.DataType;
                for (int index = 0; index < items.Count; index++)
                {
                    object value = items[index].DataValue;
                    if (value is IConvertible && type != typeof(object) && type != value.GetType())
                    {
                        try { value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture); } catch (Exception) { }
                    }
                    items[index] = new ValueListItem(value, items[index].DisplayText);
                }
            }
            mItems[column] = items;
            return items;
        }

        private void ApplyState()
        {
            SyncSelection();
            mSuppress++;
            try
            {
                DataGridViewCell target = null;
                int line = mActiveRow == null ? -1 : mLines.IndexOf(mActiveRow);
                if (line >= 0 && mView.Columns.Count > 0)
                {
                    int slot = mActiveCell == null ? 0 : Math.Max(0, mShown[mActiveRow.Band].IndexOf(mActiveCell.Column));
                    target = mView.Rows[line].Cells[slot];
                }
                if (mView.CurrentCell != target)
                {
                    try
                    {
                        mView.CurrentCell = target;
                    }
                    catch (Exception)
                    {
                        // Refused by the view (a cell it can't leave; Mono also fails to scroll a view with no height).
                    }
                }
                for (int index = 0; index < mView.Rows.Count; index++)
                {
                    DataGridViewRow viewRow = mView.Rows[index];
                    bool selected = ((UltraGridRow)viewRow.Tag).mSelected;
                    if (viewRow.Selected != selected) viewRow.Selected = selected;
                }
                line = mScrollTo == null ? -1 : mLines.IndexOf(mScrollTo);
                mScrollTo = null;
                if (line >= 0 && !mView.Rows[line].Displayed)
                {
                    try { mView.FirstDisplayedScrollingRowIndex = line; } catch (Exception) { }
                }
            }
            finally
            {
                mSuppress--;
            }
        }

        private void UpdateAddBox()
        {
            List<UltraGridBand> bands = new List<UltraGridBand>();
            foreach (UltraGridBand band in mLayout.BandList)
            {
                AllowAddNew allow = band.AllowAddNewValue;
                // a band left at Default offers its button where the bound list takes new rows
                bool shown = band.mTable != null && allow != AllowAddNew.No && (allow != AllowAddNew.Default || (Rows.mView != null && Rows.mView.AllowNew))
                    && (band.ParentBand == null || mLayout.ViewStyle != ViewStyle.SingleBand)
                    && (!mLayout.AddNewBox.Hidden || allow == AllowAddNew.TemplateOnBottomWithTabRepeat);
                for (UltraGridBand up = band; shown && up != null; up = up.ParentBand)
                {
                    shown = !up.Hidden;
                }
                if (shown) bands.Add(band);
            }
            string signature = mLayout.AddNewBox.Prompt + "|" + string.Join("|", bands.ConvertAll(b => b.AddButtonCaption ?? b.Key).ToArray());
            if (signature == mAddBoxShown)
            {
                return;
            }
            mAddBoxShown = signature;
            while (mAddBox.Controls.Count > 0)
            {
                mAddBox.Controls[0].Dispose();
            }
            if (bands.Count > 0 && !string.IsNullOrEmpty(mLayout.AddNewBox.Prompt))
            {
                mAddBox.Controls.Add(new Label { Text = mLayout.AddNewBox.Prompt, AutoSize = true, Margin = new Padding(3, 8, 3, 3) });
            }
            foreach (UltraGridBand band in bands)
            {
                Button add = new Button { Text = band.AddButtonCaption ?? ("Add " + (band.Header.Caption ?? band.Key)), AutoSize = true, Tag = band };
                add.Click += delegate (object s, EventArgs e) { AddNewRow((UltraGridBand)((Button)s).Tag); };
                mAddBox.Controls.Add(add);
            }
            mAddBox.Visible = bands.Count > 0;
        }

        private UltraGridRow LineAt(int index)
        {
            return index >= 0 && index < mLines.Count && mSuppress == 0 ? mLines[index] : null;
        }

        private UltraGridCell CellAt(int line, int slot)
        {
            UltraGridRow row = LineAt(line);
            if (row == null || slot < 0)
            {
                return null;
            }
            List<UltraGridColumn> shown = mShown[row.Band];
            return slot < shown.Count ? row.Cells[shown[slot]] : null;
        }

        #endregion

        #region View events

        private void View_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null && BeforeCellActivate != null)
            {
                BeforeCellActivate(this, new CancelableCellEventArgs(cell));
            }
        }

        private void View_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell current = mView.CurrentCell;
            UltraGridRow row = current == null ? null : LineAt(current.RowIndex);
            if (mSuppress > 0 || row == null)
            {
                return;
            }
            // Moving to another row commits the row left (when the view did not already, on RowValidating).
            SetActiveRow(row);
            mActiveCell = CellAt(current.RowIndex, current.ColumnIndex);
        }

        private void View_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null)
            {
                return;
            }
            if (mView.IsCurrentCellInEditMode)
            {
                object value;
                if (!Parse(cell, mView[e.ColumnIndex, e.RowIndex], e.FormattedValue, out value)
                    || (!object.Equals(value, cell.Value) && !UserUpdate(cell, value)))
                {
                    // Refused: the editor shows the stored value again.
                    if (mView.EditingControl != null)
                    {
                        mView.EditingControl.Text = FormatValue(cell.Value);
                    }
                }
            }
            CancelEventArgs leave = new CancelEventArgs();
            if (BeforeCellDeactivate != null) BeforeCellDeactivate(this, leave);
            e.Cancel = leave.Cancel;
        }

        /// <summary>Reads the typed value a user entered into a cell.</summary>
        private bool Parse(UltraGridCell cell, DataGridViewCell viewCell, object formatted, out object value)
        {
            string text = Convert.ToString(formatted, CultureInfo.CurrentCulture) ?? "";
            Type type = cell.Column.DataType;
            value = null;
            if (type == typeof(string) || type == typeof(object))
            {
                value = text;
                return true;
            }
            if (text.Trim().Length == 0)
            {
                value = DBNull.Value;
                return cell.Column.Nullable != Nullable.Disallow;
            }
            try
            {
                value = Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void View_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null)
            {
                mSuppress++;
                try { FillCell(mView[e.ColumnIndex, e.RowIndex], cell); } finally { mSuppress--; }
            }
            if (mStructureDirty)
            {
                ScheduleView(true);
            }
        }

        private void View_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Leaving a row commits it.
            UltraGridRow row = LineAt(e.RowIndex);
            if (row != null && row.mEditing && !row.Update())
            {
                e.Cancel = true;
            }
        }

        private void View_SelectionChanged(object sender, EventArgs e)
        {
            // The view clears and then selects: the model follows once, after the click.
            if (mSuppress == 0 && !mSelectionPosted)
            {
                mSelectionPosted = true;
                Later(SyncSelection);
            }
        }

        private void SyncSelection()
        {
            if (!mSelectionPosted)
            {
                return;
            }
            mSelectionPosted = false;
            List<UltraGridRow> now = new List<UltraGridRow>();
            foreach (DataGridViewRow viewRow in mView.SelectedRows)
            {
                now.Add((UltraGridRow)viewRow.Tag);
            }
            List<UltraGridRow> list = mSelected.Rows.mList;
            if (now.Count == list.Count && now.TrueForAll(list.Contains))
            {
                return;
            }
            BeforeSelectChangeEventArgs before = new BeforeSelectChangeEventArgs(typeof(UltraGridRow));
            if (BeforeSelectChange != null) BeforeSelectChange(this, before);
            if (before.Cancel)
            {
                ScheduleView(false);
                return;
            }
            foreach (UltraGridRow row in list)
            {
                row.mSelected = false;
            }
            list.Clear();
            foreach (UltraGridRow row in now)
            {
                row.mSelected = true;
                list.Add(row);
            }
            if (AfterSelectChange != null) AfterSelectChange(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
        }

        private void View_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            UltraGridRow row = LineAt(e.RowIndex);
            mToggled = false;
            if (row != null && e.ColumnIndex == 0 && HasExpander(row) && e.X >= row.mDepth * Indent && e.X < (row.mDepth + 1) * Indent)
            {
                row.Expanded = !row.Expanded;
                mToggled = true;
            }
        }

        private void View_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null || mToggled)
            {
                return;
            }
            DataGridViewCell viewCell = mView[e.ColumnIndex, e.RowIndex];
            if (viewCell is DataGridViewCheckBoxCell)
            {
                if (CanEdit(cell))
                {
                    UserUpdate(cell, !(cell.Value is bool && (bool)cell.Value));
                    FillCell(viewCell, cell);
                }
                return;
            }
            if (Items(cell.Column) != null)
            {
                if (CanEdit(cell))
                {
                    ShowList(cell, viewCell);
                }
                return;
            }
            CellClickAction click = cell.Column.CellClickAction != CellClickAction.Default ? cell.Column.CellClickAction : cell.Band.CellClickActionValue;
            if (click != CellClickAction.RowSelect && click != CellClickAction.CellSelect && !viewCell.ReadOnly
                && CanEdit(cell) && !mView.IsCurrentCellInEditMode)
            {
                mView.BeginEdit(true);
            }
        }

        /// <summary>Offers the items of a value-list column below the cell; picking one updates the cell.</summary>
        private void ShowList(UltraGridCell cell, DataGridViewCell viewCell)
        {
            if (mListMenu != null)
            {
                mListMenu.Dispose();
            }
            mListMenu = new ContextMenuStrip();
            foreach (ValueListItem item in Items(cell.Column))
            {
                ToolStripItem choice = mListMenu.Items.Add(item.DisplayText);
                choice.Tag = item.DataValue;
                choice.Click += delegate (object s, EventArgs e)
                {
                    if (UserUpdate(cell, ((ToolStripItem)s).Tag) && viewCell.DataGridView != null) FillCell(viewCell, cell);
                };
            }
            Rectangle bounds = mView.GetCellDisplayRectangle(viewCell.ColumnIndex, viewCell.RowIndex, false);
            mListMenu.Show(mView, new Point(bounds.Left, bounds.Bottom));
        }

        private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridRow row = LineAt(e.RowIndex);
            if (row == null)
            {
                return;
            }
            UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell != null && cell.Column.DataType == typeof(Color) && cell.Activation == Activation.AllowEdit
                && cell.Band.AllowUpdateValue != DefaultableBoolean.False)
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    if (cell.Value is Color) dialog.Color = (Color)cell.Value;
                    if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        UserUpdate(cell, dialog.Color);
                        FillCell(mView[e.ColumnIndex, e.RowIndex], cell);
                    }
                }
                return;
            }
            if (DoubleClickRow != null) DoubleClickRow(this, new DoubleClickRowEventArgs(row));
        }

        private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            UltraGridRow row = e.ColumnIndex == 0 ? LineAt(e.RowIndex) : null;
            if (row == null || !HasExpander(row))
            {
                return;
            }
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            int x = e.CellBounds.X + row.mDepth * Indent + 3;
            int y = e.CellBounds.Y + (e.CellBounds.Height - 9) / 2;
            e.Graphics.FillRectangle(Brushes.White, x, y, 8, 8);
            e.Graphics.DrawRectangle(Pens.Gray, x, y, 8, 8);
            e.Graphics.DrawLine(Pens.Black, x + 2, y + 4, x + 6, y + 4);
            if (!row.mExpanded)
            {
                e.Graphics.DrawLine(Pens.Black, x + 4, y + 2, x + 4, y + 6);
            }
            e.Handled = true;
        }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled || mView.IsCurrentCellInEditMode)
            {
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows();
                e.Handled = true;
            }
            else if ((e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract) && mActiveRow != null)
            {
                mActiveRow.Expanded = e.KeyCode == Keys.Add;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape && mActiveRow != null && mActiveRow.mEditing)
            {
                mActiveRow.CancelUpdate();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space && mView.CurrentCell is DataGridViewCheckBoxCell)
            {
                View_CellClick(mView, new DataGridViewCellEventArgs(mView.CurrentCell.ColumnIndex, mView.CurrentCell.RowIndex));
                e.Handled = true;
            }
        }

        private void Editor_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            mDragStart = e.Location;
            mDragArmed = e.Button == MouseButtons.Left && mView.HitTest(e.X, e.Y).RowIndex >= 0;
            OnMouseDown(e);
        }

        private void View_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
            Size drag = SystemInformation.DragSize;
            if (mDragArmed && e.Button == MouseButtons.Left && mSelected.Rows.Count > 0
                && (Math.Abs(e.X - mDragStart.X) > drag.Width || Math.Abs(e.Y - mDragStart.Y) > drag.Height))
            {
                mDragArmed = false;
                if (SelectionDrag != null) SelectionDrag(this, new CancelEventArgs());
            }
        }

        #endregion
    }

    /// <summary>A drop-down list for grid columns, fed from its data source (not shown by itself).</summary>
    public class UltraDropDown : Control, ISupportInitialize
    {
        private UltraGridLayout mLayout = new UltraGridLayout(null);

        public UltraDropDown()
        {
            Visible = false;
        }

        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public UltraGridLayout DisplayLayout { get { return mLayout; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>The items: ValueMember (else the first column) as value, DisplayMember (else the first column the layout shows) as text.</summary>
        internal List<ValueListItem> Items()
        {
            object source = DataSource is BindingSource ? ((BindingSource)DataSource).List : DataSource;
            DataTable table = source is DataSet && !string.IsNullOrEmpty(DataMember) ? ((DataSet)source).Tables[DataMember]
                : source is DataView ? ((DataView)source).Table : source as DataTable;
            List<ValueListItem> items = new List<ValueListItem>();
            if (table == null || table.Columns.Count == 0)
            {
                return items;
            }
            string valueMember = string.IsNullOrEmpty(ValueMember) ? table.Columns[0].ColumnName : ValueMember;
            string displayMember = DisplayMember;
            if (string.IsNullOrEmpty(displayMember))
            {
                UltraGridBand band = mLayout.BandList.Count > 0 ? mLayout.BandList[0] : null;
                displayMember = valueMember;
                foreach (DataColumn column in table.Columns)
                {
                    UltraGridColumn shown = band == null ? null : band.Columns.Find(column.ColumnName);
                    if (displayMember == valueMember && shown != null && !shown.Hidden) displayMember = column.ColumnName;
                }
            }
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    items.Add(new ValueListItem(row[valueMember], Convert.ToString(row[displayMember], CultureInfo.CurrentCulture)));
                }
            }
            return items;
        }
    }
}
