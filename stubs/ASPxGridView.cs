// Stand-in for DevExpress.Web.ASPxGridView and its event argument types (web controls that can't be had):
// a GridView with the Styles.CssFilePath that the timesheet page sets.
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    public class GridViewStyles
    {
        public string CssFilePath { get; set; }
    }

    public class ASPxGridView : GridView
    {
        private readonly GridViewStyles styles = new GridViewStyles();
        public GridViewStyles Styles { get { return styles; } }
    }

    public class ASPxGridViewTableRowEventArgs : System.EventArgs { }
}

namespace DevExpress.Web.Data
{
    public class ASPxDataUpdatedEventArgs : System.EventArgs { }
}
