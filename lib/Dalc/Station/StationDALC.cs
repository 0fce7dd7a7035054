/*
 * Reads recording stations and one server setting, using one DataServiceClient per call.
 * GetAllStations maps each non-deleted [dbo].[Station] row to a Station, sorted by name, and uses
 * Read so optional or NULL columns do not break the mapping. IsJobServerRegistered checks the
 * server's event scheduler variable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataClient;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Доступ к станциям записи
    /// </summary>
    public class StationDALC
    {
        public static StationDALC Instance
        {
            get { return BasicDalc<StationDALC>.Instance; }
        }

        /// <summary>
        /// Все неудаленные станции
        /// </summary>
        public Station[] GetAllStations()
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT * FROM [dbo].[Station] WHERE [IsDeleted] = 0 ORDER BY [Name]",
                    CommandType = CommandType.Text
                };
                // SELECT * returns whatever columns the table has, which is why the optional ones
                // go through Read instead of direct indexing.
                DataSet ds = serviceClient.ExecuteQuery(command);

                var result = new List<Station>();
                if (ds.Tables.Count > 0)
                {
                    DataTable table = ds.Tables[0];
                    foreach (DataRow row in table.Rows)
                    {
                        // Id is parsed from its text form, and a NULL Name throws on the string
                        // cast. A missing or NULL InstalledModules falls back to 0, and a missing
                        // or NULL RaidInstalled falls back to false.
                        result.Add(new Station
                        {
                            StationID = new Guid(row["Id"].ToString()),
                            StationName = (string)row["Name"],
                            Address = Read<string>(row, "Address"),
                            InstalledModules = Convert.ToUInt32(Read<object>(row, "InstalledModules") ?? 0),
                            RaidInstalled = Convert.ToBoolean(Read<object>(row, "RaidInstalled") ?? false),
                        });
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Работает ли на сервере базы данных планировщик заданий
        /// </summary>
        public bool IsJobServerRegistered()
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT @@event_scheduler",
                    CommandType = CommandType.Text
                };
                DataSet ds = serviceClient.ExecuteQuery(command);
                // True only if a row came back and its value reads ON, ignoring case; any other
                // value, such as OFF, gives false.
                return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0
                    && string.Equals(Convert.ToString(ds.Tables[0].Rows[0][0]), "ON", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Returns default(T) when the column is absent or NULL; otherwise it casts the stored
        /// value, which throws if its type is not T.
        /// </summary>
        private static T Read<T>(DataRow _row, string _column)
        {
            if (!_row.Table.Columns.Contains(_column) || _row[_column] == DBNull.Value)
                return default(T);
            return (T)_row[_column];
        }
    }
}
