/*
 * Reads and saves VIP clients and their phones, using one DataServiceClient per call. GetAllVIPs
 * reloads the full list only when [VIP].[VIPSettings].[Version] differs from the caller's copy,
 * and UpdateVip and UpdateVIPPatternLength move that version forward. Each phone comes with its
 * number cut by the server to the last PatternLength characters. Because of that, a length change
 * has to bump the version so that cached suffixes get rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DataClient;
using DataService;

namespace Dalc.VIP
{
    /// <summary>
    /// Доступ к VIP-клиентам. Каждое изменение списка или длины шаблона поиска увеличивает версию списка
    /// ([VIP].[VIPSettings].[Version]), по которой кэш клиентов узнает, что его пора перестроить.
    /// </summary>
    public class VIPDALC
    {
        public static VIPDALC Instance
        {
            get { return BasicDalc<VIPDALC>.Instance; }
        }

        /// <summary>
        /// Все клиенты (и удаленные) по Id, если версия списка отлична от _version; в _version - текущая версия.
        /// null - список не изменился.
        /// </summary>
        public Dictionary<Guid, VIPInfo> GetAllVIPs(ref long _version)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT [Version] FROM [VIP].[VIPSettings]",
                    CommandType = CommandType.Text
                };
                DataSet ds = serviceClient.ExecuteQuery(command);
                // Only the first row of [VIP].[VIPSettings] is read, so the code expects that
                // table to hold a single settings row.
                long version = Convert.ToInt64(ds.Tables[0].Rows[0][0]);
                // Example: a caller holding 5 gets null while the stored version is 5, and its
                // _version stays 5. Once the stored value is 6, it gets the whole list and
                // _version becomes 6.
                if (version == _version)
                    return null;

                // Two result sets come back in one round trip: clients, then phones. RIGHT keeps
                // the last PatternLength characters, e.g. number 84951234567 with length 7 gives
                // 1234567; the CROSS JOIN repeats every phone once per settings row.
                command.CommandText = @"SELECT [VIPID], [Name], [Company], [Position], [Comments], [IsActual] FROM [VIP].[VIP];
SELECT P.[VIPID], P.[Number], P.[Description], RIGHT(P.[Number], S.[PatternLength]) AS [NumberCutSearchPattern]
FROM [VIP].[VIPPhone] P CROSS JOIN [VIP].[VIPSettings] S ORDER BY P.[VIPPhoneID]";
                ds = serviceClient.ExecuteQuery(command);

                var result = new Dictionary<Guid, VIPInfo>();
                // All clients are loaded, including inactive ones with IsActual false.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var vip = new VIPInfo
                    {
                        Id = new Guid(row["VIPID"].ToString()),
                        Name = Read<string>(row, "Name"),
                        Company = Read<string>(row, "Company"),
                        Position = Read<string>(row, "Position"),
                        Comments = Read<string>(row, "Comments"),
                        IsActual = Convert.ToBoolean(row["IsActual"])
                    };
                    result[vip.Id] = vip;
                }
                foreach (DataRow row in ds.Tables[1].Rows)
                {
                    VIPInfo vip;
                    // Phones whose VIPID matches no client are skipped; the rest are appended in
                    // VIPPhoneID order.
                    if (result.TryGetValue(new Guid(row["VIPID"].ToString()), out vip))
                        vip.Phones.Add(new VIPPhone(Read<string>(row, "Number"), Read<string>(row, "Description"))
                            {
                                NumberCutSearchPattern = Read<string>(row, "NumberCutSearchPattern")
                            });
                }
                // The caller's version changes only after both sets are mapped, so an exception
                // leaves it at the old value and the next call tries again.
                _version = version;
                return result;
            }
        }

        /// <summary>
        /// Сколько последних цифр номера сравнивается при поиске клиента по телефону
        /// </summary>
        public int GetVIPPatternLength()
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand
                {
                    CommandText = "SELECT [PatternLength] FROM [VIP].[VIPSettings]",
                    CommandType = CommandType.Text
                };
                DataSet ds = serviceClient.ExecuteQuery(command);
                // Reads the first settings row, as GetAllVIPs does.
                return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
        }

        public void UpdateVIPPatternLength(int _patternLength)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                // Bumping Version in the same statement makes the next GetAllVIPs rebuild the
                // list, because every stored suffix depends on this length.
                var command = new DataCommand
                {
                    CommandText = "UPDATE [VIP].[VIPSettings] SET [Version] = [Version] + 1, [PatternLength] = @patternLength",
                    CommandType = CommandType.Text
                };
                command.Parameters.AddWithValue("@patternLength", _patternLength);
                serviceClient.ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Сохраняет клиента с его телефонами; новому клиенту (Id = Guid.Empty) назначается Id
        /// </summary>
        public void UpdateVip(VIPInfo _vip)
        {
            // The new Id is written back into _vip, so after the call the caller's object carries
            // the key the row was stored under.
            if (_vip.Id == Guid.Empty)
                _vip.Id = Guid.NewGuid();

            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand { CommandType = CommandType.Text };
                // One batch inside a transaction: upsert the client row, delete all its phones,
                // reinsert the current ones, bump Version, then commit. The phone list in _vip
                // therefore replaces the stored one completely.
                var text = new StringBuilder(@"BEGIN TRANSACTION;
UPDATE [VIP].[VIP] SET [Name] = @name, [Company] = @company, [Position] = @position, [Comments] = @comments, [IsActual] = @isActual
WHERE [VIPID] = @id;
INSERT INTO [VIP].[VIP] ([VIPID], [Name], [Company], [Position], [Comments], [IsActual])
SELECT @id, @name, @company, @position, @comments, @isActual WHERE NOT EXISTS (SELECT 1 FROM [VIP].[VIP] WHERE [VIPID] = @id);
DELETE FROM [VIP].[VIPPhone] WHERE [VIPID] = @id;
");
                command.Parameters.AddWithValue("@id", _vip.Id.ToString());
                command.Parameters.AddWithValue("@name", _vip.Name);
                command.Parameters.AddWithValue("@company", _vip.Company);
                command.Parameters.AddWithValue("@position", _vip.Position);
                command.Parameters.AddWithValue("@comments", _vip.Comments);
                command.Parameters.AddWithValue("@isActual", _vip.IsActual);
                for (int i = 0; i < _vip.Phones.Count; i++)
                {
                    // Each phone gets its own numbered parameters, e.g. two phones use @number0,
                    // @description0, @number1 and @description1. An empty Phones list just leaves
                    // the client without phones.
                    text.AppendFormat("INSERT INTO [VIP].[VIPPhone] ([VIPID], [Number], [Description]) VALUES (@id, @number{0}, @description{0});\n", i);
                    command.Parameters.AddWithValue("@number" + i, _vip.Phones[i].Number);
                    command.Parameters.AddWithValue("@description" + i, _vip.Phones[i].Description);
                }
                text.Append("UPDATE [VIP].[VIPSettings] SET [Version] = [Version] + 1;\nCOMMIT;");
                command.CommandText = text.ToString();
                serviceClient.ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Returns default(T) for a missing column or NULL, otherwise casts the stored value to T.
        /// </summary>
        private static T Read<T>(DataRow _row, string _column)
        {
            if (!_row.Table.Columns.Contains(_column) || _row[_column] == DBNull.Value)
                return default(T);
            return (T)_row[_column];
        }
    }
}
