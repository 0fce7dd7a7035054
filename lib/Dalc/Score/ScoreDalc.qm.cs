// ScoreDalc has no GetCardTemplates() over every department, which 020's statistics wizard (UCParameters) calls, and no
// SetBlockType / DeleteBlockType, which 019's block types editor (FormBlockManager) calls; they stand here as
// extensions until ScoreDalc gets the members (then this file goes).
using System;
using System.Collections.Generic;
using System.Data;
using DataClient;
using DataService;
using Dalc.AR;

namespace Dalc.Score
{
    public static class ScoreDalcExtras
    {
        /// <summary>
        /// Шаблоны всех отделов и общие шаблоны, и закрытые, без блоков и параметров
        /// </summary>
        public static List<CardTemplate> GetCardTemplates(this ScoreDalc _dalc)
        {
            List<CardTemplate> result = _dalc.GetCardTemplates(Guid.Empty);
            foreach (Departament departament in ArDalc.Instance.GetDepartaments())
                result.AddRange(_dalc.GetCardTemplates(departament.ID));
            return result;
        }

        /// <summary>
        /// Сохраняет вид блока; новому (ID = Guid.Empty) назначается ID
        /// </summary>
        public static void SetBlockType(this ScoreDalc _dalc, BlockType _type)
        {
            if (_type.ID == Guid.Empty)
                _type.ID = Guid.NewGuid();
            Execute(@"UPDATE [Score].[BlockType] SET [Name] = @name WHERE [BlockTypeID] = @id;
INSERT INTO [Score].[BlockType] ([BlockTypeID], [Name]) SELECT @id, @name WHERE NOT EXISTS (SELECT 1 FROM [Score].[BlockType] WHERE [BlockTypeID] = @id)",
                "@id", _type.ID.ToString(), "@name", _type.Name);
        }

        /// <summary>
        /// Удаляет вид блока, если ни один шаблон его не использует (шаблоны и карты ссылаются на него)
        /// </summary>
        public static void DeleteBlockType(this ScoreDalc _dalc, Guid _id)
        {
            Execute(@"DELETE FROM [Score].[BlockType] WHERE [BlockTypeID] = @id
  AND NOT EXISTS (SELECT 1 FROM [Score].[Block] B WHERE B.[BlockTypeID] = @id)", "@id", _id.ToString());
        }

        private static void Execute(string _text, params object[] _args)
        {
            using (DataServiceClient serviceClient = DataServiceClient.Create())
            {
                var command = new DataCommand { CommandText = _text, CommandType = CommandType.Text };
                for (int i = 0; i + 1 < _args.Length; i += 2)
                    command.Parameters.AddWithValue((string)_args[i], _args[i + 1]);
                serviceClient.ExecuteNonQuery(command);
            }
        }
    }
}
