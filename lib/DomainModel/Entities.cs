using System;
using System.Collections.Generic;

namespace DomainModel
{
    /// <summary>
    /// Сущность модели
    /// </summary>
    public interface IEntity
    {
    }

    /// <summary>
    /// Сущность модели с идентификатором
    /// </summary>
    public interface IEntity<T> : IEntity
    {
        T Id { get; }
    }

    /// <summary>
    /// Станция записи: ее папки и шлюзы (с источниками)
    /// </summary>
    public class Station : IEntity<Guid>
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public bool IsDeleted { get; set; }
        public StationModules Modules { get; set; }

        /// <summary>
        /// Модули станции, как они хранятся в базе
        /// </summary>
        public uint InstalledModules
        {
            get { return (uint)Modules; }
            set { Modules = (StationModules)value; }
        }

        public List<Folder> Folders { get; private set; }
        public List<GWSource> GWSources { get; private set; }

        public Station()
        {
            Folders = new List<Folder>();
            GWSources = new List<GWSource>();
        }

        /// <summary>
        /// На станции установлен шлюз: у нее есть IP-каналы
        /// </summary>
        public bool HasGateway
        {
            get { return GWSources.Exists(x => x.Sources.Exists(y => y.Type == SourceType.IP)); }
        }

        /// <summary>
        /// На станции установлен звуковой блок: у нее есть каналы звукового блока
        /// </summary>
        public bool HasSoundBlock
        {
            get { return GWSources.Exists(x => x.Sources.Exists(y => y.Type == SourceType.SB)); }
        }

        public override string ToString() { return Name; }
    }

    /// <summary>
    /// Папка источников станции
    /// </summary>
    public class Folder : IEntity<Guid>
    {
        public Guid Id { get; set; }
        public Guid StationId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Шлюз (точка подключения) станции и его источники
    /// </summary>
    public class GWSource : IEntity<Guid>
    {
        public Guid Id { get; set; }
        public Guid StationId { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public List<Source> Sources { get; private set; }

        public GWSource()
        {
            Sources = new List<Source>();
        }
    }

    /// <summary>
    /// Источник записи (канал)
    /// </summary>
    public abstract class Source : IEntity<Guid>
    {
        public Guid Id { get; set; }
        public Guid StationId { get; set; }
        public Guid FolderId { get; set; }
        public Guid GWSourceId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Номер источника в оборудовании
        /// </summary>
        public string Identifier { get; set; } = string.Empty;
        /// <summary>
        /// Адрес источника (телефонный номер или IP-адрес)
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Номер канала в оборудовании
        /// </summary>
        public int ChannelId { get; set; }
        public bool IsDeleted { get; set; }

        public Station Station { get; set; }
        public Folder Folder { get; set; }

        /// <summary>
        /// Шлюз станции, к которому относится источник
        /// </summary>
        public GWSource GWSource
        {
            get { return Station == null ? null : Station.GWSources.Find(x => x.Id == GWSourceId); }
        }

        public abstract SourceType Type { get; }

        public override string ToString() { return Name; }
    }

    /// <summary>
    /// Канал звукового блока
    /// </summary>
    public class SourceSB : Source
    {
        public override SourceType Type { get { return SourceType.SB; } }
    }

    /// <summary>
    /// IP-канал шлюза
    /// </summary>
    public class SourceIP : Source
    {
        public override SourceType Type { get { return SourceType.IP; } }
    }

    /// <summary>
    /// Оператор, его телефон и группы
    /// </summary>
    public class Operator : IEntity<Guid>
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid PhoneId { get; set; }
        public bool IsDeleted { get; set; }
        public Phone Phone { get; set; }
        public List<OperatorGroup> Groups { get; private set; }

        public Operator()
        {
            Groups = new List<OperatorGroup>();
        }

        public override string ToString() { return Name; }
    }

    /// <summary>
    /// Членство оператора в группе
    /// </summary>
    public class OperatorGroup : IEntity<Guid>
    {
        public Guid Id { get; set; }
        public Guid OperatorId { get; set; }
        public Guid GroupId { get; set; }
        public Group Group { get; set; }
    }

    /// <summary>
    /// Группа операторов
    /// </summary>
    public class Group : IEntity<Guid>
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        public override string ToString() { return Name; }
    }

    /// <summary>
    /// Телефон (адрес) оператора
    /// </summary>
    public class Phone : IEntity<Guid>
    {
        public Guid Id { get; set; }
        public string Address { get; set; }
    }
}
