/*
 * Checks that an Oracle database is reachable and runs two stored procedures, one that returns
 * rows and one that saves a response record. The host comes from configuration and the port and
 * service name are fixed. Each method builds its command first, then opens a new connection inside
 * a using block and runs the call. Exceptions are never thrown to the caller: each is logged
 * through ClsMaintainLog and the method returns a fallback value instead. The fallback is 0 from
 * the probe, a DataSet with no tables from the query, and -1 from the save.
 */
using LOGS;
using System;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;
using System.Linq;
using ResponsePay.SQLConnection;

namespace HeartBeat.SQLConnection
{
    /// <summary>
    /// Holds no open connection between calls, so each method can be called on its own in any
    /// order.
    /// </summary>
    class DBConnection
    {
        /// <summary>
        /// Read once from the HostIp app setting when the type is first used, so a changed setting
        /// takes effect only after a restart. If the setting is absent, the string concatenation
        /// yields an empty HOST and every Open fails into the catch blocks.
        /// </summary>
        private static String hostIp = ConfigurationManager.AppSettings["HostIp"];
        ClsMaintainLog obj_log = new ClsMaintainLog();
        /// <summary>
        /// Built per instance from the static host value. The TCP port 1521 and the service name
        /// are fixed in the string.
        /// </summary>
        string connectionstring = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=" + hostIp + ")(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)" +
               "(SERVICE_NAME=ora)));" +
               "User Id=<db-user>;Password=<db-password>;";

        /// <summary>
        /// This method checks if the database connection status.
        /// </summary>
        /// <returns></returns>
        public int CheckConnection()
        {
            // Returns 1 only when Open succeeds and 0 on any exception, which is logged.
            int ret_val = 0;
            using (OracleConnection conn = new OracleConnection(connectionstring))
            {
                try
                {
                    conn.Open();
                    // Set only after Open returns, so a failed Open leaves the value at 0.
                    ret_val = 1;
                    conn.Close();
                }
                catch (Exception ex)
                {
                    obj_log.WriteApplicationLog("DB", "DBConnection", "CheckConnection", "Exception : " + ex.ToString());
                    ret_val = 0;
                }
            }
            return ret_val;
        }

        /// <summary>
        /// This method return the datasets from the requested table based on the input parameters
        /// </summary>
        /// <param name="ProcName">Procedure Name</param>
        /// <param name="parameters">Required Parameters to get the data.</param>
        /// <returns></returns>
        public System.Data.DataSet GetData(string ProcName, params string[] parameters)
        {
            OracleCommand myCmd = new OracleCommand();
            OracleDataAdapter OraAdap = null;
            DataSet dsOra = new DataSet();
            // The arguments are read as name/value pairs. For example, ("P_A","1","P_B","2") adds
            // P_A=1 and P_B=2. With an odd count no pairs are added at all, and the procedure is
            // still called with P_OUT alone.
            if (parameters.Length % 2 == 0)
            {
                for (int N = 0; N < parameters.Length; N += 2)
                {
                    myCmd.Parameters.AddWithValue(parameters[N], parameters[N + 1]);
                }
            }
            // Added after the input pairs. The procedure must expose an output ref cursor named
            // P_OUT, whose rows Fill reads into a table.
            myCmd.Parameters.Add("P_OUT", OracleType.Cursor).Direction = ParameterDirection.Output;
            using (OracleConnection conn = new OracleConnection(connectionstring))
            {
                try
                {
                    conn.Open();
                    myCmd.CommandType = CommandType.StoredProcedure;
                    myCmd.CommandText = ProcName;
                    myCmd.Connection = conn;
                    // Convert.ToInt32 turns a missing CommandTimeOut setting (null) into 0. A
                    // non-numeric value throws FormatException, which the catch block logs.
                    myCmd.CommandTimeout = Convert.ToInt32(ConfigurationManager.AppSettings["CommandTimeOut"]);
                    OraAdap = new OracleDataAdapter(myCmd);
                    // Fill runs the procedure and copies the cursor's rows into dsOra.
                    OraAdap.Fill(dsOra);
                    conn.Close();
                }
                catch (Exception ex)
                {
                    // On failure the exception is logged and a DataSet with no tables is returned.
                    obj_log.WriteApplicationLog("DB", "DBConnection", ProcName, "Exception : " + ex.ToString());
                    // The command and adapter are disposed only on this failure path.
                    myCmd.Dispose();
                    if (OraAdap != null)
                    {
                        OraAdap.Dispose();
                    }
                }
            }
            // On failure this is the DataSet with no tables, so callers must check Tables.Count
            // before reading rows.
            return dsOra;
        }

