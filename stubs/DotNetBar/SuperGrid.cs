// Stand-in for DevComponents DotNetBar SuperGrid (SuperGridControl and its primary GridPanel).
// Written from the program's calls: the control is a DataGridView that shows the rows of
// PrimaryGrid.DataSource, one column per property of the bound items, which the program then
// finds by name to set HeaderText, Visible, Width and an image editor.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>
    /// Builds the grid on a WinForms DataGridView. Setting GridPanel.DataSource clears both column
    /// lists and adds one DataGridView column per item property: an image, check box or text
    /// column, chosen by the property's type. Each column also gets a GridColumn wrapper, and the
    /// data is bound only after all columns exist. A GridColumn reads and writes its
    /// DataGridViewColumn directly. Setting its EditorType to GridImageBox replaces a non-image
    /// column with an image column at the same index. For such columns, the control's cell
    /// formatting treats an int value as an ImageList index and any other value as an image key. It
    /// also paints NoRowsText over a grid that has no rows. Settings such as LicenseKey, Caption,
    /// Filter and GroupByRow are only stored.
    /// </summary>
    public enum ColumnAutoSizeMode
    {
        AllCells,
        Fill
    }

    public enum SelectionGranularity
    {
        Row
    }

    public class SuperGridControl : DataGridView
    {
        public SuperGridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            PrimaryGrid = new GridPanel(this);
        }

        public GridPanel PrimaryGrid { get; }

        public string LicenseKey { get; set; }

        public FilterExprColors FilterExprColors { get; } = new FilterExprColors();

        /// <summary>
        /// Lays the grid out again after its data or columns changed.
        /// </summary>
        public void ArrangeGrid()
        {
            PerformLayout();
            Invalidate();
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.ColumnIndex < 0 || e.Value is Image)
                return;
            var column = PrimaryGrid.Columns.FirstOrDefault(c => c.Column == Columns[e.ColumnIndex]);
            if (column == null || column.EditorType != typeof(GridImageBox))
                return;
            // An image box with an image list shows the image whose key (or index) is the value.
            var images = column.EditorParams?.OfType<ImageList>().FirstOrDefault();
            Image image = null;
            if (images != null && e.Value is int)
            {
                var index = (int)e.Value;
                image = index >= 0 && index < images.Images.Count ? images.Images[index] : null;
            }
            else if (images != null && e.Value != null && images.Images.ContainsKey(e.Value.ToString()))
            {
                image = images.Images[e.Value.ToString()];
            }
            e.Value = image;
            e.FormattingApplied = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Rows.Count == 0 && !string.IsNullOrEmpty(PrimaryGrid.NoRowsText))
            {
                TextRenderer.DrawText(e.Graphics, PrimaryGrid.NoRowsText, Font, DisplayRectangle, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }

    /// <summary>
    /// The grid's rows and columns: setting DataSource makes one column per property of the
    /// bound items, named after the property.
    /// </summary>
    public class GridPanel
    {
        private readonly SuperGridControl _grid;
        private object _dataSource;
        private ColumnAutoSizeMode _columnAutoSizeMode;
        private SelectionGranularity _selectionGranularity;
        private string _noRowsText;

        internal GridPanel(SuperGridControl grid)
        {
            _grid = grid;
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public GridTextItem Caption { get; } = new GridTextItem();

        public GridTextItem Footer { get; } = new GridTextItem();

        public GridTextItem Header { get; } = new GridTextItem();

        public GridTextItem Title { get; } = new GridTextItem();

        public GridFilter Filter { get; } = new GridFilter();

        public GridGroupByRow GroupByRow { get; } = new GridGroupByRow();

        public bool EnableCellExpressions { get; set; }

        public bool EnableColumnFiltering { get; set; }

        public bool EnableFiltering { get; set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                _grid.DataSource = null;
                _grid.Columns.Clear();
                Columns.Clear();
                if (value == null)
                    return;
                foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(value))
                {
                    DataGridViewColumn column;
                    if (typeof(Image).IsAssignableFrom(property.PropertyType))
                        column = new DataGridViewImageColumn();
                    else if (property.PropertyType == typeof(bool))
                        column = new DataGridViewCheckBoxColumn();
                    else
                        column = new DataGridViewTextBoxColumn();
                    column.Name = property.Name;
                    column.DataPropertyName = property.Name;
                    column.HeaderText = property.DisplayName;
                    column.ReadOnly = property.IsReadOnly;
                    _grid.Columns.Add(column);
                    Columns.Add(new GridColumn(_grid, column));
                }
                _grid.DataSource = value;
            }
        }

        public bool AllowEdit
        {
            get { return !_grid.ReadOnly; }
            set { _grid.ReadOnly = !value; }
        }

        public bool AllowRowHeaderResize
        {
            get { return _grid.RowHeadersWidthSizeMode == DataGridViewRowHeadersWidthSizeMode.EnableResizing; }
            set { _grid.RowHeadersWidthSizeMode = value ? DataGridViewRowHeadersWidthSizeMode.EnableResizing : DataGridViewRowHeadersWidthSizeMode.DisableResizing; }
        }

        public bool AllowRowResize
        {
            get { return _grid.AllowUserToResizeRows; }
            set { _grid.AllowUserToResizeRows = value; }
        }

        public bool MultiSelect
        {
            get { return _grid.MultiSelect; }
            set { _grid.MultiSelect = value; }
        }

        public ColumnAutoSizeMode ColumnAutoSizeMode
        {
            get { return _columnAutoSizeMode; }
            set
            {
                _columnAutoSizeMode = value;
                _grid.AutoSizeColumnsMode = value == ColumnAutoSizeMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.AllCells;
            }
        }

        public SelectionGranularity SelectionGranularity
        {
            get { return _selectionGranularity; }
            set
            {
                _selectionGranularity = value;
                _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
        }

        /// <summary>
        /// Text shown in the empty grid.
        /// </summary>
        public string NoRowsText
        {
            get { return _noRowsText; }
            set { _noRowsText = value; _grid.Invalidate(); }
        }

        /// <summary>
        /// Text shown in a cell whose value is null.
        /// </summary>
        public string NullString
        {
            get { return _grid.DefaultCellStyle.NullValue as string; }
            set { _grid.DefaultCellStyle.NullValue = value; }
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>
        /// The column of that name, or null.
        /// </summary>
        public GridColumn this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == name); }
        }
    }

    public class GridColumn
    {
        private readonly SuperGridControl _grid;
        private Type _editorType;

        internal GridColumn(SuperGridControl grid, DataGridViewColumn column)
        {
            _grid = grid;
            Column = column;
        }

        internal DataGridViewColumn Column { get; private set; }

        public string Name
        {
            get { return Column.Name; }
        }

        public string HeaderText
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public bool Visible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }

        public int Width
        {
            get { return Column.Width; }
            set
            {
                Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                Column.Width = value;
            }
        }

        /// <summary>
        /// The editor that shows the cells; GridImageBox shows an image per value from the
        /// ImageList in EditorParams.
        /// </summary>
        public Type EditorType
        {
            get { return _editorType; }
            set
            {
                _editorType = value;
                if (value == typeof(GridImageBox) && !(Column is DataGridViewImageColumn))
                {
                    var imageColumn = new DataGridViewImageColumn
                    {
                        Name = Column.Name,
                        DataPropertyName = Column.DataPropertyName,
                        HeaderText = Column.HeaderText,
                        Visible = Column.Visible,
                        ReadOnly = true
                    };
                    imageColumn.DefaultCellStyle.NullValue = null;
                    var index = Column.Index;
                    _grid.Columns.RemoveAt(index);
                    // Set before the insert, whose autosizing already formats the cells.
                    Column = imageColumn;
                    _grid.Columns.Insert(index, imageColumn);
                }
            }
        }

        public object[] EditorParams { get; set; }

        public Type RenderType { get; set; }
    }

    public class GridTextItem
    {
        public string Text { get; set; }
    }

    public class GridFilter
    {
        public bool Visible { get; set; }
    }

    public class GridGroupByRow
    {
        public string Text { get; set; }

        public bool Visible { get; set; }

        public string WatermarkText { get; set; }
    }

    public class FilterExprColors
    {
        public Color SysFunction { get; set; }
    }

    /// <summary>
    /// Cell editor that shows an image.
    /// </summary>
    public class GridImageBox : PictureBox
    {
    }

    /// <summary>
    /// Cell editor that shows the value as a label.
    /// </summary>
    public class GridLabelEditControl : Label
    {
    }
}
