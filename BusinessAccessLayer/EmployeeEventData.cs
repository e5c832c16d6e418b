using System.Data;

public class EmployeeEventData
{
    /// <summary>The login's session values where the user id and password match; no row otherwise.</summary>
    public DataSet CheckLogin(string loginId, string password)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_CheckLogin", "@p_LoginId", loginId, "@p_Password", password);
    }

    /// <summary>Records the login's last logout.</summary>
    public void InsertUpdateLastLogout(string employeeId)
    {
        SqlHelper.ExecuteNonQuery("Proc_TA_InsertUpdateLastLogout", "@p_LoginId", employeeId);
    }

    /// <summary>Employee categories (CategoryId, CategoryName) whose name starts with the text.</summary>
    public DataSet SelectCategoryDetailsEmployee(string categoryName)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_SelectCategory", "@p_Name", categoryName);
    }

    /// <summary>Employee types (TypeId, TypeName) whose name starts with the text.</summary>
    public DataSet SelectTypeDetailsEmployee(string typeName)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_SelectEmployeeType", "@p_Name", typeName);
    }

    /// <summary>Designations (TitleId, TitleName).</summary>
    public DataSet select_CommonDesignation()
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_SelectDesignation");
    }

    /// <summary>The employee's reporting-to and leave sanction authority (Reporting_To, Leave_Sanc_Authority).</summary>
    public DataSet GetReportingToSanctionAuthorityByCodeID(string employeeCodeId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetReportingToSanctionAuthority", "@p_EmployeeCodeId", employeeCodeId);
    }
}
