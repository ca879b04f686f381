// Stand-in for the DevExpress WPF grid that this project calls; written from its callers, not the vendor's code.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode
    {
        None,
        AddNew
    }

    public class GridControl : DataGrid
    {
        /// <summary>
        /// AddNew lets the grid generate its columns from the items.
        /// </summary>
        public new AutoGenerateColumnsMode AutoGenerateColumns
        {
            get { return base.AutoGenerateColumns ? AutoGenerateColumnsMode.AddNew : AutoGenerateColumnsMode.None; }
            set { base.AutoGenerateColumns = value == AutoGenerateColumnsMode.AddNew; }
        }

        public TableView View { get; set; }
    }

    public class TableView
    {
    }
}
