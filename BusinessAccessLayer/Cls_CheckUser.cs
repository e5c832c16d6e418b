using System;
using System.Data;

/// <summary>The user group's kind and its rights on a page.</summary>
public class Cls_CheckUser
{
    /// <summary>1 or more for a self-service (individual) group.</summary>
    public int CheckIndividualUser(string userGroupName)
    {
        return SqlHelper.ExecuteScalarInt("Proc_TA_CheckIndividualUser", "@p_UserGroupName", userGroupName);
    }

    /// <summary>The group's rights row on the page (addPrv, modifyPrv, deletePrv, viewPrv); where a privilege is named, only if it is 1.</summary>
    public DataSet checkRights(int pageId, int userGroupId, string privilege)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_CheckRights", "@p_PageId", pageId, "@p_UserGroupId", userGroupId, "@p_Privilege", privilege);
    }
}
