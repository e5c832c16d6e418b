/*
 * On each load, fetches employee details for the session's employee ID through the shift
 * allocation object, then disposes the returned DataSet.
 */
#region Using Directives
using System;
using System.Data;
using BusinessAccessLayer;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

#endregion //using directives

public partial class Transactions_AjaxShiftRequtionpage : System.Web.UI.Page
{
    ShiftAllocationEvendata ObjShift = new ShiftAllocationEvendata();
    protected void Page_Load(object sender, EventArgs e)
    {
        DataSet dt = new DataSet();
        // A missing EmpAutoID session value converts to 0, so the lookup then runs with ID 0.
        int Id = Convert.ToInt32(Session["EmpAutoID"]);
        dt = ObjShift.SelectEmployeeDetails(Id);
        dt.Dispose();
    }
}
