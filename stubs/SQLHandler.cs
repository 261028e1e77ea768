// Stand-in for the host CMS's SQLHandler, which is not served anywhere: it holds only the members
// that GalleryDataProvider calls, and runs each stored procedure on MariaDB through MySqlConnector.
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using MySqlConnector;

namespace SageFrame.Web.Utilities
{
    public class SQLHandler
    {
        private static readonly string ConnectionString = Environment.GetEnvironmentVariable("GALLERY_CONNECTION")
            ?? "Server=localhost;Database=dbo;User ID=gallery;Password=gallery";

        public int ExecuteNonQuery(string procedure, List<KeyValuePair<string, object>> parms, string outputParameterName)
        {
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = CreateCommand(connection, procedure, parms))
            {
                MySqlParameter output = command.Parameters.Add(outputParameterName, MySqlDbType.Int32);
                output.Direction = ParameterDirection.Output;
                command.ExecuteNonQuery();
                return Convert.ToInt32(output.Value);
            }
        }

        public void ExecuteNonQuery(string procedure, List<KeyValuePair<string, object>> parms)
        {
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = CreateCommand(connection, procedure, parms))
            {
                command.ExecuteNonQuery();
            }
        }

        public T ExecuteAsObject<T>(string procedure, List<KeyValuePair<string, object>> parms) where T : class, new()
        {
            List<T> rows = ExecuteAsList<T>(procedure, parms);
            return rows.Count > 0 ? rows[0] : null;
        }

        public List<T> ExecuteAsList<T>(string procedure, List<KeyValuePair<string, object>> parms) where T : new()
        {
            List<T> rows = new List<T>();
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = CreateCommand(connection, procedure, parms))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    T row = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                        if (property != null && !reader.IsDBNull(i))
                        {
                            property.SetValue(row, Convert.ChangeType(reader.GetValue(i), property.PropertyType));
                        }
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        // "[dbo].[name]" becomes "dbo.name"; every value travels as a parameter bound by its name.
        private static MySqlCommand CreateCommand(MySqlConnection connection, string procedure, List<KeyValuePair<string, object>> parms)
        {
            MySqlCommand command = new MySqlCommand(procedure.Replace("[", "").Replace("]", ""), connection);
            command.CommandType = CommandType.StoredProcedure;
            foreach (KeyValuePair<string, object> parm in parms)
            {
                command.Parameters.AddWithValue(parm.Key, parm.Value);
            }
            return command;
        }
    }
}
