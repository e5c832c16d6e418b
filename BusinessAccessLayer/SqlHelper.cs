using System.Collections;
using System.Configuration;
using System.Data;
using MySqlConnector;

/// <summary>
/// Runs the stored procedures of the time-and-attendance database named by the "TimeAttendance" connection string.
/// Every value goes in as a parameter.
/// </summary>
internal static class SqlHelper
{
    /// <summary>The procedure's command with the values given; a parameter of the procedure that is not given is NULL.</summary>
    private static MySqlCommand Procedure(MySqlConnection connection, string procedure, Hashtable parameters)
    {
        MySqlCommand command = new MySqlCommand(procedure, connection);
        command.CommandType = CommandType.StoredProcedure;
        MySqlCommandBuilder.DeriveParameters(command);
        Hashtable values = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry parameter in parameters)
        {
            values[parameter.Key.ToString().TrimStart('@')] = parameter.Value;
        }
        foreach (MySqlParameter parameter in command.Parameters)
        {
            string name = parameter.ParameterName.TrimStart('@');
            parameter.Value = values.ContainsKey(name) ? values[name] : System.DBNull.Value;
        }
        return command;
    }

    private static MySqlConnection Open()
    {
        MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["TimeAttendance"].ConnectionString);
        connection.Open();
        return connection;
    }

    internal static Hashtable Parameters(params object[] nameValues)
    {
        Hashtable parameters = new Hashtable();
        for (int i = 0; i < nameValues.Length; i += 2)
        {
            parameters.Add(nameValues[i], nameValues[i + 1]);
        }
        return parameters;
    }

    /// <summary>Runs the procedure and returns its result sets as Table, Table1, ...</summary>
    internal static DataSet ExecuteDataSet(string procedure, Hashtable parameters)
    {
        DataSet ds = new DataSet();
        using (MySqlConnection connection = Open())
        using (MySqlDataAdapter adapter = new MySqlDataAdapter(Procedure(connection, procedure, parameters)))
        {
            adapter.Fill(ds);
        }
        return ds;
    }

    internal static DataSet ExecuteDataSet(string procedure, params object[] nameValues)
    {
        return ExecuteDataSet(procedure, Parameters(nameValues));
    }

    internal static int ExecuteNonQuery(string procedure, params object[] nameValues)
    {
        using (MySqlConnection connection = Open())
        {
            return Procedure(connection, procedure, Parameters(nameValues)).ExecuteNonQuery();
        }
    }

    /// <summary>The first column of the first row, or 0 where there is none.</summary>
    internal static int ExecuteScalarInt(string procedure, params object[] nameValues)
    {
        DataSet ds = ExecuteDataSet(procedure, nameValues);
        if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Rows[0][0] == System.DBNull.Value)
            return 0;
        return System.Convert.ToInt32(ds.Tables[0].Rows[0][0]);
    }
}
