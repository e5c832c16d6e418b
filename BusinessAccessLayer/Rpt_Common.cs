using System;

public class Rpt_Common
{
    /// <summary>The Level value the reports take: the level ids under the parent level that the level rights allow.</summary>
    public string getNodes(int parentLevelId, string levelRights)
    {
        return Convert.ToString(SqlHelper.ExecuteDataSet("Proc_TA_GetLevelNodes", "@p_ParentLevelId", parentLevelId, "@p_LevelRights", levelRights).Tables[0].Rows[0]["Level"]);
    }
}