        /// <summary>
        /// This methods save the transaction details based on the input parameters in db
        /// </summary>
        /// <param name="ObjParams"></param>
        /// <returns></returns>
        public int SaveData(ResponsePay.SQLConnection.DBparams ObjParams)
        {
            // Stays 0 only if nothing replaces it. Success sets it to the procedure's P_OUT value
            // and failure sets it to -1.
            int ret_val = 0;
            OracleCommand myCmd = new OracleCommand();
            // Each input is bound by name, and a null property is sent as the text NA. The
            // procedure therefore always receives a value for each of the eighteen inputs.
            myCmd.Parameters.Add("P_TXNID", OracleType.VarChar).Value = (ObjParams.P_TXNID == null ? "NA" : ObjParams.P_TXNID);
            myCmd.Parameters.Add("P_TYPE", OracleType.VarChar).Value = (ObjParams.P_TYPE == null ? "NA" : ObjParams.P_TYPE);
            myCmd.Parameters.Add("P_RESP_CODE", OracleType.VarChar).Value = (ObjParams.P_RESP_CODE == null ? "NA" : ObjParams.P_RESP_CODE);
            myCmd.Parameters.Add("P_RESP_RESULT", OracleType.VarChar).Value = (ObjParams.P_RESP_RESULT == null ? "NA" : ObjParams.P_RESP_RESULT);
            myCmd.Parameters.Add("P_RESP_TS", OracleType.VarChar).Value = (ObjParams.P_RESP_TS == null ? "NA" : ObjParams.P_RESP_TS);
            myCmd.Parameters.Add("P_RESP_FARE_TYPE", OracleType.VarChar).Value = (ObjParams.P_RESP_FARE_TYPE == null ? "NA" : ObjParams.P_RESP_FARE_TYPE);
            myCmd.Parameters.Add("P_RESP_TOLL_FARE", OracleType.VarChar).Value = (ObjParams.P_RESP_TOLL_FARE == null ? "NA" : ObjParams.P_RESP_TOLL_FARE);
            myCmd.Parameters.Add("P_RESP_APPR_NUM", OracleType.VarChar).Value = (ObjParams.P_RESP_APPR_NUM == null ? "NA" : ObjParams.P_RESP_APPR_NUM);
            myCmd.Parameters.Add("P_RESP_ERROR_CODE", OracleType.VarChar).Value = (ObjParams.P_RESP_ERROR_CODE == null ? "NA" : ObjParams.P_RESP_ERROR_CODE);
            myCmd.Parameters.Add("P_RESP_SETT_CURR", OracleType.VarChar).Value = (ObjParams.P_RESP_SETT_CURR == null ? "NA" : ObjParams.P_RESP_SETT_CURR);
            myCmd.Parameters.Add("P_RESP_TID", OracleType.VarChar).Value = (ObjParams.P_RESP_TID == null ? "NA" : ObjParams.P_RESP_TID);
            myCmd.Parameters.Add("P_RESP_TAGID", OracleType.VarChar).Value = (ObjParams.P_RESP_TAGID == null ? "NA" : ObjParams.P_RESP_TAGID);
            myCmd.Parameters.Add("P_RESP_VEHICLE_CLASS", OracleType.VarChar).Value = (ObjParams.P_RESP_VEHICLE_CLASS == null ? "NA" : ObjParams.P_RESP_VEHICLE_CLASS);
            myCmd.Parameters.Add("P_RESP_REG_NUMBER", OracleType.VarChar).Value = (ObjParams.P_RESP_REG_NUMBER == null ? "NA" : ObjParams.P_RESP_REG_NUMBER);
            myCmd.Parameters.Add("P_RESP_COMM_VEHICLE", OracleType.VarChar).Value = (ObjParams.P_RESP_COMM_VEHICLE == null ? "NA" : ObjParams.P_RESP_COMM_VEHICLE);
            // Only the XML payload is bound as LongVarChar, so it can exceed the VarChar size
            // limit.
            myCmd.Parameters.Add("P_RESP_PAY_XML", OracleType.LongVarChar).Value = (ObjParams.P_RESP_PAY_XML == null ? "NA" : ObjParams.P_RESP_PAY_XML);
            myCmd.Parameters.Add("P_RESP_PAY_ACK", OracleType.VarChar).Value = (ObjParams.P_RESP_PAY_ACK == null ? "NA" : ObjParams.P_RESP_PAY_ACK);
            myCmd.Parameters.Add("P_HTTP_CODE", OracleType.VarChar).Value = (ObjParams.P_HTTP_CODE == null ? "NA" : ObjParams.P_HTTP_CODE);
            // A numeric output that the procedure sets and that becomes the return value.
            myCmd.Parameters.Add("P_OUT", OracleType.Number).Direction = ParameterDirection.Output;
            using (OracleConnection conn = new OracleConnection(connectionstring))
            {
                try
                {
                    conn.Open();
                    myCmd.CommandType = CommandType.StoredProcedure;
                    // The procedure name is fixed, unlike GetData, which takes the name from its
                    // caller.
                    myCmd.CommandText = "SP_UPD_PLAZA_REQPAY_RESP";
                    myCmd.Connection = conn;
                    myCmd.CommandTimeout = Convert.ToInt32(ConfigurationManager.AppSettings["CommandTimeOut"]);
                    myCmd.ExecuteNonQuery();
                    // Read only after ExecuteNonQuery returns. If P_OUT comes back as DBNull,
                    // Convert.ToInt32 throws InvalidCastException and the method returns -1.
                    ret_val = Convert.ToInt32(myCmd.Parameters["P_OUT"].Value);
                    conn.Close();
                }
                catch (Exception ex)
                {
                    // The log entry is tagged with the class name ClsGenerateRespPay and the
                    // procedure name rather than the method name.
                    obj_log.WriteApplicationLog("DB", "ClsGenerateRespPay", "SP_UPD_PLAZA_REQPAY_RESP", "Exception : " + ex.ToString());
                    myCmd.Dispose();
                    // -1 marks an exception caught here, as distinct from a status returned
                    // through P_OUT.
                    ret_val = -1;
                }
            }
            return ret_val;
        }
    }
}
