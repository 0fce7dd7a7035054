/*
 * Loads and saves the four phone black/white lists together with their shared settings row through
 * a DataServiceClient. GetBWList reads the settings row with ID 1 and all list rows in one
 * two-statement query, and stamps every list with that row's TimeStamp. SetBWList uses the stamp
 * as an optimistic check: it writes only if nobody has saved since the pool was read, then
 * replaces every stored list row with the pool's contents. The expected order is to read with
 * GetBWList, edit the pool, then pass it back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataClient;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Черные и белые списки номеров ([dbo].[BWList]) и их настройки ([dbo].[BWListSettings])
    /// </summary>
    public static class BwListExDALC
    {
        /// <summary>
        /// Читает все четыре списка и настройки
        /// </summary>
        public static void GetBWList(out BWListPool _pool, out bool _isBlackListPriority, out bool _waitForSmdrData, out bool _isBWListEnabled)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT [IsBlackListPriority], [WaitForSmdrData], [IsEnabled], [TimeStamp] FROM [dbo].[BWListSettings] WHERE [ID] = 1; " +
                                  "SELECT [ListKind], [PhoneMask], [ListType] FROM [dbo].[BWList] ORDER BY [ListKind], [PhoneMask]",
                    CommandType = CommandType.Text
                };
                DataSet ds = serviceClient.ExecuteQuery(command);

                // Rows[0] throws when the settings row with ID 1 is missing, so that row must
                // exist.
                DataRow settings = ds.Tables[0].Rows[0];
                _isBlackListPriority = Convert.ToBoolean(settings["IsBlackListPriority"]);
                _waitForSmdrData = Convert.ToBoolean(settings["WaitForSmdrData"]);
                _isBWListEnabled = Convert.ToBoolean(settings["IsEnabled"]);
                int timeStamp = Convert.ToInt32(settings["TimeStamp"]);

                // ListKind is used as the array index, so stored kinds must be 0 to 3; any other
                // value throws when lists is indexed.
                var lists = new List<BWListItem>[4];
                for (int i = 0; i < lists.Length; i++)
                    lists[i] = new List<BWListItem>();
                foreach (DataRow row in ds.Tables[1].Rows)
                    lists[Convert.ToInt32(row["ListKind"])].Add(new BWListItem((string)row["PhoneMask"], (PhoneNumList)Convert.ToInt32(row["ListType"])));

                // All four lists get the same TimeStamp, which is why SetBWList can check just one
                // of them.
                _pool = new BWListPool(new BWPhoneList(lists[0], timeStamp), new BWPhoneList(lists[1], timeStamp),
                                       new BWPhoneList(lists[2], timeStamp), new BWPhoneList(lists[3], timeStamp));
            }
        }

        /// <summary>
        /// Записывает списки и настройки. false - списки изменены другим пользователем после того, как
        /// _pool был прочитан
        /// </summary>
        public static bool SetBWList(BWListPool _pool, bool _isBlackListPriority, bool _waitForSmdrData, bool _isBWListEnabled)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "UPDATE [dbo].[BWListSettings] SET [IsBlackListPriority] = @priority, [WaitForSmdrData] = @wait, " +
                                  "[IsEnabled] = @enabled, [TimeStamp] = [TimeStamp] + 1 WHERE [ID] = 1 AND [TimeStamp] = @timeStamp",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@priority", _isBlackListPriority);
                command.Parameters.AddWithValue("@wait", _waitForSmdrData);
                command.Parameters.AddWithValue("@enabled", _isBWListEnabled);
                // The UPDATE matches only while the stored stamp equals the one read: for example,
                // a read at 5 and a save move it to 6, and a second editor still holding 5 then
                // updates zero rows and gets false.
                command.Parameters.AddWithValue("@timeStamp", _pool.InboundNearList.TimeStamp);
                if (serviceClient.ExecuteNonQuery(command) == 0)
                    return false;

                // The lists are replaced wholesale: all old rows are deleted and each item is
                // inserted again.
                serviceClient.ExecuteNonQuery(new DataCommand { CommandText = "DELETE FROM [dbo].[BWList]", CommandType = CommandType.Text });
                BWPhoneList[] lists = _pool.Lists;
                for (int kind = 0; kind < lists.Length; kind++)
                {
                    foreach (BWListItem item in lists[kind].BWList)
                    {
                        var insert = new DataCommand
                        {
                            CommandText = "INSERT INTO [dbo].[BWList] ([ListKind], [PhoneMask], [ListType]) VALUES (@kind, @mask, @type)",
                            CommandType = CommandType.Text
                        };
                        // The kind written is the item's list index in _pool.Lists, which
                        // GetBWList uses to put the row back into the same list.
                        insert.Parameters.AddWithValue("@kind", kind);
                        insert.Parameters.AddWithValue("@mask", item.PhoneMask);
                        insert.Parameters.AddWithValue("@type", (int)item.ListType);
                        serviceClient.ExecuteNonQuery(insert);
                    }
                }
                return true;
            }
        }
    }
}
