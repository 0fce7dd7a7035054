/*
 * Reads and writes the [Score] database for quality evaluation: reference lists, card templates
 * with their blocks, questions and answer options, filled cards and supervisor tasks. Every call
 * builds SQL text and passes named parameters to Query or Execute as alternating name and value
 * pairs; the private readers at the end map the rows to objects. Saves use an upsert (UPDATE, then
 * INSERT WHERE NOT EXISTS) so one statement serves new and existing rows. Saves that own child
 * rows delete and reinsert those children inside one BEGIN TRANSACTION…COMMIT batch. Templates and
 * cards are read in two steps: list methods return headers only, and LoadCardTemplate or LoadCard
 * fills in the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DataClient;
using DataService;
using static Dalc.TextCommands;

namespace Dalc.Score
{
    /// <summary>
    /// Карты оценки (база [Score]): справочники, шаблоны, заполненные карты и задачи супервизоров.
    /// Удаленные записи справочников остаются в базе неактуальными: на них ссылаются сохраненные карты.
    /// </summary>
    public class ScoreDalc : BasicDalc<ScoreDalc>
    {
        /// <summary>
        /// Column list plus FROM clause shared by every card read; ReadCards puts it after SELECT
        /// and appends its own WHERE. The LEFT JOINs keep cards whose operator or user row is
        /// missing; the joined name and mail columns are then NULL.
        /// </summary>
        private const string CardColumns = @"C.[CardID], C.[CardTemplateID], C.[Name], C.[CallID], C.[CallLID], C.[StartTime], C.[DateCreate],
  C.[TaskID], C.[TotalScore], C.[History], C.[OperatorID], O.[Name] AS [OperatorName], O.[MailAddress], C.[UserID], U.[UserName]
FROM [Score].[Card] C LEFT JOIN [dbo].[Operator] O ON O.[Id] = C.[OperatorID] LEFT JOIN [Rights].[User] U ON U.[ID] = C.[UserID]";

        /// <summary>
        /// The constructor is private, so other classes cannot create this object with new.
        /// </summary>
        private ScoreDalc()
        {
        }

        #region Справочники
        /// <summary>
        /// Все виды оценок, и неактивные
        /// </summary>
        public List<ScoreType> GetScoreTypes()
        {
            // Inactive kinds are included, ordered by name; callers filter on IsActive themselves.
            // The ID is read as a short, the same type SetScoreType writes back.
            return Rows(Query("SELECT [ScoreTypeID], [Name], [IsActive] FROM [Score].[ScoreType] ORDER BY [Name]"))
                .Select(x => new ScoreType { ID = Convert.ToInt16(x["ScoreTypeID"]), Name = (string)x["Name"], IsActive = Convert.ToBoolean(x["IsActive"]) })
                .ToList();
        }

        /// <summary>
        /// Сохраняет вид оценки; новому (ID = -1) назначается ID
        /// </summary>
        public void SetScoreType(ScoreType _type)
        {
            // A negative ID marks a new kind. The INSERT and SCOPE_IDENTITY() run in one batch, so
            // the identity generated by this insert comes back in the first row of the first
            // table. It is written into _type.ID, and the object carries its database ID after the
            // call.
            if (_type.ID < 0)
                _type.ID = Convert.ToInt16(Query(@"INSERT INTO [Score].[ScoreType] ([Name], [IsActive]) VALUES (@name, @isActive);
SELECT SCOPE_IDENTITY()", "@name", _type.Name, "@isActive", _type.IsActive).Tables[0].Rows[0][0]);
            else
                Execute("UPDATE [Score].[ScoreType] SET [Name] = @name, [IsActive] = @isActive WHERE [ScoreTypeID] = @id",
                    "@id", _type.ID, "@name", _type.Name, "@isActive", _type.IsActive);
        }

        /// <summary>
        /// Soft delete that only clears IsActive, because saved answer options still point at the
        /// kind. GetScoreTypes keeps returning it.
        /// </summary>
        public void DeleteScoreType(ScoreType _type)
        {
            Execute("UPDATE [Score].[ScoreType] SET [IsActive] = 0 WHERE [ScoreTypeID] = @id", "@id", _type.ID);
        }

        /// <summary>
        /// Block kinds have no actuality flag, so every row is returned.
        /// </summary>
        public List<BlockType> GetBlockTypes()
        {
            return Rows(Query("SELECT [BlockTypeID], [Name] FROM [Score].[BlockType] ORDER BY [Name]"))
                .Select(x => new BlockType { ID = ReadGuid(x, "BlockTypeID"), Name = (string)x["Name"] })
                .ToList();
        }

        /// <summary>
        /// Сохраняет вид блока; новому (ID = Guid.Empty) назначается ID
        /// </summary>
        public void SetBlockType(BlockType _type)
        {
            // The generated ID is written back into the object before saving. Saving the same
            // object again therefore updates its row instead of adding a second one.
            if (_type.ID == Guid.Empty)
                _type.ID = Guid.NewGuid();
            // Upsert: if a row with this ID exists, the UPDATE changes it and the NOT EXISTS guard
            // skips the INSERT. Otherwise the UPDATE touches nothing and the INSERT adds the row.
            Execute(@"UPDATE [Score].[BlockType] SET [Name] = @name WHERE [BlockTypeID] = @id;
INSERT INTO [Score].[BlockType] ([BlockTypeID], [Name]) SELECT @id, @name WHERE NOT EXISTS (SELECT 1 FROM [Score].[BlockType] WHERE [BlockTypeID] = @id)",
                "@id", _type.ID.ToString(), "@name", _type.Name);
        }

        /// <summary>
        /// Удаляет вид блока, если ни один шаблон его не использует (шаблоны и карты ссылаются на него)
        /// </summary>
        public void DeleteBlockType(Guid _id)
        {
            // If any block still uses the kind, the NOT EXISTS condition fails and nothing is
            // deleted, with no error. The caller cannot tell from this method whether the row went
            // away.
            Execute(@"DELETE FROM [Score].[BlockType] WHERE [BlockTypeID] = @id
  AND NOT EXISTS (SELECT 1 FROM [Score].[Block] B WHERE B.[BlockTypeID] = @id)", "@id", _id.ToString());
        }

        /// <summary>
        /// Only kinds with IsActual = 1 are listed; deleted ones stay in the table so saved
        /// templates and cards still resolve them.
        /// </summary>
        public List<BlockParameterType> GetBlockParameterTypes()
        {
            return Rows(Query("SELECT [BlockParameterTypeID], [Name] FROM [Score].[BlockParameterType] WHERE [IsActual] = 1 ORDER BY [Name]"))
                .Select(x => new BlockParameterType { ID = ReadGuid(x, "BlockParameterTypeID"), Name = (string)x["Name"] })
                .ToList();
        }

        public void SetBlockParameterType(BlockParameterType _type)
        {
            if (_type.ID == Guid.Empty)
                _type.ID = Guid.NewGuid();
            // The save also sets IsActual back to 1, so saving a deleted kind with its old ID
            // restores it. A new ID is written back into the object, as in SetBlockType.
            Execute(@"UPDATE [Score].[BlockParameterType] SET [Name] = @name, [IsActual] = 1 WHERE [BlockParameterTypeID] = @id;
INSERT INTO [Score].[BlockParameterType] ([BlockParameterTypeID], [Name], [IsActual]) SELECT @id, @name, 1
WHERE NOT EXISTS (SELECT 1 FROM [Score].[BlockParameterType] WHERE [BlockParameterTypeID] = @id)",
                "@id", _type.ID.ToString(), "@name", _type.Name);
        }

        /// <summary>
        /// Soft delete: the kind disappears from GetBlockParameterTypes, but questions that use it
        /// still load in LoadCardTemplate, whose join does not check IsActual.
        /// </summary>
        public void DeleteBlockParameterType(Guid _id)
        {
            Execute("UPDATE [Score].[BlockParameterType] SET [IsActual] = 0 WHERE [BlockParameterTypeID] = @id", "@id", _id.ToString());
        }

        public List<GlobalParameterType> GetGlobalParameterTypes()
        {
            return Rows(Query("SELECT [GlobalParameterTypeID], [Name] FROM [Score].[GlobalParameterType] WHERE [IsActual] = 1 ORDER BY [Name]"))
                .Select(x => new GlobalParameterType { ID = ReadGuid(x, "GlobalParameterTypeID"), Name = (string)x["Name"] })
                .ToList();
        }

        public void SetGlobalParameterType(GlobalParameterType _type)
        {
            if (_type.ID == Guid.Empty)
                _type.ID = Guid.NewGuid();
            // Same upsert as for question kinds; it also revives a kind that was marked deleted.
            Execute(@"UPDATE [Score].[GlobalParameterType] SET [Name] = @name, [IsActual] = 1 WHERE [GlobalParameterTypeID] = @id;
INSERT INTO [Score].[GlobalParameterType] ([GlobalParameterTypeID], [Name], [IsActual]) SELECT @id, @name, 1
WHERE NOT EXISTS (SELECT 1 FROM [Score].[GlobalParameterType] WHERE [GlobalParameterTypeID] = @id)",
                "@id", _type.ID.ToString(), "@name", _type.Name);
        }

        /// <summary>
        /// Soft delete only. GetGlobalParameters joins kinds without checking their IsActual, so
        /// parameters of a deleted kind are still listed.
        /// </summary>
        public void DeleteGlobalParameterType(Guid _id)
        {
            Execute("UPDATE [Score].[GlobalParameterType] SET [IsActual] = 0 WHERE [GlobalParameterTypeID] = @id", "@id", _id.ToString());
        }

        /// <summary>
        /// Глобальные параметры с их видами (без значений); _onlyActual - только неудаленные
        /// </summary>
        public List<GlobalParameter> GetGlobalParameters(bool _onlyActual)
        {
            // @all is the inverse of _onlyActual. With _onlyActual false it is 1 and the OR lets
            // every row through; with true, only IsActual = 1 rows pass. Values are not read here.
            return Rows(Query(@"SELECT P.[GlobalParameterID], T.[GlobalParameterTypeID], T.[Name] FROM [Score].[GlobalParameter] P
INNER JOIN [Score].[GlobalParameterType] T ON T.[GlobalParameterTypeID] = P.[GlobalParameterTypeID]
WHERE P.[IsActual] = 1 OR @all = 1 ORDER BY T.[Name]", "@all", !_onlyActual)).Select(ReadGlobalParameter).ToList();
        }

        public List<GlobalParameterValue> GetGlobalParameterValues(Guid _parameterId, bool _onlyActual)
        {
            return Rows(Query(@"SELECT [GlobalParameterValueID], [GlobalParameterID], [Value] FROM [Score].[GlobalParameterValue]
WHERE [GlobalParameterID] = @id AND ([IsActual] = 1 OR @all = 1) ORDER BY [Value]", "@id", _parameterId.ToString(), "@all", !_onlyActual))
                .Select(ReadGlobalParameterValue).ToList();
        }

        /// <summary>
        /// Сохраняет параметр (его вид сохраняется отдельно) и его значения; значения, которых нет в списке, становятся неактуальными
        /// </summary>
        public void SetGlobalParameter(GlobalParameter _parameter)
        {
            if (_parameter.ID == Guid.Empty)
                _parameter.ID = Guid.NewGuid();
            // args holds name and value pairs in order. Pairs for each value are appended below,
            // and the whole list goes to Execute once.
            var args = new List<object> { "@id", _parameter.ID.ToString(), "@typeId", _parameter.ParameterType.ID.ToString() };
            // The batch upserts the parameter, then marks every one of its values non-actual. The
            // per-value statements appended below set IsActual back to 1 only for values in the
            // list. Values left out become non-actual rather than deleted, so cards that chose
            // them can still read them.
            var text = new StringBuilder(@"BEGIN TRANSACTION;
UPDATE [Score].[GlobalParameter] SET [GlobalParameterTypeID] = @typeId, [IsActual] = 1 WHERE [GlobalParameterID] = @id;
INSERT INTO [Score].[GlobalParameter] ([GlobalParameterID], [GlobalParameterTypeID], [IsActual]) SELECT @id, @typeId, 1
WHERE NOT EXISTS (SELECT 1 FROM [Score].[GlobalParameter] WHERE [GlobalParameterID] = @id);
UPDATE [Score].[GlobalParameterValue] SET [IsActual] = 0 WHERE [GlobalParameterID] = @id;
");
            int n = 0;
            // A null value list is treated as empty, which leaves the parameter with no actual
            // values.
            foreach (GlobalParameterValue value in _parameter.ParameterValues ?? new List<GlobalParameterValue>())
            {
                if (value.ID == Guid.Empty)
                    value.ID = Guid.NewGuid();
                // Each listed value is tied to this parameter, because the UPDATE below also
                // rewrites GlobalParameterID for an existing value row.
                value.ParameterID = _parameter.ID;
                text.AppendFormat("UPDATE [Score].[GlobalParameterValue] SET [GlobalParameterID] = @id, [Value] = @t{0}, [IsActual] = 1 WHERE [GlobalParameterValueID] = @v{0};\n" +
                    "INSERT INTO [Score].[GlobalParameterValue] ([GlobalParameterValueID], [GlobalParameterID], [Value], [IsActual]) SELECT @v{0}, @id, @t{0}, 1 " +
                    "WHERE NOT EXISTS (SELECT 1 FROM [Score].[GlobalParameterValue] WHERE [GlobalParameterValueID] = @v{0});\n", n);
                // n numbers each value's pair of placeholders: the first value uses @v0 and @t0,
                // the second @v1 and @t1. n is incremented only after the @t name, so both names
                // of one value share the number.
                args.AddRange(new object[] { "@v" + n, value.ID.ToString(), "@t" + n++, value.Value });
            }
            // COMMIT is appended last and closes the transaction opened at the start of the text.
            Execute(text.Append("COMMIT;").ToString(), args.ToArray());
        }

        /// <summary>
        /// Marks only the parameter non-actual; its values keep their flags.
        /// </summary>
        public void DeleteGlobalParameter(Guid _id)
        {
            Execute("UPDATE [Score].[GlobalParameter] SET [IsActual] = 0 WHERE [GlobalParameterID] = @id", "@id", _id.ToString());
        }
        #endregion

        #region Шаблоны карт
        /// <summary>
        /// Все шаблоны отдела (Guid.Empty - общие шаблоны), и закрытые, без блоков и параметров
        /// </summary>
        public List<CardTemplate> GetCardTemplates(Guid _departamentId)
        {
            // Guid.Empty selects the rows stored with that department ID, which is what
            // SetCardTemplateFull writes for templates without a department.
            return ReadCardTemplates("T.[DepartamentID] = @dep", "@dep", _departamentId.ToString());
        }

        /// <summary>
        /// Шаблоны всех отделов и общие шаблоны, и закрытые, без блоков и параметров
        /// </summary>
        public List<CardTemplate> GetCardTemplates()
        {
            // Starts with the general templates, then runs one query per department returned by
            // ArDalc. The result is grouped by department in that order, and each group is sorted
            // by name and version.
            List<CardTemplate> result = GetCardTemplates(Guid.Empty);
            foreach (Dalc.AR.Departament departament in Dalc.AR.ArDalc.Instance.GetDepartaments())
                result.AddRange(GetCardTemplates(departament.ID));
            return result;
        }

        /// <summary>
        /// Шаблоны отдела (Guid.Empty - общие), созданные в [_startFrom, _startTo] и закрытые в [_stopFrom, _stopTo];
        /// обе даты закрытия DateTime.MinValue - только действующие шаблоны
        /// </summary>
        public List<CardTemplate> GetCardTemplates(Guid _departamentId, DateTime _startFrom, DateTime _startTo, DateTime _stopFrom, DateTime _stopTo)
        {
            // When both stop bounds are DateTime.MinValue, the filter becomes DateStop IS NULL
            // (open templates). Otherwise only closed templates whose DateStop lies in the
            // inclusive range are returned. The stop parameters are passed in both cases.
            bool active = _stopFrom == DateTime.MinValue && _stopTo == DateTime.MinValue;
            return ReadCardTemplates(@"T.[DepartamentID] = @dep AND T.[DateCreate] BETWEEN @startFrom AND @startTo AND "
                + (active ? "T.[DateStop] IS NULL" : "T.[DateStop] BETWEEN @stopFrom AND @stopTo"),
                "@dep", _departamentId.ToString(), "@startFrom", _startFrom, "@startTo", _startTo, "@stopFrom", _stopFrom, "@stopTo", _stopTo);
        }

        /// <summary>
        /// Шаблон без блоков и параметров (их читает LoadCardTemplate); null - шаблона нет
        /// </summary>
        public CardTemplate GetCardTemplate(Guid _id)
        {
            // IDs are unique, so at most one row comes back; FirstOrDefault yields null when there
            // is none.
            return ReadCardTemplates("T.[CardTemplateID] = @id", "@id", _id.ToString()).FirstOrDefault();
        }

        /// <summary>
        /// Читает блоки, вопросы с их оценками и глобальные параметры шаблона;
        /// _onlyActualValues - у глобальных параметров только неудаленные значения
        /// </summary>
        public void LoadCardTemplate(CardTemplate _template, bool _onlyActualValues)
        {
            // One batch returns four result sets, read by index below. 0 is the template's blocks
            // by Position. 1 is their questions by Position. 2 is the questions' answer options
            // with score kinds, sorted by Value. 3 is the template's global parameters by
            // Position.
            DataSet ds = Query(@"SELECT B.[BlockID], B.[Weight], T.[BlockTypeID], T.[Name] FROM [Score].[Block] B
INNER JOIN [Score].[BlockType] T ON T.[BlockTypeID] = B.[BlockTypeID] WHERE B.[CardTemplateID] = @id ORDER BY B.[Position];
SELECT P.[BlockParameterID], P.[BlockID], P.[Weight], T.[BlockParameterTypeID], T.[Name] FROM [Score].[BlockParameter] P
INNER JOIN [Score].[Block] B ON B.[BlockID] = P.[BlockID]
INNER JOIN [Score].[BlockParameterType] T ON T.[BlockParameterTypeID] = P.[BlockParameterTypeID] WHERE B.[CardTemplateID] = @id ORDER BY P.[Position];
SELECT V.[BlockParameterValueID], V.[BlockParameterID], V.[Value], S.[ScoreTypeID], S.[Name], S.[IsActive] FROM [Score].[BlockParameterValue] V
INNER JOIN [Score].[BlockParameter] P ON P.[BlockParameterID] = V.[BlockParameterID] INNER JOIN [Score].[Block] B ON B.[BlockID] = P.[BlockID]
INNER JOIN [Score].[ScoreType] S ON S.[ScoreTypeID] = V.[ScoreTypeID] WHERE B.[CardTemplateID] = @id ORDER BY V.[Value];
SELECT P.[GlobalParameterID], T.[GlobalParameterTypeID], T.[Name] FROM [Score].[CardTemplateGlobalParameter] CP
INNER JOIN [Score].[GlobalParameter] P ON P.[GlobalParameterID] = CP.[GlobalParameterID]
INNER JOIN [Score].[GlobalParameterType] T ON T.[GlobalParameterTypeID] = P.[GlobalParameterTypeID] WHERE CP.[CardTemplateID] = @id ORDER BY CP.[Position]",
                "@id", _template.ID.ToString());

            // Replaces any blocks already on the object, so calling this twice does not duplicate
            // them.
            _template.Blocks = Rows(ds.Tables[0]).Select(x => new Block
            {
                ID = ReadGuid(x, "BlockID"),
                Weight = Convert.ToInt32(x["Weight"]),
                BlockType = new BlockType { ID = ReadGuid(x, "BlockTypeID"), Name = (string)x["Name"] }
            }).ToList();
            // Each question row is attached to its block. Table 1 holds only questions of blocks
            // joined to this template, so First finds a block read from table 0.
            foreach (DataRow row in ds.Tables[1].Rows)
            {
                // Answer options are picked from table 2 by matching BlockParameterID. The whole
                // table is scanned for every question, and the Value order of the query is kept.
                var parameter = new BlockParameter
                {
                    ID = ReadGuid(row, "BlockParameterID"),
                    BlockID = ReadGuid(row, "BlockID"),
                    Weight = Convert.ToInt32(row["Weight"]),
                    ParameterType = new BlockParameterType { ID = ReadGuid(row, "BlockParameterTypeID"), Name = (string)row["Name"] },
                    ParameterValues = Rows(ds.Tables[2]).Where(x => ReadGuid(x, "BlockParameterID") == ReadGuid(row, "BlockParameterID"))
                        .Select(ReadBlockParameterValue).ToList()
                };
                _template.Blocks.First(x => x.ID == parameter.BlockID).Parameters.Add(parameter);
            }
            // Global parameters use the same mapper as GetGlobalParameters. Their values are then
            // loaded by a separate query per parameter, honouring _onlyActualValues.
            _template.Parameters = Rows(ds.Tables[3]).Select(ReadGlobalParameter).ToList();
            foreach (GlobalParameter parameter in _template.Parameters)
                parameter.ParameterValues = GetGlobalParameterValues(parameter.ID, _onlyActualValues);
        }

        /// <summary>
        /// Сохраняет шаблон целиком. Версия 0 - новый шаблон: он, его блоки и вопросы получают новые ID, а версия -
        /// следующую за последней версией шаблонов с тем же именем; он создается сейчас и закрывает действующие версии
        /// с тем же именем в своем отделе.
        /// </summary>
        public void SetCardTemplateFull(CardTemplate _template)
        {
            // Version 0 marks a new template. DateCreate comes from the local clock and is also
            // the moment at which older versions with the same name are closed.
            bool isNew = _template.Version == 0;
            if (isNew)
                _template.DateCreate = DateTime.Now;
            // A new template, or one with no ID, gets a fresh ID and a version one above the
            // largest stored under this name in any department. With versions 1 and 2 stored it
            // gets 3; with none, COALESCE gives 0 and it gets 1.
            if (isNew || _template.ID == Guid.Empty)
            {
                _template.ID = Guid.NewGuid();
                _template.Version = 1 + Convert.ToInt32(Query("SELECT COALESCE(MAX([Version]), 0) FROM [Score].[CardTemplate] WHERE [Name] = @name",
                    "@name", _template.Name).Tables[0].Rows[0][0]);
            }
            // A DateStop of DateTime.MinValue is stored as NULL, which ReadCardTemplates maps
            // back. A null User stores NULL; a null Departament stores Guid.Empty, making the
            // template a general one.
            var args = new List<object>
            {
                "@id", _template.ID.ToString(), "@name", _template.Name, "@version", _template.Version, "@dateCreate", _template.DateCreate,
                "@dateStop", _template.DateStop == DateTime.MinValue ? (object)null : _template.DateStop,
                "@userId", _template.User == null ? null : _template.User.ID.ToString(),
                "@dep", (_template.Departament == null ? Guid.Empty : _template.Departament.ID).ToString(), "@isNew", isNew
            };
            // Order matters. Open versions with the same name in the same department are closed
            // first (only when @isNew), before the new row exists, so the new template does not
            // close itself. Then the template is upserted and its children are deleted child-first
            // (options, questions, blocks, global links) to be reinserted below.
            var text = new StringBuilder(@"BEGIN TRANSACTION;
UPDATE [Score].[CardTemplate] SET [DateStop] = @dateCreate WHERE @isNew = 1 AND [Name] = @name AND [DepartamentID] = @dep AND [DateStop] IS NULL;
UPDATE [Score].[CardTemplate] SET [Name] = @name, [Version] = @version, [DateCreate] = @dateCreate, [DateStop] = @dateStop, [UserID] = @userId,
  [DepartamentID] = @dep WHERE [CardTemplateID] = @id;
INSERT INTO [Score].[CardTemplate] ([CardTemplateID], [Name], [Version], [DateCreate], [DateStop], [UserID], [DepartamentID])
SELECT @id, @name, @version, @dateCreate, @dateStop, @userId, @dep WHERE NOT EXISTS (SELECT 1 FROM [Score].[CardTemplate] WHERE [CardTemplateID] = @id);
DELETE V FROM [Score].[BlockParameterValue] V INNER JOIN [Score].[BlockParameter] P ON P.[BlockParameterID] = V.[BlockParameterID]
  INNER JOIN [Score].[Block] B ON B.[BlockID] = P.[BlockID] WHERE B.[CardTemplateID] = @id;
DELETE P FROM [Score].[BlockParameter] P INNER JOIN [Score].[Block] B ON B.[BlockID] = P.[BlockID] WHERE B.[CardTemplateID] = @id;
DELETE FROM [Score].[Block] WHERE [CardTemplateID] = @id;
DELETE FROM [Score].[CardTemplateGlobalParameter] WHERE [CardTemplateID] = @id;
");
            // One counter n numbers placeholders across blocks, questions, options and global
            // links, so names never collide. A first block with one question and two options uses
            // @b0, @p1, @v2 and @v3, and the next block starts at @b4.
            int n = 0;
            for (int b = 0; b < _template.Blocks.Count; b++)
            {
                Block block = _template.Blocks[b];
                // For a new template, every block, question and option gets a new ID. The rows of
                // the previous version, still owned by the older template, are left untouched.
                if (isNew || block.ID == Guid.Empty)
                    block.ID = Guid.NewGuid();
                // Position is the loop index, written into the text as a literal ({1}).
                // LoadCardTemplate orders by it to restore list order.
                text.AppendFormat("INSERT INTO [Score].[Block] ([BlockID], [CardTemplateID], [BlockTypeID], [Weight], [Position]) VALUES (@b{0}, @id, @bt{0}, @bw{0}, {1});\n", n, b);
                args.AddRange(new object[] { "@b" + n, block.ID.ToString(), "@bt" + n, block.BlockType.ID.ToString(), "@bw" + n, block.Weight });
                // blockArg keeps this block's placeholder so its questions can reference it after
                // n has moved on.
                string blockArg = "@b" + n++;
                for (int p = 0; p < block.Parameters.Count; p++)
                {
                    BlockParameter parameter = block.Parameters[p];
                    if (isNew || parameter.ID == Guid.Empty)
                        parameter.ID = Guid.NewGuid();
                    // Keeps the question's BlockID in step with the block's possibly new ID.
                    parameter.BlockID = block.ID;
                    text.AppendFormat("INSERT INTO [Score].[BlockParameter] ([BlockParameterID], [BlockID], [BlockParameterTypeID], [Weight], [Position]) VALUES (@p{0}, {1}, @pt{0}, @pw{0}, {2});\n", n, blockArg, p);
                    args.AddRange(new object[] { "@p" + n, parameter.ID.ToString(), "@pt" + n, parameter.ParameterType.ID.ToString(), "@pw" + n, parameter.Weight });
                    string parameterArg = "@p" + n++;
                    // A question with a null option list is saved without options.
                    foreach (BlockParameterValue value in parameter.ParameterValues ?? new List<BlockParameterValue>())
                    {
                        if (isNew || value.ID == Guid.Empty)
                            value.ID = Guid.NewGuid();
                        text.AppendFormat("INSERT INTO [Score].[BlockParameterValue] ([BlockParameterValueID], [BlockParameterID], [ScoreTypeID], [Value]) VALUES (@v{0}, {1}, @vs{0}, @vv{0});\n", n, parameterArg);
                        // Each option stores its score kind's short ID and the integer Value that
                        // GetParametersByCardTemplate later reads as the score.
                        args.AddRange(new object[] { "@v" + n, value.ID.ToString(), "@vs" + n, value.ScoreType.ID, "@vv" + n++, value.Value });
                    }
                }
            }
            // Only the link to each global parameter and its position is saved here; the
            // parameters and their values are saved by SetGlobalParameter.
            for (int g = 0; g < _template.Parameters.Count; g++)
            {
                text.AppendFormat("INSERT INTO [Score].[CardTemplateGlobalParameter] ([CardTemplateID], [GlobalParameterID], [Position]) VALUES (@id, @g{0}, {1});\n", n, g);
                args.AddRange(new object[] { "@g" + n++, _template.Parameters[g].ID.ToString() });
            }
            Execute(text.Append("COMMIT;").ToString(), args.ToArray());
        }

        /// <summary>
        /// Закрывает шаблон: по нему больше не заполняют карты, но заполненные остаются
        /// </summary>
        public void DeleteCardTemplate(Guid _id)
        {
            // Closing uses the database server's clock (CURRENT_TIMESTAMP), while
            // SetCardTemplateFull takes DateCreate from the application's clock.
            Execute("UPDATE [Score].[CardTemplate] SET [DateStop] = CURRENT_TIMESTAMP WHERE [CardTemplateID] = @id", "@id", _id.ToString());
        }

        /// <summary>
        /// _where is inserted into the SQL as is, and its placeholders must come in _args as name
        /// and value pairs. A NULL DateStop maps to DateTime.MinValue and a NULL UserID to a null
        /// User. A template whose department join yields no name gets a null Departament.
        /// </summary>
        private List<CardTemplate> ReadCardTemplates(string _where, params object[] _args)
        {
            return Rows(Query(@"SELECT T.*, U.[UserName], D.[Name] AS [DepartamentName] FROM [Score].[CardTemplate] T
LEFT JOIN [Rights].[User] U ON U.[ID] = T.[UserID] LEFT JOIN [Rights].[Departament] D ON D.[ID] = T.[DepartamentID]
WHERE " + _where + " ORDER BY T.[Name], T.[Version]", _args)).Select(x => new CardTemplate
            {
                ID = ReadGuid(x, "CardTemplateID"),
                Name = (string)x["Name"],
                Version = Convert.ToInt32(x["Version"]),
                DateCreate = (DateTime)x["DateCreate"],
                DateStop = x["DateStop"] == DBNull.Value ? DateTime.MinValue : (DateTime)x["DateStop"],
                User = x["UserID"] == DBNull.Value ? null : new Dalc.AR.User { ID = ReadGuid(x, "UserID"), UserName = x["UserName"] as string },
                Departament = x["DepartamentName"] == DBNull.Value ? null : new Dalc.AR.Departament { ID = ReadGuid(x, "DepartamentID"), Name = (string)x["DepartamentName"] }
            }).ToList();
        }
        #endregion

        #region Карты
        /// <summary>
        /// Карты звонков, начавшихся в [_from, _to], без оценок и комментариев (их читает LoadCard)
        /// </summary>
        public List<Card> GetCards(DateTime _from, DateTime _to)
        {
            // BETWEEN includes both ends, so a call starting exactly at _to is included.
            return ReadCards("C.[StartTime] BETWEEN @from AND @to", "@from", _from, "@to", _to);
        }

        /// <summary>
        /// Карты операторов отдела за период
        /// </summary>
        public List<Card> GetCardsByDepartament(DateTime _from, DateTime _to, Guid _departamentId)
        {
            // Operators are picked through the department membership table; cards with no operator
            // never match.
            return ReadCards(@"C.[StartTime] BETWEEN @from AND @to
  AND C.[OperatorID] IN (SELECT [OperatorID] FROM [Rights].[DepartamentOperator] WHERE [DepartamentID] = @id)",
                "@from", _from, "@to", _to, "@id", _departamentId.ToString());
        }

        /// <summary>
        /// Карты операторов группы за период
        /// </summary>
        public List<Card> GetCardsByGroup(DateTime _from, DateTime _to, Guid _groupId)
        {
            // Same as the department variant, but operators are picked through group membership.
            return ReadCards(@"C.[StartTime] BETWEEN @from AND @to
  AND C.[OperatorID] IN (SELECT [OperatorId] FROM [dbo].[OperatorGroup] WHERE [GroupId] = @id)",
                "@from", _from, "@to", _to, "@id", _groupId.ToString());
        }

        /// <summary>
        /// Карты звонка, без оценок и комментариев
        /// </summary>
        public List<Card> GetCardsByCall(Guid _callId)
        {
            // A card without a call has NULL in CallID, so passing Guid.Empty here finds nothing.
            return ReadCards("C.[CallID] = @id", "@id", _callId.ToString());
        }

        /// <summary>
        /// Сохраняет карту с ее оценками, значениями глобальных параметров и комментариями; новым комментариям назначаются ID
        /// </summary>
        public void SetCard(Card _card)
        {
            // Guid.Empty for CallID or Task, and a null Operator or User, are stored as NULL.
            // ReadCards turns NULL IDs back into Guid.Empty through ReadGuid.
            var args = new List<object>
            {
                "@id", _card.ID.ToString(), "@templateId", _card.CardTemplateID.ToString(), "@name", _card.Name,
                "@callId", _card.CallID == Guid.Empty ? null : _card.CallID.ToString(), "@callLid", _card.CallLID, "@startTime", _card.StartTime,
                "@dateCreate", _card.DateCreate, "@operatorId", _card.Operator == null ? null : _card.Operator.ID.ToString(),
                "@userId", _card.User == null ? null : _card.User.ID.ToString(), "@taskId", _card.Task == Guid.Empty ? null : _card.Task.ToString(),
                "@totalScore", _card.TotalScore, "@history", _card.History
            };
            // The UPDATE leaves DateCreate as first saved; only the INSERT writes it. All answers,
            // global values and comments of the card are then deleted, so the loops below write
            // the current set.
            var text = new StringBuilder(@"BEGIN TRANSACTION;
UPDATE [Score].[Card] SET [CardTemplateID] = @templateId, [Name] = @name, [CallID] = @callId, [CallLID] = @callLid, [StartTime] = @startTime,
  [OperatorID] = @operatorId, [UserID] = @userId, [TaskID] = @taskId, [TotalScore] = @totalScore, [History] = @history WHERE [CardID] = @id;
INSERT INTO [Score].[Card] ([CardID], [CardTemplateID], [Name], [CallID], [CallLID], [StartTime], [DateCreate], [OperatorID], [UserID], [TaskID], [TotalScore], [History])
SELECT @id, @templateId, @name, @callId, @callLid, @startTime, @dateCreate, @operatorId, @userId, @taskId, @totalScore, @history
WHERE NOT EXISTS (SELECT 1 FROM [Score].[Card] WHERE [CardID] = @id);
DELETE FROM [Score].[CardBlockParameterValue] WHERE [CardID] = @id;
DELETE FROM [Score].[CardGlobalParameterValue] WHERE [CardID] = @id;
DELETE FROM [Score].[Comment] WHERE [CardID] = @id;
");
            int n = 0;
            // BlockParameterValues is keyed by question ID, and entries with a null option are
            // skipped. Clearing an answer therefore means setting it to null, which removes it
            // from the database.
            foreach (var value in _card.BlockParameterValues.Where(x => x.Value != null))
            {
                text.AppendFormat("INSERT INTO [Score].[CardBlockParameterValue] ([CardID], [BlockParameterID], [BlockParameterValueID]) VALUES (@id, @p{0}, @v{0});\n", n);
                args.AddRange(new object[] { "@p" + n, value.Key.ToString(), "@v" + n++, value.Value.ID.ToString() });
            }
            // Global values are keyed by GlobalParameterID. n continues from the previous loop, so
            // the @p and @v names stay unique.
            foreach (var value in _card.GlobalParameterValues.Where(x => x.Value != null))
            {
                text.AppendFormat("INSERT INTO [Score].[CardGlobalParameterValue] ([CardID], [GlobalParameterID], [GlobalParameterValueID]) VALUES (@id, @p{0}, @v{0});\n", n);
                args.AddRange(new object[] { "@p" + n, value.Key.ToString(), "@v" + n++, value.Value.ID.ToString() });
            }
            // Comments are rewritten on every save. A new comment's ID is written back here, so it
            // keeps that ID on later saves.
            foreach (Comment comment in _card.Comments ?? new List<Comment>())
            {
                if (comment.ID == Guid.Empty)
                    comment.ID = Guid.NewGuid();
                text.AppendFormat("INSERT INTO [Score].[Comment] ([CommentID], [CardID], [UserID], [UserName], [Text], [DateCreate], [IsMailSend]) VALUES (@p{0}, @id, @u{0}, @n{0}, @t{0}, @d{0}, @m{0});\n", n);
                // A comment without a User stores NULL in UserID. LoadCard then rebuilds a User
                // whose ID is Guid.Empty.
                args.AddRange(new object[] { "@p" + n, comment.ID.ToString(), "@u" + n, comment.User == null ? null : comment.User.ID.ToString(),
                    "@n" + n, comment.UserName, "@t" + n, comment.Text, "@d" + n, comment.DateCreate, "@m" + n++, comment.IsMailSend });
            }
            Execute(text.Append("COMMIT;").ToString(), args.ToArray());
        }

        /// <summary>
        /// Удаляет карту с ее оценками, значениями глобальных параметров и комментариями
        /// </summary>
        public void DeleteCard(Guid _id)
        {
            // Children are deleted before the card row, so no answer, value or comment is left
            // pointing at a missing card.
            Execute(@"DELETE FROM [Score].[CardBlockParameterValue] WHERE [CardID] = @id;
DELETE FROM [Score].[CardGlobalParameterValue] WHERE [CardID] = @id;
DELETE FROM [Score].[Comment] WHERE [CardID] = @id;
DELETE FROM [Score].[Card] WHERE [CardID] = @id", "@id", _id.ToString());
        }

        /// <summary>
        /// Карта с ее оценками, значениями глобальных параметров и комментариями; null - карты нет
        /// </summary>
        public Card LoadCard(Guid _id)
        {
            // The header comes from ReadCards; a missing card returns null before the detail query
            // runs.
            Card card = ReadCards("C.[CardID] = @id", "@id", _id.ToString()).FirstOrDefault();
            if (card == null)
                return null;
            // Three result sets: 0 is the chosen answer options with their score kinds, 1 the
            // chosen global values, 2 the comments oldest first.
            DataSet ds = Query(@"SELECT CV.[BlockParameterID], V.[BlockParameterValueID], V.[Value], S.[ScoreTypeID], S.[Name], S.[IsActive]
FROM [Score].[CardBlockParameterValue] CV INNER JOIN [Score].[BlockParameterValue] V ON V.[BlockParameterValueID] = CV.[BlockParameterValueID]
INNER JOIN [Score].[ScoreType] S ON S.[ScoreTypeID] = V.[ScoreTypeID] WHERE CV.[CardID] = @id;
SELECT V.[GlobalParameterValueID], V.[GlobalParameterID], V.[Value] FROM [Score].[CardGlobalParameterValue] CV
INNER JOIN [Score].[GlobalParameterValue] V ON V.[GlobalParameterValueID] = CV.[GlobalParameterValueID] WHERE CV.[CardID] = @id;
SELECT [CommentID], [Text], [DateCreate], [IsMailSend], [UserID], [UserName] FROM [Score].[Comment] WHERE [CardID] = @id ORDER BY [DateCreate]",
                "@id", _id.ToString());
            // Assigning by question ID overwrites, so if one question has several rows, the last
            // one read is kept.
            foreach (DataRow row in ds.Tables[0].Rows)
                card.BlockParameterValues[ReadGuid(row, "BlockParameterID")] = ReadBlockParameterValue(row);
            foreach (DataRow row in ds.Tables[1].Rows)
                card.GlobalParameterValues[ReadGuid(row, "GlobalParameterID")] = ReadGlobalParameterValue(row);
            // Replaces any comments already on the object. A User is always created; it gets ID
            // Guid.Empty when UserID is NULL.
            card.Comments = Rows(ds.Tables[2]).Select(x => new Comment
            {
                ID = ReadGuid(x, "CommentID"),
                Text = x["Text"] as string,
                DateCreate = (DateTime)x["DateCreate"],
                IsMailSend = Convert.ToBoolean(x["IsMailSend"]),
                User = new Dalc.AR.User { ID = ReadGuid(x, "UserID"), UserName = x["UserName"] as string }
            }).ToList();
            return card;
        }

        /// <summary>
        /// Оценки карт шаблона за период: день (Guid из даты) - карта - ID вопроса - значение оценки.
        /// Отбор: операторы групп _groups, иначе операторы отдела _departamentId, иначе все карты.
        /// </summary>
        public Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, double>>> GetParametersByCardTemplate(CardTemplate _template,
            DateTime _from, DateTime _to, Guid _departamentId, List<Guid> _groups)
        {
            // @dep is always passed, even when the filter below does not use it.
            var args = new List<object> { "@id", _template.ID.ToString(), "@from", _from, "@to", _to, "@dep", _departamentId.ToString() };
            string filter = string.Empty;
            // A group list, even an empty one, takes priority over the department; an empty list
            // produces IN (NULL), which matches no operator. Groups a and b give placeholders @g0
            // and @g1 and the filter IN (@g0, @g1). Without groups, a non-empty department limits
            // to its operators; Guid.Empty leaves only template and period.
            if (_groups != null)
            {
                var names = _groups.Select((x, i) => "@g" + i).ToList();
                for (int i = 0; i < _groups.Count; i++)
                    args.AddRange(new object[] { names[i], _groups[i].ToString() });
                filter = " AND C.[OperatorID] IN (SELECT [OperatorId] FROM [dbo].[OperatorGroup] WHERE [GroupId] IN ("
                    + (names.Count > 0 ? string.Join(", ", names) : "NULL") + "))";
            }
            else if (_departamentId != Guid.Empty)
                filter = " AND C.[OperatorID] IN (SELECT [OperatorID] FROM [Rights].[DepartamentOperator] WHERE [DepartamentID] = @dep)";

            // Each row is one chosen answer of one card, so cards without answers produce no rows
            // and are absent from the result.
            DataTable table = Query(@"SELECT C.[CardID], C.[StartTime], CV.[BlockParameterID], V.[Value] FROM [Score].[Card] C
INNER JOIN [Score].[CardBlockParameterValue] CV ON CV.[CardID] = C.[CardID]
INNER JOIN [Score].[BlockParameterValue] V ON V.[BlockParameterValueID] = CV.[BlockParameterValueID]
WHERE C.[CardTemplateID] = @id AND C.[StartTime] BETWEEN @from AND @to" + filter, args.ToArray()).Tables[0];

            var result = new Dictionary<Guid, Dictionary<Guid, Dictionary<Guid, double>>>();
            foreach (DataRow row in table.Rows)
            {
                // Cards are grouped by the calendar day their call started, encoded as a Guid by
                // DayKey, so all three levels of the result are keyed by Guid.
                var day = DayKey((DateTime)row["StartTime"]);
                Dictionary<Guid, Dictionary<Guid, double>> cards;
                if (!result.TryGetValue(day, out cards))
                    result.Add(day, cards = new Dictionary<Guid, Dictionary<Guid, double>>());
                Dictionary<Guid, double> values;
                // Each card gets one dictionary within its day, mapping question ID to the
                // option's Value as a double. A second row for the same question overwrites the
                // first.
                if (!cards.TryGetValue(ReadGuid(row, "CardID"), out values))
                    cards.Add(ReadGuid(row, "CardID"), values = new Dictionary<Guid, double>());
                values[ReadGuid(row, "BlockParameterID")] = Convert.ToDouble(row["Value"]);
            }
            return result;
        }

        /// <summary>
        /// Copies the ticks of midnight of the given day into the first 8 bytes of a zeroed 16-byte
        /// array. Every time on one day gives the same Guid, and different days give different
        /// ones. BitConverter follows the machine's byte order.
        /// </summary>
        private static Guid DayKey(DateTime _time)
        {
            var bytes = new byte[16];
            BitConverter.GetBytes(_time.Date.Ticks).CopyTo(bytes, 0);
            return new Guid(bytes);
        }

        /// <summary>
        /// NULL CallID or TaskID comes back as Guid.Empty, and a card without an operator or user
        /// gets null for that reference. OperatorNameEx and MailAddress come from the joined
        /// operator row.
        /// </summary>
        private List<Card> ReadCards(string _where, params object[] _args)
        {
            return Rows(Query("SELECT " + CardColumns + " WHERE " + _where + " ORDER BY C.[StartTime]", _args)).Select(x => new Card
            {
                ID = ReadGuid(x, "CardID"),
                CardTemplateID = ReadGuid(x, "CardTemplateID"),
                Name = x["Name"] as string,
                CallID = ReadGuid(x, "CallID"),
                CallLID = Convert.ToInt64(x["CallLID"]),
                StartTime = (DateTime)x["StartTime"],
                DateCreate = (DateTime)x["DateCreate"],
                Task = ReadGuid(x, "TaskID"),
                TotalScore = Convert.ToSingle(x["TotalScore"]),
                History = x["History"] as string,
                Operator = x["OperatorID"] == DBNull.Value ? null
                    : new CTIOperator { ID = ReadGuid(x, "OperatorID"), OperatorNameEx = x["OperatorName"] as string, MailAddress = x["MailAddress"] as string },
                User = x["UserID"] == DBNull.Value ? null : new Dalc.AR.User { ID = ReadGuid(x, "UserID"), UserName = x["UserName"] as string }
            }).ToList();
        }
        #endregion

        #region Задачи супервизоров
        /// <summary>
        /// Задачи супервизора (по оператору; Guid.Empty - по всем) с их шаблонами; _onlyActive - только активные
        /// </summary>
        public List<Task> GetTasks(Guid _userId, Guid _operatorId, bool _onlyActive)
        {
            // Done counts the cards saved with each task's TaskID. @operatorId equal to @empty
            // (Guid.Empty) disables the operator filter; @onlyActive = 0 disables the state
            // filter, otherwise only Active tasks pass. Each task's template comes from
            // GetCardTemplate, one more query per task, and is null if the template row is gone.
            return Rows(Query(@"SELECT T.*, (SELECT COUNT(*) FROM [Score].[Card] C WHERE C.[TaskID] = T.[TaskID]) AS [Done]
FROM [Score].[Task] T WHERE T.[UserID] = @userId AND (@operatorId = @empty OR T.[OperatorID] = @operatorId)
  AND (@onlyActive = 0 OR T.[State] = @active) ORDER BY T.[DateStart]",
                "@userId", _userId.ToString(), "@operatorId", _operatorId.ToString(), "@empty", Guid.Empty.ToString(),
                "@onlyActive", _onlyActive, "@active", (int)TaskStates.Active)).Select(x => new Task
            {
                ID = ReadGuid(x, "TaskID"),
                CardTemplate = GetCardTemplate(ReadGuid(x, "CardTemplateID")),
                DateStart = (DateTime)x["DateStart"],
                DateFinish = (DateTime)x["DateFinish"],
                Number = Convert.ToInt32(x["Number"]),
                Done = Convert.ToInt32(x["Done"]),
                OperatorId = ReadGuid(x, "OperatorID"),
                OperatorName = x["OperatorName"] as string,
                UserId = ReadGuid(x, "UserID"),
                UserName = x["UserName"] as string,
                State = (TaskStates)Convert.ToInt32(x["State"])
            }).ToList();
        }

        /// <summary>
        /// Сохраняет задачу; новой (ID = Guid.Empty) назначается ID, сохраненная новая задача становится активной
        /// </summary>
        public void SetTask(Task _task)
        {
            // The generated ID is written back, so the caller keeps it for later saves.
            if (_task.ID == Guid.Empty)
                _task.ID = Guid.NewGuid();
            // A task in state New is saved as Active; other states are saved unchanged.
            if (_task.State == TaskStates.New)
                _task.State = TaskStates.Active;
            // Same upsert as elsewhere; CardTemplate must be set, because its ID is read for
            // @templateId.
            Execute(@"UPDATE [Score].[Task] SET [CardTemplateID] = @templateId, [DateStart] = @dateStart, [DateFinish] = @dateFinish, [Number] = @number,
  [OperatorID] = @operatorId, [OperatorName] = @operatorName, [UserID] = @userId, [UserName] = @userName, [State] = @state WHERE [TaskID] = @id;
INSERT INTO [Score].[Task] ([TaskID], [CardTemplateID], [DateStart], [DateFinish], [Number], [OperatorID], [OperatorName], [UserID], [UserName], [State])
SELECT @id, @templateId, @dateStart, @dateFinish, @number, @operatorId, @operatorName, @userId, @userName, @state
WHERE NOT EXISTS (SELECT 1 FROM [Score].[Task] WHERE [TaskID] = @id)",
                "@id", _task.ID.ToString(), "@templateId", _task.CardTemplate.ID.ToString(), "@dateStart", _task.DateStart, "@dateFinish", _task.DateFinish,
                "@number", _task.Number, "@operatorId", _task.OperatorId.ToString(), "@operatorName", _task.OperatorName,
                "@userId", _task.UserId.ToString(), "@userName", _task.UserName, "@state", (int)_task.State);
        }
        #endregion

        #region Чтение строк
        /// <summary>
        /// Serves both GetGlobalParameters and the fourth result set of LoadCardTemplate, whose
        /// queries both expose the kind's name as Name. ParameterValues is left unset here.
        /// </summary>
        private static GlobalParameter ReadGlobalParameter(DataRow _row)
        {
            return new GlobalParameter
            {
                ID = ReadGuid(_row, "GlobalParameterID"),
                ParameterType = new GlobalParameterType { ID = ReadGuid(_row, "GlobalParameterTypeID"), Name = (string)_row["Name"] }
            };
        }

        /// <summary>
        /// Value is read with as string, so a NULL value becomes null.
        /// </summary>
        private static GlobalParameterValue ReadGlobalParameterValue(DataRow _row)
        {
            return new GlobalParameterValue
            {
                ID = ReadGuid(_row, "GlobalParameterValueID"),
                ParameterID = ReadGuid(_row, "GlobalParameterID"),
                Value = _row["Value"] as string
            };
        }

        /// <summary>
        /// Shared by LoadCardTemplate and LoadCard, whose queries both return the option and
        /// score-kind columns under these names.
        /// </summary>
        private static BlockParameterValue ReadBlockParameterValue(DataRow _row)
        {
            return new BlockParameterValue
            {
                ID = ReadGuid(_row, "BlockParameterValueID"),
                Value = Convert.ToInt32(_row["Value"]),
                ScoreType = new ScoreType { ID = Convert.ToInt16(_row["ScoreTypeID"]), Name = (string)_row["Name"], IsActive = Convert.ToBoolean(_row["IsActive"]) }
            };
        }
        #endregion

        #region Выполнение команд
        /// <summary>
        /// Takes the last result set. For a single SELECT that is its only table; for a batch
        /// ending in a SELECT, it is that final result.
        /// </summary>
        private static IEnumerable<DataRow> Rows(DataSet _ds)
        {
            return Rows(_ds.Tables[_ds.Tables.Count - 1]);
        }

        /// <summary>
        /// Cast gives typed DataRow items for LINQ and is evaluated lazily as the caller
        /// enumerates.
        /// </summary>
        private static IEnumerable<DataRow> Rows(DataTable _table)
        {
            return _table.Rows.Cast<DataRow>();
        }

        /// <summary>
        /// NULL becomes Guid.Empty. Other values are parsed from their string form, so
        /// uniqueidentifier and text columns both work; text that is not a Guid throws
        /// FormatException.
        /// </summary>
        private static Guid ReadGuid(DataRow _row, string _column)
        {
            return _row[_column] == DBNull.Value ? Guid.Empty : new Guid(_row[_column].ToString());
        }
        #endregion
    }
}
