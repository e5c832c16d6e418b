using System.Data;

public class ProjectEventData
{
    /// <summary>The projects (Project_Id, Project_Name) by name.</summary>
    public DataSet FillProjectFilter()
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_FillProjectFilter");
    }
}
