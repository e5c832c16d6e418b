using System.Data;

public class ShiftEvenData
{
    /// <summary>The shifts (Shift_Id, Shift_Name, Shift_ShortName; 'NOS' is no shift), all of them for shift 0.</summary>
    public DataSet SelectShift(string userGroupName, string levelRights, int shiftId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_SelectShift", "@p_ShiftId", shiftId);
    }
}
