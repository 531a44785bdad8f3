/*
 * Carries the eighteen string inputs that SaveData binds to the stored procedure's parameters of
 * the same names. A property left null is sent as NA rather than as a database null, so an empty
 * string and null arrive at the procedure differently.
 */
namespace ResponsePay.SQLConnection
{
    /// <summary>
    /// This class contains the parameters required to save the response pay data in sql db thrugh the proceedure.
    /// </summary>
    public class DBparams
    {
        public string P_TXNID { get; set; }
        public string P_TYPE { get; set; }
        public string P_RESP_CODE { get; set; }
        public string P_RESP_RESULT { get; set; }
        public string P_RESP_TS { get; set; }
        public string P_RESP_FARE_TYPE { get; set; }
        public string P_RESP_TOLL_FARE { get; set; }
        public string P_RESP_APPR_NUM { get; set; }
        public string P_RESP_ERROR_CODE { get; set; }
        public string P_RESP_SETT_CURR { get; set; }
        public string P_RESP_TID { get; set; }
        public string P_RESP_TAGID { get; set; }
        public string P_RESP_VEHICLE_CLASS { get; set; }
        public string P_RESP_REG_NUMBER { get; set; }
        public string P_RESP_COMM_VEHICLE { get; set; }
        /// <summary>
        /// The only value SaveData binds as LongVarChar instead of VarChar.
        /// </summary>
        public string P_RESP_PAY_XML { get; set; }
        public string P_RESP_PAY_ACK { get; set; }
        public string P_HTTP_CODE { get; set; }
    }
}
