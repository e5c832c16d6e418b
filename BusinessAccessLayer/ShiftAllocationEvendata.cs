using System.Data;

namespace BusinessAccessLayer
{
    public class ShiftAllocationEvendata
    {
        /// <summary>The employee's details for a shift requisition.</summary>
        public DataSet SelectEmployeeDetails(int empAutoId)
        {
            return SqlHelper.ExecuteDataSet("Proc_TA_GetEmployeeDetails", "@p_EmpAutoId", empAutoId);
        }
    }
}
