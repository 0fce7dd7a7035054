/*
 * Reads and writes key/value rows of the Constants table and checks one database server setting.
 * GetConstant returns the stored value or null. SetConstant tries an update and inserts the key
 * when no row matched. IsCLREnabled reads the CLR option from sys.configurations. Each call opens
 * and disposes its own client.
 */
using System;
using System.Data;
using DataClient;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Константы базы данных ([dbo].[Constants]) и настройки сервера
    /// </summary>
    public static class ConstantsDalc
    {
        /// <summary>
        /// Значение константы или null, если ее нет
        /// </summary>
        public static string GetConstant(string _key)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT [Value] FROM [dbo].[Constants] WHERE [Key] = @key",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@key", _key);

                DataSet ds = serviceClient.ExecuteQuery(command);
                // Null is returned both when the key has no row and when its Value is NULL, so
                // callers cannot tell the two cases apart.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
                    return (string)ds.Tables[0].Rows[0][0];
                return null;
            }
        }

        /// <summary>
        /// Записывает константу, добавляя ее, если ее еще нет
        /// </summary>
        public static void SetConstant(string _key, string _value)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "UPDATE [dbo].[Constants] SET [Value] = @value WHERE [Key] = @key",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@key", _key);
                command.Parameters.AddWithValue("@value", _value);

                // If no rows were affected, the key is missing, so the same command and parameters
                // are reused for the INSERT.
                if (serviceClient.ExecuteNonQuery(command) == 0)
                {
                    command.CommandText = "INSERT INTO [dbo].[Constants] ([Key], [Value]) VALUES (@key, @value)";
                    serviceClient.ExecuteNonQuery(command);
                }
            }
        }

        /// <summary>
        /// Включена ли на сервере базы данных среда CLR
        /// </summary>
        public static bool IsCLREnabled()
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT [value_in_use] FROM [sys].[configurations] WHERE [name] = @name",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@name", "clr enabled");

                DataSet ds = serviceClient.ExecuteQuery(command);
                // value_in_use is the value the server is currently running with. Only 1 counts as
                // enabled, and a missing row gives false.
                return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && Convert.ToInt32(ds.Tables[0].Rows[0][0]) == 1;
            }
        }
    }
}
