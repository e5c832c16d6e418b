using System.Data;

public class PermissionEventData
{
    /// <summary>The e-mail id (EmailId) of the employee's reporting-to.</summary>
    public DataSet SelectMailIdOfReportingTo(int empAutoId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_SelectMailIdOfReportingTo", "@p_EmpAutoId", empAutoId);
    }

    /// <summary>The e-mail id (EmailId) of the employee's leave sanction authority.</summary>
    public DataSet SelectMailIdOfSanctionAuthority(int empAutoId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_SelectMailIdOfSanctionAuthority", "@p_EmpAutoId", empAutoId);
    }
}
