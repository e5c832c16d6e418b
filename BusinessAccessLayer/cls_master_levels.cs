using System.Data;

public class cls_master_levels
{
    /// <summary>The org levels that the level rights allow (all of them for level 0).</summary>
    public DataSet getOrgLevelUpdated(int levelId, string levelRights, int type, string userGroupName)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetOrgLevelUpdated", "@p_LevelId", levelId, "@p_LevelRights", levelRights, "@p_UserGroupName", userGroupName);
    }
}
