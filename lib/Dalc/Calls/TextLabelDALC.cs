/*
 * Stores operator text notes placed at positions on a call recording. TextLabelData is the row
 * shape. GetCallTextLabels reads the notes for one call sorted by Position, SetTextLabel upserts
 * one note by Id, and DeleteTextLabel removes one note. Both writers go through Execute, which
 * turns any failure into a logged false, while the reader lets exceptions reach the caller. The
 * reader uses ToGuid so that Guid columns are accepted either as Guid values or in their text
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataClient;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Текстовая метка оператора на записи вызова: текст в точке записи (Position, мс от начала)
    /// </summary>
    [Serializable]
    public class TextLabelData
    {
        /// <summary>
        /// Key of the note; SetTextLabel uses it to decide between updating and inserting.
        /// </summary>
        public Guid Id;
        public Guid CallId;
        public DateTime StartTime;
        public Guid UserId;
        public DateTime Modified;
        public string Description;
        /// <summary>
        /// Sort key for GetCallTextLabels; notes with the same Position come back in no fixed order
        /// relative to each other.
        /// </summary>
        public int Position;
    }

    /// <summary>
    /// Текстовые метки записей ([dbo].[TextLabel])
    /// </summary>
    public class TextLabelDALC : BasicDalc<TextLabelDALC>
    {
        private TextLabelDALC()
        {
        }

        /// <summary>
        /// Метки вызова по порядку положения
        /// </summary>
        public List<TextLabelData> GetCallTextLabels(Guid _callID)
        {
            // The command is built before the client opens, so the client is held only while the
            // query runs.
            var command = new DataCommand
            {
                CommandText = "SELECT [Id], [CallId], [StartTime], [UserId], [Modified], [Description], [Position] FROM [dbo].[TextLabel] WHERE [CallId] = @callId ORDER BY [Position]",
                CommandType = CommandType.Text
            };
            command.Parameters.AddWithValue("@callId", _callID);
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // A NULL Description becomes null through the as cast; a NULL in any other column
                // makes its conversion throw.
                return serviceClient.ExecuteQuery(command).Tables[0].Rows.Cast<DataRow>().Select(x => new TextLabelData
                    {
                        Id = ToGuid(x["Id"]),
                        CallId = ToGuid(x["CallId"]),
                        StartTime = Convert.ToDateTime(x["StartTime"]),
                        UserId = ToGuid(x["UserId"]),
                        Modified = Convert.ToDateTime(x["Modified"]),
                        Description = x["Description"] as string,
                        Position = Convert.ToInt32(x["Position"])
                    }).ToList();
            }
        }

        /// <summary>
        /// Добавляет или изменяет метку; false - не сохранена
        /// </summary>
        public bool SetTextLabel(TextLabelData _label)
        {
            // Update and conditional insert run in one batch. If a row with @id exists, the UPDATE
            // changes it and NOT EXISTS stops the INSERT; otherwise the UPDATE matches nothing and
            // the INSERT adds the row.
            var command = new DataCommand
            {
                CommandText = "UPDATE [dbo].[TextLabel] SET [CallId] = @callId, [StartTime] = @startTime, [UserId] = @userId, [Modified] = @modified, " +
                              "[Description] = @description, [Position] = @position WHERE [Id] = @id; " +
                              "INSERT INTO [dbo].[TextLabel] ([Id], [CallId], [StartTime], [UserId], [Modified], [Description], [Position]) " +
                              "SELECT @id, @callId, @startTime, @userId, @modified, @description, @position WHERE NOT EXISTS (SELECT 1 FROM [dbo].[TextLabel] WHERE [Id] = @id)",
                CommandType = CommandType.Text
            };
            command.Parameters.AddWithValue("@id", _label.Id);
            command.Parameters.AddWithValue("@callId", _label.CallId);
            command.Parameters.AddWithValue("@startTime", _label.StartTime);
            command.Parameters.AddWithValue("@userId", _label.UserId);
            command.Parameters.AddWithValue("@modified", _label.Modified);
            // A null Description is sent as DBNull.Value so that the column is stored as NULL.
            command.Parameters.AddWithValue("@description", (object)_label.Description ?? DBNull.Value);
            command.Parameters.AddWithValue("@position", _label.Position);
            return Execute(command);
        }

        /// <summary>
        /// Удаляет метку; false - не удалена
        /// </summary>
        public bool DeleteTextLabel(Guid _id)
        {
            var command = new DataCommand
            {
                CommandText = "DELETE FROM [dbo].[TextLabel] WHERE [Id] = @id",
                CommandType = CommandType.Text
            };
            command.Parameters.AddWithValue("@id", _id);
            // Deleting an Id that does not exist still returns true, because only an exception
            // produces false.
            return Execute(command);
        }

        /// <summary>
        /// Runs a write command on a new client and ignores the affected row count. Any exception,
        /// including a connection failure, is logged and reported as false.
        /// </summary>
        private static bool Execute(DataCommand _command)
        {
            try
            {
                using (DataServiceClient serviceClient = DataServiceClient.Create())
                    serviceClient.ExecuteNonQuery(_command);
                return true;
            }
            catch (Exception ex)
            {
                RALMEFEN.Utils.Log.Instance.Exception(ex).Error("TextLabelDALC: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns a Guid value as is, or parses the value's text; text that is not a Guid throws
        /// FormatException.
        /// </summary>
        private static Guid ToGuid(object _value)
        {
            return _value is Guid ? (Guid)_value : new Guid(Convert.ToString(_value));
        }
    }
}
