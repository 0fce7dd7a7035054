/*
 * Data access for recording sources, which live in two tables: SourceSB for sound-card channels
 * and SourceIP for IP sources. Both are presented as one Source type told apart by SourceType.
 * Reads build the same SELECT for each table and join them with UNION ALL. Writes choose the table
 * from SourceType. The constructor is private, so code outside the class cannot create it with
 * new.
 */
using System;
using System.Data;
using System.Linq;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Источники записи всех станций
    /// </summary>
    public partial class SourceDALC : BasicDalc<SourceDALC>
    {
        private SourceDALC()
        {
        }

        /// <summary>
        /// Все действующие источники: каналы звуковых плат (STANDARD) и IP-источники (nSbChannel)
        /// </summary>
        public Source[] GetSources()
        {
            // {0} becomes the numeric SourceType written as a literal column, and {1} becomes the
            // table name. The LEFT JOINs keep sources whose station, folder or gateway source is
            // missing, leaving those names null.
            const string select = "SELECT s.[Id], s.[Name], s.[ChannelId], s.[Address], s.[StationId], st.[Name] AS [StationName], " +
                                  "s.[FolderId], f.[Name] AS [FolderName], s.[GWSourceId], g.[Name] AS [GWSourceName], s.[RCID], {0} AS [SourceType] " +
                                  "FROM [dbo].[{1}] s LEFT JOIN [dbo].[Station] st ON st.[Id] = s.[StationId] " +
                                  "LEFT JOIN [dbo].[Folder] f ON f.[Id] = s.[FolderId] LEFT JOIN [dbo].[GWSource] g ON g.[Id] = s.[GWSourceId] " +
                                  "WHERE s.[IsDeleted] = 0";
            var command = new DataCommand
            {
                CommandText = string.Format(select, (int)Source.SOURCETYPE.STANDARD, "SourceSB") + " UNION ALL " +
                              string.Format(select, (int)Source.SOURCETYPE.nSbChannel, "SourceIP") + " ORDER BY [Name]"
            };
            return CTIDALC.Query(command).Select(x => new Source
                {
                    SourceID = CTIDALC.ToGuid(x["Id"]),
                    Name = x["Name"] as string,
                    ChannelID = x["ChannelId"] == DBNull.Value ? 0 : Convert.ToInt32(x["ChannelId"]),
                    Address = x["Address"] as string,
                    StationID = CTIDALC.ToGuid(x["StationId"]),
                    StationName = x["StationName"] as string,
                    FolderID = CTIDALC.ToGuid(x["FolderId"]),
                    FolderName = x["FolderName"] as string,
                    GWSourceID = CTIDALC.ToGuid(x["GWSourceId"]),
                    GWSourceName = x["GWSourceName"] as string,
                    PrevRCID = Convert.ToInt32(x["RCID"]),
                    SourceType = (Source.SOURCETYPE)Convert.ToInt32(x["SourceType"])
                }).ToArray();
        }
    
        /// <summary>
        /// Сохраняет имя и папку источника; папка с новым идентификатором заводится на станции источника
        /// </summary>
        public void UpdateSourceAndFolders(Source _source, Guid _oldFolderID)
        {
            var command = new DataCommand
            {
                CommandText = (_source.FolderID != _oldFolderID
                                   ? "INSERT INTO [dbo].[Folder] ([Id], [StationId], [Name]) SELECT @folderId, @stationId, @folderName " +
                                     "WHERE NOT EXISTS (SELECT 1 FROM [dbo].[Folder] WHERE [Id] = @folderId); "
                                   : string.Empty) +
                              string.Format("UPDATE [dbo].[{0}] SET [Name] = @name, [FolderId] = @folderId WHERE [Id] = @id",
                                            _source.SourceType == Source.SOURCETYPE.nSbChannel ? "SourceIP" : "SourceSB")
            };
            command.Parameters.AddWithValue("@id", _source.SourceID);
            command.Parameters.AddWithValue("@name", _source.Name);
            command.Parameters.AddWithValue("@folderId", _source.FolderID);
            // @folderName and @stationId are bound even when the command text has no INSERT part.
            command.Parameters.AddWithValue("@folderName", _source.FolderName);
            command.Parameters.AddWithValue("@stationId", _source.StationID);
            using (DataClient.DataServiceClient serviceClient = DataClient.DataServiceClient.Create())
                serviceClient.ExecuteNonQuery(command);
        }
    }
}
