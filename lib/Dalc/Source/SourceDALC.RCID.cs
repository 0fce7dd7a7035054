/*
 * Reads and writes a source's registration card number (RCID), which may be stored in either the
 * SourceSB or the SourceIP table. Both methods address the two tables by the same Id, so the
 * caller never needs to know which table holds the source.
 */
using System;
using System.Linq;
using DataService;

namespace Dalc
{
    public partial class SourceDALC
    {
        /// <summary>
        /// Номер регистрационной карты источника (0, если источника нет)
        /// </summary>
        public int GetRCID(Guid _sourceId)
        {
            var command = new DataCommand
            {
                CommandText = "SELECT [RCID] FROM [dbo].[SourceSB] WHERE [Id] = @id UNION ALL SELECT [RCID] FROM [dbo].[SourceIP] WHERE [Id] = @id"
            };
            command.Parameters.AddWithValue("@id", _sourceId);
            // The UNION ALL returns at most one row per table. FirstOrDefault takes the first RCID
            // found, or 0 when neither table has the Id.
            return CTIDALC.Query(command).Select(x => Convert.ToInt32(x["RCID"])).FirstOrDefault();
        }

        /// <summary>
        /// Задает номер регистрационной карты источника
        /// </summary>
        public void SetRCID(Guid _sourceId, int _rcid)
        {
            var command = new DataCommand
            {
                CommandText = "UPDATE [dbo].[SourceSB] SET [RCID] = @rcid WHERE [Id] = @id; UPDATE [dbo].[SourceIP] SET [RCID] = @rcid WHERE [Id] = @id"
            };
            command.Parameters.AddWithValue("@id", _sourceId);
            command.Parameters.AddWithValue("@rcid", _rcid);
            // Both UPDATE statements run in one call. An Id found in neither table changes nothing
            // and raises no error.
            using (DataClient.DataServiceClient serviceClient = DataClient.DataServiceClient.Create())
                serviceClient.ExecuteNonQuery(command);
        }
    }
}
