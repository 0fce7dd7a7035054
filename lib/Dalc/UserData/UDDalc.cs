/*
 * Stores key/value pairs per user in [dbo].[UserData], using one DataServiceClient per call.
 * GetUserData lists what a user can see under a key, SetUserData writes a record by its Id and
 * adds it when absent, and DeleteUserData removes one record by Id. The UserData class carries one
 * row between these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataClient;
using DataService;

namespace Dalc.UserData
{
    /// <summary>
    /// Данные пользователя в базе ([dbo].[UserData]): значение под ключом, свое или общее для всех
    /// </summary>
    public class UserData
    {
        /// <summary>
        /// Primary key of the row; SetUserData and DeleteUserData find the record by it.
        /// </summary>
        public Guid Id;
        public Guid UserId;
        public string Key;
        public string Value;
        /// <summary>
        /// When true, GetUserData returns the row to every user asking for the same Key, not only
        /// to its owner.
        /// </summary>
        public bool IsPublic;
    }

    /// <summary>
    /// Доступ к данным пользователей ([dbo].[UserData])
    /// </summary>
    public class UDDalc : BasicDalc<UDDalc>
    {
        /// <summary>
        /// Private, so outside code cannot create instances with new.
        /// </summary>
        private UDDalc()
        {
        }

        /// <summary>
        /// Данные под ключом: данные пользователя и общие данные остальных
        /// </summary>
        public List<UserData> GetUserData(Guid _userId, string _key)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // The result holds the user's own rows, public or not, plus the public rows of
                // other users, ordered by Id. For example, for key K a private row of user B is
                // left out for user A.
                var command = new DataCommand
                {
                    CommandText = "SELECT [Id], [UserId], [Key], [Value], [IsPublic] FROM [dbo].[UserData] " +
                                  "WHERE [Key] = @key AND ([UserId] = @userId OR [IsPublic] = 1) ORDER BY [Id]",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@key", _key);
                command.Parameters.AddWithValue("@userId", _userId);
                DataSet ds = serviceClient.ExecuteQuery(command);
                // A NULL Value becomes null; the other columns are cast directly, so a NULL in any
                // of them throws.
                return ds.Tables[0].Rows.Cast<DataRow>().Select(x => new UserData
                    {
                        Id = (Guid)x["Id"],
                        UserId = (Guid)x["UserId"],
                        Key = (string)x["Key"],
                        Value = x["Value"] as string,
                        IsPublic = Convert.ToBoolean(x["IsPublic"])
                    }).ToList();
            }
        }

        /// <summary>
        /// Записывает данные, добавляя их, если записи с этим Id еще нет
        /// </summary>
        public void SetUserData(UserData _data)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // The UPDATE runs first and the INSERT runs only when no row has this Id, so two
                // calls with the same Id leave one row. The update may also move a row to another
                // UserId or Key.
                var command = new DataCommand
                {
                    CommandText = "UPDATE [dbo].[UserData] SET [UserId] = @userId, [Key] = @key, [Value] = @value, [IsPublic] = @isPublic WHERE [Id] = @id; " +
                                  "INSERT INTO [dbo].[UserData] ([Id], [UserId], [Key], [Value], [IsPublic]) SELECT @id, @userId, @key, @value, @isPublic " +
                                  "WHERE NOT EXISTS (SELECT 1 FROM [dbo].[UserData] WHERE [Id] = @id)",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@id", _data.Id);
                command.Parameters.AddWithValue("@userId", _data.UserId);
                command.Parameters.AddWithValue("@key", _data.Key);
                command.Parameters.AddWithValue("@value", _data.Value);
                command.Parameters.AddWithValue("@isPublic", _data.IsPublic);
                serviceClient.ExecuteNonQuery(command);
            }
        }

        public void DeleteUserData(Guid _id)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "DELETE FROM [dbo].[UserData] WHERE [Id] = @id",
                    CommandType = CommandType.Text
                };
                // A missing Id matches no row, so the DELETE simply affects nothing.
                command.Parameters.AddWithValue("@id", _id);
                serviceClient.ExecuteNonQuery(command);
            }
        }
    }
}
