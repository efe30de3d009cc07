using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;



/// <summary>
/// Namespace for Data Access Layer
/// </summary>
namespace IxreTor.DAL
{
    /// <summary>
    /// Methods to manage connections, execute commands, 
    /// transaction handling and other database related operations.
    /// </summary>
    public class MDBHelper
    {
        /// <summary>
        /// All three fields are static, so every MDBHelper instance and every static call shares
        /// one connection and one command object.
        /// </summary>
        static string _ConnectionString;
        static OleDbConnection _Conn;
        static OleDbCommand _cmd;

        /// <summary>
        /// Overwrites the shared connection string and connection for all callers, not just this
        /// instance.
        /// </summary>
        public MDBHelper(string ConnectionString)
        {
            _ConnectionString = ConnectionString;
            _Conn = new OleDbConnection(_ConnectionString);
        }

        ///<summary>
        ///To Open  DB Connection
        ///</summary>
        /// <param name="connectionString">Connection string to use</param>
        private static void OpenDBConnection(string connectionString)
        {
            try
            {
                // A null connection is recreated from the argument, but an existing connection is
                // reused even if the argument names a different database.
                if (_Conn == null)
                {
                    _Conn = new OleDbConnection(connectionString);
                    _Conn.Open();
                }
                // Only a Closed state triggers Open; a connection in any other state is used as it
                // stands.
                if (_Conn.State == System.Data.ConnectionState.Closed)
                {
                    _Conn.Open();
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }

        }

        ///<summary>
        ///To Set The Values For Command Object
        ///</summary>
        /// <param name="connection">OleDbConnection on which Command has to be Executed</param>
        /// <param name="commandType">Type of Command : Eg Text,StoredProcedure</param>
        /// <param name="commandText">CommandText, name of the procedure, or the format String to use</param>
        private static void AssignValuesToCommand(OleDbConnection connection, CommandType commandType, string commandText)
        {
            try
            {
                // The command is created lazily and reused until a public Execute method sets it
                // back to null.
                if (_cmd == null) _cmd = new OleDbCommand();

                //Command Should Always Have a Connection
                _cmd.Connection = connection;

                //Indicates or specifies how the Command Text property is interpreted
                _cmd.CommandType = commandType;

                //The Query String
                _cmd.CommandText = commandText;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        ///<summary>
        ///Close OleDbConnection
        ///</summary>
        private static void CloseDBConnection()
        {
            try
            {
                // Nulling the connection after Close makes the next OpenDBConnection build a fresh
                // one from its argument.
                _Conn.Close();
                _Conn = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        ///<summary>
        ///To Execute Scalar :This Returns an value(1x1)
        ///</summary>
        /// <param name="connectionString">Connection String to use</param>
        /// <param name="commandType">Type of Command : Eg Text,StoredProcedure</param>
        /// <param name="commandText">CommandText, name of the procedure, or the format String to use</param>
        internal static Object ExecuteScalar(string connectionString, CommandType commandType, string commandText)
        {
            // The connection is closed and _cmd reset even when the command throws, so the next
            // call opens its own database file.
            try
            {
                OpenDBConnection(connectionString);
                AssignValuesToCommand(_Conn, commandType, commandText);
                // Returns the first column of the first row, or null when the result set is empty.
                return _cmd.ExecuteScalar();
            }
            finally
            {
                CloseDBConnection();
                _cmd = null;
            }
        }

        ///<summary>
        ///To ExecuteNonQuery this Returns an Int
        ///</summary>
        /// <param name="connectionString">Connection String to use</param>
        /// <param name="commandType">Type of Command : Eg Text,StoredProcedure </param>
        /// <param name="commandText">CommandText, name of the procedure, or the format String to use</param>
        internal static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
        {
            try
            {
                OpenDBConnection(connectionString);
                AssignValuesToCommand(_Conn, commandType, commandText);
                // For a SELECT statement ExecuteNonQuery returns -1 rather than a row count.
                return _cmd.ExecuteNonQuery();
            }
            finally
            {
                CloseDBConnection();
                _cmd = null;
            }
        }

        ///<summary>
        ///To Execute Dataset i.e. Returns DataSet
        ///</summary>
        /// <param name="connectionString">Connection String to use</param>
        /// <param name="commandType">Type of Command : Eg Text,StoredProcedure </param>
        /// <param name="commandText">CommandText, name of the procedure, or the format String to use</param>
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            try
            {
                OpenDBConnection(connectionString);
                AssignValuesToCommand(_Conn, commandType, commandText);
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(_cmd))
                {
                    DataSet ds = new DataSet();
                    // Fill runs against the connection opened above, so the adapter leaves it open
                    // and CloseDBConnection closes it afterwards, also when Fill throws.
                    adapter.Fill(ds);
                    return ds;
                }
            }
            finally
            {
                CloseDBConnection();
                _cmd = null;
            }
        }
    }
}
