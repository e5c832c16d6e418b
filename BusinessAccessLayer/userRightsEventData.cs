using System.Data;

public class userRightsEventData
{
    /// <summary>The org levels the group sees (LevelId: a list of level ids, 0 for all).</summary>
    public DataSet SelectLevelRights(int userGroupId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_SelectLevelRights", "@p_UserGroupId", userGroupId);
    }
}
