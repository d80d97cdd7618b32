// Stand-in for DevExpress WinForms grid (DevExpress.XtraGrid, .Columns, .Views.Base, .Views.Grid):
// only the members the plug-in calls. GridControl is a read-only DataGridView; its GridView
// hands back the DataRow of the focused grid row and shows the grid's columns as GridColumns.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        BaseView mainView;

        public GridControl()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public GridColumnCollection Columns
        {
            get
            {
                var list = new List<GridColumn>();
                if (GridControl != null) foreach (DataGridViewColumn c in GridControl.Columns) list.Add(new GridColumn(c));
                return new GridColumnCollection(list);
            }
        }

        /// <summary>The DataRow of the focused row (the first row until the user picks one), or null.</summary>
        public DataRow GetFocusedDataRow()
        {
            GridControl g = GridControl;
            if (g == null) return null;
            DataGridViewRow row = g.CurrentRow ?? (g.Rows.Count > 0 ? g.Rows[0] : null);
            return (row?.DataBoundItem as DataRowView)?.Row;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of the grid: the DataGridView column of that field.</summary>
    public class GridColumn
    {
        readonly DataGridViewColumn column;
        internal GridColumn(DataGridViewColumn column) { this.column = column; }
        public string FieldName { get { return column.DataPropertyName; } }
        public string Caption { get { return column.HeaderText; } set { column.HeaderText = value; } }
        public bool Visible { get { return column.Visible; } set { column.Visible = value; } }
    }

    public class GridColumnCollection : ReadOnlyCollection<GridColumn>
    {
        internal GridColumnCollection(IList<GridColumn> columns) : base(columns) { }
        /// <summary>The column of the field, or null.</summary>
        public GridColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
    }
}
