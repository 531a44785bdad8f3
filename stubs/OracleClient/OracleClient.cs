// Stand-in for System.Data.OracleClient: no Oracle server or Oracle native client can be had here.
// It keeps the namespace and only the members DBConnection calls, and hands the work on to MySqlConnector
// and a MariaDB server (stubs/start-db.sh) whose procedures are written in its Oracle mode.
// MariaDB has no REF CURSOR: an output parameter of type Cursor is not sent, and the procedure's result set
// stands for it.
using System;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public enum OracleType
    {
        Cursor,
        LongVarChar,
        Number,
        VarChar
    }

    public class OracleParameter
    {
        public string ParameterName { get; set; }
        public OracleType OracleType { get; set; }
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    }

    public class OracleParameterCollection : Collections.ObjectModel.KeyedCollection<string, OracleParameter>
    {
        public OracleParameterCollection() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        protected override string GetKeyForItem(OracleParameter item)
        {
            return item.ParameterName;
        }

        public OracleParameter Add(string parameterName, OracleType dataType)
        {
            var parameter = new OracleParameter { ParameterName = parameterName, OracleType = dataType };
            Add(parameter);
            return parameter;
        }

        public OracleParameter AddWithValue(string parameterName, object value)
        {
            // Every parameter added this way is typed VarChar whatever its value, unlike
            // System.Data.OracleClient, which infers the OracleType from the value it is given.
            OracleParameter parameter = Add(parameterName, OracleType.VarChar);
            parameter.Value = value;
            return parameter;
        }
    }

    public class OracleConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        /// <summary>Takes HOST, PORT and SERVICE_NAME (as the database), User Id and Password from an Oracle connection string.</summary>
        public OracleConnection(string connectionString)
        {
            // A key missing from the connection string gives an empty string here; for PORT that
            // empty string makes uint.Parse throw a FormatException in the constructor.
            Func<string, string> part = pattern => Regex.Match(connectionString, pattern, RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            Inner = new MySqlConnection(new MySqlConnectionStringBuilder
            {
                Server = part(@"\(HOST=([^)]*)\)"),
                Port = uint.Parse(part(@"\(PORT=(\d+)\)")),
                Database = part(@"\(SERVICE_NAME=([^)]*)\)"),
                UserID = part(@"User Id=([^;]*)"),
                Password = part(@"Password=([^;]*)")
            }.ConnectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class OracleCommand : IDisposable
    {
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();
        public CommandType CommandType { get; set; } = CommandType.Text;
        public string CommandText { get; set; }
        public OracleConnection Connection { get; set; }
        public int CommandTimeout { get; set; } = 30;

        internal MySqlCommand ToMySql()
        {
            var command = new MySqlCommand(CommandText, Connection.Inner) { CommandType = CommandType, CommandTimeout = CommandTimeout };
            foreach (OracleParameter parameter in Parameters)
            {
                if (parameter.OracleType != OracleType.Cursor)
                {
                    command.Parameters.Add(new MySqlParameter(parameter.ParameterName, parameter.Value ?? DBNull.Value) { Direction = parameter.Direction });
                }
            }
            return command;
        }

        public int ExecuteNonQuery()
        {
            using (MySqlCommand command = ToMySql())
            {
                int rows = command.ExecuteNonQuery();
                foreach (MySqlParameter parameter in command.Parameters)
                {
                    if (parameter.Direction != ParameterDirection.Input)
                    {
                        Parameters[parameter.ParameterName].Value = parameter.Value;
                    }
                }
                return rows;
            }
        }

        /// <summary>
        /// Does nothing in this stub, unlike the real OracleCommand, whose Dispose releases the
        /// command's resources; here each MySqlCommand is made and disposed inside ExecuteNonQuery
        /// or Fill.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class OracleDataAdapter : IDisposable
    {
        private readonly OracleCommand selectCommand;

        public OracleDataAdapter(OracleCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            using (MySqlCommand command = selectCommand.ToMySql())
            {
                return new MySqlDataAdapter(command).Fill(dataSet);
            }
        }

        public void Dispose()
        {
        }
    }
}
