using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.ComponentModel;

namespace Dalc.Score
{
    /// <summary>
    /// Шаблон карты оценки ([Score].[CardTemplate]): блоки вопросов и глобальные параметры.
    /// Версия 0 - шаблон еще не сохранен; DateStop = DateTime.MinValue - шаблон действует.
    /// В списке шаблонов видны только имя и даты создания и закрытия строкой.
    /// </summary>
    public class CardTemplate
    {
        public CardTemplate()
        {
            Blocks = new List<Block>();
            Parameters = new List<GlobalParameter>();
        }

        [Browsable(false)]
        public Guid ID { get; set; }
        public string Name { get; set; }
        [Browsable(false)]
        public int Version { get; set; }
        [Browsable(false)]
        public DateTime DateCreate { get; set; }
        [Browsable(false)]
        public DateTime DateStop { get; set; }
        public string StrDateCreate { get { return DateCreate.ToString("G"); } }
        public string StrDateStop { get { return DateStop == DateTime.MinValue ? string.Empty : DateStop.ToString("G"); } }
        /// <summary>
        /// Автор шаблона
        /// </summary>
        [Browsable(false)]
        public Dalc.AR.User User { get; set; }
        /// <summary>
        /// null - общий шаблон всех отделов
        /// </summary>
        [Browsable(false)]
        public Dalc.AR.Departament Departament { get; set; }
        [Browsable(false)]
        public List<Block> Blocks { get; set; }
        [Browsable(false)]
        public List<GlobalParameter> Parameters { get; set; }

        public override bool Equals(object _obj)
        {
            var other = _obj as CardTemplate;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Блок вопросов шаблона; вес блока - его доля в итоговой оценке карты
    /// </summary>
    public class Block
    {
        public Block()
        {
            Parameters = new List<BlockParameter>();
        }

        public Guid ID { get; set; }
        public BlockType BlockType { get; set; }
        public int Weight { get; set; }
        public List<BlockParameter> Parameters { get; set; }

        public override string ToString()
        {
            return BlockType == null ? string.Empty : BlockType.Name;
        }
    }

    /// <summary>
    /// Вопрос блока: вид вопроса, вес в блоке и возможные оценки
    /// </summary>
    public class BlockParameter
    {
        public Guid ID { get; set; }
        public Guid BlockID { get; set; }
        public BlockParameterType ParameterType { get; set; }
        public int Weight { get; set; }
        public List<BlockParameterValue> ParameterValues { get; set; }

        public override string ToString()
        {
            return ParameterType == null ? string.Empty : ParameterType.Name;
        }
    }

    /// <summary>
    /// Возможная оценка вопроса: вид оценки и ее значение
    /// </summary>
    public class BlockParameterValue
    {
        public Guid ID { get; set; }
        public ScoreType ScoreType { get; set; }
        public int Value { get; set; }

        public override string ToString()
        {
            return ScoreType == null ? string.Empty : ScoreType.Name;
        }
    }

    /// <summary>
    /// Вид блока вопросов (справочник)
    /// </summary>
    public class BlockType
    {
        public Guid ID { get; set; }
        public string Name { get; set; }

        public override bool Equals(object _obj)
        {
            var other = _obj as BlockType;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Вид вопроса (справочник)
    /// </summary>
    public class BlockParameterType
    {
        public Guid ID { get; set; }
        public string Name { get; set; }

        public override bool Equals(object _obj)
        {
            var other = _obj as BlockParameterType;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Вид оценки (справочник); удаленный вид остается в базе неактивным. ID = -1 - вид еще не сохранен.
    /// </summary>
    public class ScoreType
    {
        public ScoreType()
        {
            ID = -1;
            IsActive = true;
        }

        public short ID { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// ID вида оценки с тем же именем (без учета регистра) из списка или -1
        /// </summary>
        public short FindByName(IList _types)
        {
            foreach (ScoreType type in _types)
                if (string.Compare(type.Name, Name, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return type.ID;
            return -1;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Глобальный параметр карты (не входит в блоки и не оценивается): вид и список возможных значений
    /// </summary>
    public class GlobalParameter
    {
        public GlobalParameter()
        {
            ParameterType = new GlobalParameterType();
        }

        public Guid ID { get; set; }
        public GlobalParameterType ParameterType { get; set; }
        public List<GlobalParameterValue> ParameterValues { get; set; }

        public override bool Equals(object _obj)
        {
            var other = _obj as GlobalParameter;
            return other != null && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override string ToString()
        {
            return ParameterType == null ? string.Empty : ParameterType.Name;
        }
    }

    public class GlobalParameterType
    {
        public Guid ID { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class GlobalParameterValue
    {
        public Guid ID { get; set; }
        public Guid ParameterID { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
