// Stand-in for DevExpress WinForms grid (DevExpress.XtraGrid, .Columns, .Views.Base, .Views.Grid):
// only the members the plug-in calls. GridControl is a read-only DataGridView; its GridView
// hands back the DataRow of the focused grid row.
using System.Data;
using System.Windows.Forms;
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
    /// <summary>A grid column; the plug-in only names this namespace.</summary>
    public class GridColumn
    {
    }
}
