/*
 * Writes operators, groups, phones and per-operator screen recording settings for CTIDALC, sending
 * each change as one parameterized SQL text through Execute and Query. Most saves are upserts: an
 * UPDATE by key is followed by an INSERT guarded by NOT EXISTS, so one call both creates and
 * edits, and repeating it is harmless. An empty Guid and DateTime.MinValue mean 'not set' and are
 * written as null, matching how ReadOperatorDetails maps a null hire date back to MinValue.
 * Deleting an operator only flags it, while groups and phones are removed outright.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommonModules;
using DataService;

namespace Dalc
{
    /// <summary>
    /// Правка операторов, групп и телефонов; настройки записи экрана операторов
    /// </summary>
    public partial class CTIDALC
    {
        private static void ReadOperatorDetails(CTIOperator _op, DataRow _row)
        {
            // Result sets without the detail columns are accepted, and the operator's detail
            // fields are then left untouched.
            if (!_row.Table.Columns.Contains("CTI_ID"))
                return;
            _op.CTI_ID = _row["CTI_ID"] as string;
            _op.FirstName = _row["FirstName"] as string;
            _op.LastName = _row["LastName"] as string;
            // A null hire date becomes DateTime.MinValue, the same 'not set' value that
            // UpdateOperator turns back into null.
            _op.DateHire = _row["DateHire"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(_row["DateHire"]);
            _op.PhoneID = ToGuid(_row["PhoneId"]);
            _op.OperatorAddress = _row["OperatorAddress"] as string;
            _op.PhoneNumber = _row["PhoneNumber"] as string;
            string computer = _row["PhoneOperatorAddress"] as string;
            // The address from the operator's phone wins, and a blank or whitespace value falls
            // back to the operator's own; for example, a PhoneOperatorAddress of "  " yields
            // OperatorAddress.
            _op.ResolvedOperatorAddress = !string.IsNullOrWhiteSpace(computer) ? computer : _op.OperatorAddress;
        }

        private static void Execute(string _text, params object[] _parameters)
        {
            var command = new DataCommand { CommandText = _text };
            for (int i = 0; i < _parameters.Length; i += 2)
                command.Parameters.AddWithValue((string)_parameters[i], _parameters[i + 1]);
            Query(command);
        }

        /// <summary>
        /// Guid.Empty means 'none' and is passed as null instead of as the empty Guid.
        /// </summary>
        private static object OrNull(Guid _id)
        {
            return _id == Guid.Empty ? (object)null : _id;
        }

        #region Groups
        /// <summary>
        /// Новая группа или правка группы с этим CTI_ID
        /// </summary>
        public void AddGroup(string _ctiId, string _name, string _description)
        {
            // Groups are keyed by CTI_ID, not by Id: an existing group keeps its Id and only takes
            // the new name and description, and the new Guid is used only when no group has that
            // CTI_ID.
            Execute("UPDATE [dbo].[Group] SET [Name] = @name, [Description] = @description WHERE [CTI_ID] = @ctiId; " +
                    "INSERT INTO [dbo].[Group] ([Id], [Name], [Description], [CTI_ID]) SELECT @id, @name, @description, @ctiId " +
                    "WHERE NOT EXISTS (SELECT 1 FROM [dbo].[Group] WHERE [CTI_ID] = @ctiId)",
                    "@ctiId", _ctiId, "@name", _name, "@description", _description, "@id", Guid.NewGuid());
        }

        public void DeleteGroup(Guid _groupId)
        {
            // Membership rows are deleted first so that no OperatorGroup row is left pointing at
            // the removed group.
            Execute("DELETE FROM [dbo].[OperatorGroup] WHERE [GroupId] = @id; DELETE FROM [dbo].[Group] WHERE [Id] = @id", "@id", _groupId);
        }
        #endregion

        #region Operators
        /// <summary>
        /// Новый оператор или правка оператора с этим ID
        /// </summary>
        public void UpdateOperator(Guid _id, Guid _phoneId, string _ctiId, string _name, string _mailAddress, string _operatorAddress,
            bool _isSupervisor, string _firstName, string _lastName, DateTime _dateHire)
        {
            // Because IsDeleted is set to 0, saving a soft-deleted operator's Id brings it back.
            Execute("UPDATE [dbo].[Operator] SET [Name] = @name, [PhoneId] = @phoneId, [IsDeleted] = 0, [CTI_ID] = @ctiId, [MailAddress] = @mail, " +
                    "[OperatorAddress] = @address, [IsSupervisor] = @supervisor, [FirstName] = @first, [LastName] = @last, [DateHire] = @hire WHERE [Id] = @id; " +
                    "INSERT INTO [dbo].[Operator] ([Id], [Name], [PhoneId], [IsDeleted], [CTI_ID], [MailAddress], [OperatorAddress], [IsSupervisor], " +
                    "[FirstName], [LastName], [DateHire]) SELECT @id, @name, @phoneId, 0, @ctiId, @mail, @address, @supervisor, @first, @last, @hire " +
                    "WHERE NOT EXISTS (SELECT 1 FROM [dbo].[Operator] WHERE [Id] = @id)",
                    "@id", _id, "@name", _name, "@phoneId", OrNull(_phoneId), "@ctiId", _ctiId, "@mail", _mailAddress, "@address", _operatorAddress,
                    "@supervisor", _isSupervisor, "@first", _firstName, "@last", _lastName, "@hire", _dateHire == DateTime.MinValue ? (object)null : _dateHire);
        }

        /// <summary>
        /// Запоминает адрес почты оператора
        /// </summary>
        public void UpdateOperatorMailAddress(Guid _operatorId, string _mailAddress)
        {
            Execute("UPDATE [dbo].[Operator] SET [MailAddress] = @mail WHERE [Id] = @id", "@mail", _mailAddress, "@id", _operatorId);
        }

        /// <summary>
        /// Правка оператора из CTI: только почта, логин, имя, фамилия и дата найма
        /// </summary>
        public void UpdateCtiOperator(Guid _id, string _mailAddress, string _operatorAddress, string _firstName, string _lastName, DateTime _dateHire)
        {
            // This only updates: an unknown Id changes nothing, and the name, phone, supervisor
            // flag and deleted flag are kept.
            Execute("UPDATE [dbo].[Operator] SET [MailAddress] = @mail, [OperatorAddress] = @address, [FirstName] = @first, [LastName] = @last, " +
                    "[DateHire] = @hire WHERE [Id] = @id",
                    "@id", _id, "@mail", _mailAddress, "@address", _operatorAddress, "@first", _firstName, "@last", _lastName,
                    "@hire", _dateHire == DateTime.MinValue ? (object)null : _dateHire);
        }

        /// <summary>
        /// Оператор помечается удаленным (его звонки остаются) и выходит из групп
        /// </summary>
        public void DeleteOperator(Guid _id)
        {
            // This is a soft delete: the row stays, so data tied to the operator remains, but its
            // group memberships are removed.
            Execute("UPDATE [dbo].[Operator] SET [IsDeleted] = 1 WHERE [Id] = @id; DELETE FROM [dbo].[OperatorGroup] WHERE [OperatorId] = @id", "@id", _id);
        }

        public void SetOperatorGroup(Guid _operatorId, Guid _groupId)
        {
            // The NOT EXISTS guard keeps one row per operator and group pair, so repeated calls
            // add nothing.
            Execute("INSERT INTO [dbo].[OperatorGroup] ([Id], [OperatorId], [GroupId]) SELECT @id, @operatorId, @groupId " +
                    "WHERE NOT EXISTS (SELECT 1 FROM [dbo].[OperatorGroup] WHERE [OperatorId] = @operatorId AND [GroupId] = @groupId)",
                    "@id", Guid.NewGuid(), "@operatorId", _operatorId, "@groupId", _groupId);
        }

        public void DeleteAllOperatorGroup(Guid _operatorId)
        {
            // Removes all of the operator's group links but leaves the operator row itself.
            Execute("DELETE FROM [dbo].[OperatorGroup] WHERE [OperatorId] = @operatorId", "@operatorId", _operatorId);
        }
        #endregion

        #region Phones
        /// <summary>
        /// Новый телефон или правка телефона с этим ID
        /// </summary>
        public void UpdatePhone(CTIPhone _phone)
        {
            // A null PhoneAddress is stored as an empty string, while the number and operator
            // address go in as given.
            Execute("UPDATE [dbo].[Phone] SET [Address] = @address, [Number] = @number, [OperatorAddress] = @operatorAddress WHERE [Id] = @id; " +
                    "INSERT INTO [dbo].[Phone] ([Id], [Address], [Number], [OperatorAddress]) SELECT @id, @address, @number, @operatorAddress " +
                    "WHERE NOT EXISTS (SELECT 1 FROM [dbo].[Phone] WHERE [Id] = @id)",
                    "@id", _phone.ID, "@address", _phone.PhoneAddress ?? "", "@number", _phone.PhoneNumber, "@operatorAddress", _phone.OperatorAddress);
        }

        public void DeletePhone(Guid _phoneId)
        {
            // Only the phone row is removed; the operators' PhoneId values are not changed here.
            Execute("DELETE FROM [dbo].[Phone] WHERE [Id] = @id", "@id", _phoneId);
        }
        #endregion

        #region Screen record settings
        /// <summary>
        /// Настройки записи экрана операторов, у которых они есть
        /// </summary>
        public Dictionary<Guid, OperatorRecordSettings> GetOperatorRecordSettings()
        {
            var command = new DataCommand { CommandText = "SELECT [OperatorId], [RecordMode], [RecordSettings] FROM [dbo].[OperatorRecordSettings]" };
            // Operators with no row are absent from the result, and ToDictionary throws if two
            // rows share an OperatorId.
            return Query(command).Select(x => new OperatorRecordSettings
                {
                    OperatorId = ToGuid(x["OperatorId"]),
                    RecordMode = (OperatorRecordMode)Convert.ToInt32(x["RecordMode"]),
                    RecordSettings = RecordingProfileEx.FromXml(x["RecordSettings"] as string)
                }).ToDictionary(x => x.OperatorId);
        }

        /// <summary>
        /// Один режим и профиль записи для всех данных операторов
        /// </summary>
        public void SetOperatorRecordSettings(IEnumerable<Guid> _operatorIds, OperatorRecordMode _mode, RecordingProfileEx _profile)
        {
            // Each operator gets its own upsert command, so an empty list writes nothing and a
            // null profile stores null settings for everyone listed.
            foreach (Guid id in _operatorIds)
                Execute("UPDATE [dbo].[OperatorRecordSettings] SET [RecordMode] = @mode, [RecordSettings] = @settings WHERE [OperatorId] = @id; " +
                        "INSERT INTO [dbo].[OperatorRecordSettings] ([OperatorId], [RecordMode], [RecordSettings]) SELECT @id, @mode, @settings " +
                        "WHERE NOT EXISTS (SELECT 1 FROM [dbo].[OperatorRecordSettings] WHERE [OperatorId] = @id)",
                        "@id", id, "@mode", (int)_mode, "@settings", _profile == null ? null : _profile.ToXml());
        }
        #endregion
    }
}
