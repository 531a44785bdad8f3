using System;
using System.Data;
using System.IO;
using HeartBeat.SQLConnection;
using MySqlConnector;
using ResponsePay.SQLConnection;
using Xunit;

namespace Tests
{
    /// <summary>DBConnection against the Oracle stand-in started by stubs/start-db.sh.</summary>
    public class DBConnectionTests : IDisposable
    {
        /// <summary>
        /// The same path ClsMaintainLog builds when the caller names the folder "DB".
        /// </summary>
        static readonly string LogFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB");
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each test's rows can be found and
        /// deleted without touching another test's rows.
        /// </summary>
        readonly string txnId = Guid.NewGuid().ToString("N");
        readonly DBConnection db = new DBConnection();

        /// <summary>Runs SQL in the stand-in's Oracle mode, as the test's own setup.</summary>
        static void Execute(string sql, string txnId)
        {
            // Oracle mode is switched on in the same command so the Oracle-syntax procedure text
            // (VARCHAR2, AS BEGIN … END) is accepted.
            using (var conn = new MySqlConnection("Server=127.0.0.1;Port=1521;Database=ora;User ID=<db-user>;Password=<db-password>"))
            using (var cmd = new MySqlCommand("SET sql_mode = 'ORACLE'; " + sql, conn))
            {
                // Bound on every call, even when the SQL has no @txnId, as in CREATE PROCEDURE.
                cmd.Parameters.AddWithValue("@txnId", txnId);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        static string TodaysLog()
        {
            // Uses the Log_yyyyMMdd.txt name that ClsMaintainLog writes, so a test that runs
            // across midnight reads the wrong day's file.
            return File.ReadAllText(Path.Combine(LogFolder, $"Log_{DateTime.Now:yyyyMMdd}.txt"));
        }

        [Fact]
        public void CheckConnectionGivesOneWhenTheDatabaseOpens()
        {
            Assert.Equal(1, db.CheckConnection());
        }

        [Fact]
        public void SaveDataStoresTheRowWithNullsAsNaAndGetDataReadsItBack()
        {
            Execute(@"CREATE OR REPLACE PROCEDURE SP_TEST_GET_RESP (P_TXNID IN VARCHAR2) AS
                      BEGIN SELECT TXNID, RESP_CODE, HTTP_CODE FROM PLAZA_REQPAY_RESP WHERE TXNID = P_TXNID; END;", txnId);

            Assert.Equal(1, db.SaveData(new DBparams { P_TXNID = txnId, P_RESP_CODE = "000", P_RESP_PAY_XML = "<RespPay/>" }));

            DataTable rows = db.GetData("SP_TEST_GET_RESP", "P_TXNID", txnId).Tables[0];
            // Assert.Single returns the one element as object, hence the cast.
            DataRow row = (DataRow)Assert.Single(rows.Rows);
            Assert.Equal("000", row["RESP_CODE"]);
            // HTTP_CODE was never set on DBparams, so this checks that an unset field is stored as
            // "NA".
            Assert.Equal("NA", row["HTTP_CODE"]);
        }

        [Fact]
        public void SaveDataOnADatabaseErrorGivesMinusOneAndLogs()
        {
            // Longer than the TXNID column, which the database refuses.
            Assert.Equal(-1, db.SaveData(new DBparams { P_TXNID = new string('9', 60) }));
            Assert.Contains("SP_UPD_PLAZA_REQPAY_RESP", TodaysLog());
        }

        [Fact]
        public void GetDataOnAnUnknownProcedureGivesAnEmptyDataSetAndLogs()
        {
            // A failing procedure gives a DataSet with no tables at all, not an empty table.
            Assert.Empty(db.GetData("SP_NO_SUCH_PROCEDURE", "P_TXNID", txnId).Tables);
            Assert.Contains("SP_NO_SUCH_PROCEDURE", TodaysLog());
            // An odd count binds nothing, and still ends in the call.
            Assert.Empty(db.GetData("SP_NO_SUCH_PROCEDURE", "P_TXNID").Tables);
        }

        public void Dispose()
        {
            Execute("DELETE FROM PLAZA_REQPAY_RESP WHERE TXNID = @txnId", txnId);
            if (Directory.Exists(LogFolder)) Directory.Delete(LogFolder, true);
        }
    }
}
