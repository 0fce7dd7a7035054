using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OscillogramBuilder.OscilloBox;

namespace PlayerGUI
{
  /// <summary>
  /// Загрузка и разбор данных для плеера. При этом происходит разделение файлов по группам агента, т.е. для каждого агента создается объект FilegroupDescriptor
  /// </summary>
  public class PlayerDataLoader
  {
    private FileData[] m_files;
    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="_files"></param>
    public PlayerDataLoader(params FileData[] _files)
    {
      m_files = _files;
    }
    /// <summary>
    /// Коллекция разобранных файлов
    /// </summary>
    public FileData[] Files
    {
      get { return m_files; }
    }
    /// <summary>
    /// Создает список объектов FilegroupDescriptor на основе данных переданных в конструкторе
    /// </summary>
    /// <returns></returns>
    internal UCPlayer.FilegroupDescriptor[] getFileGroup()
    {
      // Groups are keyed by agent name, so files with the same non-empty AgentName end up in one
      // group.
      Dictionary<string, UCPlayer.FilegroupDescriptor> dictFileGroups = new Dictionary<string, UCPlayer.FilegroupDescriptor>();

      int length = m_files.Length;
      int id = 1;
      for (int i = 0; i < length; i++)
      {
        string key = m_files[i].AgentName;
        // Each file with an empty agent name gets its own numbered group, for example "Agent #1"
        // and then "Agent #2". Those files are never merged with each other. A null AgentName is
        // not caught here and becomes a dictionary key, which throws.
        if (key == "")
          key = string.Format("Agent #{0}", id++);
        if (!dictFileGroups.ContainsKey(key))
        {
          dictFileGroups.Add(key, new UCPlayer.FilegroupDescriptor(key));
        }

        UCPlayer.FileDescriptor fd = new PlayerGUI.UCPlayer.FileDescriptor();
        fd.FileName = m_files[i].FileName;
        fd.StartOffsetInMs = m_files[i].StartOffsetInMs;
        fd.StartTime = m_files[i].StartTime;
        //Если метаданных файла нет, мы все равно пытаемся воспользоваться случаем показать контроллеры и осциллограммы
        if (m_files[i].Labels == null)
          fd.Labels = new List<TextLabel>();
        else
        {
          // LabelData is converted to TextLabel. The channel value is cast between the two enums,
          // so they must keep matching numeric values.
          fd.Labels = new List<TextLabel>(m_files[i].Labels.Count);
          foreach (LabelData label in m_files[i].Labels)
          {
            fd.Labels.Add(new TextLabel(label.Id, label.PopupText, label.StartOffest, label.Duration, (TextLabel.LabelChannel)label.LabelChannel, label.BackgroundColor, new TextTags(label.GroupName), label.ReadOnly));
          }
        }
        if (m_files[i].EmoLabels != null)
        {
          // Emotion labels are appended after the converted labels. The list is therefore non-null
          // here even when Labels was null.
          fd.Labels.AddRange(m_files[i].EmoLabels);
        }
        if (m_files[i].DesktopLoggerLabels != null)
        {
          // The desktop logger list is copied, so later changes to the FileData list do not affect
          // the descriptor.
          fd.DesktopLoggerLabels = new List<TextLabelDesktopEvent>(m_files[i].DesktopLoggerLabels);
        }
        dictFileGroups[key].AddFile(fd);
      }

      // The group order follows Dictionary enumeration order, which is not guaranteed to match the
      // order files were added.
      UCPlayer.FilegroupDescriptor[] fileGroups = new UCPlayer.FilegroupDescriptor[dictFileGroups.Count];
      dictFileGroups.Values.CopyTo(fileGroups, 0);
      return fileGroups;
    }
  }

  /// <summary>
  /// Данные для ярлыка Label
  /// </summary>
  public class LabelData
  {
    private Guid m_id;
    /// <summary>
    /// Текст ЯРЛЫКА
    /// </summary>
    private string m_PopupText;
    /// <summary>
    /// Длительность
    /// </summary>
    private double m_Duration;
    /// <summary>
    /// Смещение начала
    /// </summary>
    private double m_StartOffest;
    /// <summary>
    /// Цвет фона
    /// </summary>
    private Color m_BackgroundColor;
    /// <summary>
    /// Канал
    /// </summary>
    private LabelChannel m_LabelChannel;
    /// <summary>
    /// Группа, к которой он принадлежит
    /// </summary>
    private string m_GroupName;
    /// <summary>
    /// ShowOrder only breaks ties between labels that share a start offset. It is not exposed as a
    /// property.
    /// </summary>
    private int m_ShowOrder;
    private bool m_readOnly = true;

    public LabelData(Guid _id, string _popupText, double _startOffest,double _duration, LabelChannel _channel, Color _backgroundColor, string _group_name, int _showOrder)
      : this(_id, _popupText, _startOffest, _duration,_channel, _backgroundColor, _group_name, _showOrder, true)
    {
    }

    public LabelData(Guid _id, string _popupText, double _startOffest, double _duration, LabelChannel _channel, Color _backgroundColor, string _group_name, int _showOrder, bool _readOnly)
    {
      m_id = _id;
      m_PopupText = _popupText;
      m_StartOffest = _startOffest;
      m_Duration = _duration;
      m_LabelChannel = _channel;
      m_BackgroundColor = _backgroundColor;
      m_GroupName = _group_name;
      m_ShowOrder = _showOrder;
      m_readOnly = _readOnly;
    }
    public Guid Id
    {
      get { return m_id; }
    }

    public double Duration
    {
      get { return m_Duration; }
    }
    public string PopupText
    {
      get { return m_PopupText; }
    }
    public double StartOffest
    {
      get { return m_StartOffest; }
    }
    public LabelChannel LabelChannel
    {
      get { return m_LabelChannel; }
    }
    public Color BackgroundColor
    {
      get { return m_BackgroundColor; }
    }
    public string GroupName
    {
      get { return m_GroupName; }
    }

    public bool ReadOnly
    {
      get { return m_readOnly; }
    }

    /// <summary>
    /// This sorts by start offset and then by ShowOrder. At offset 2.0, a speech label with order 0
    /// comes before an ASR label with order 1000.
    /// </summary>
    public static int Compare(LabelData label1, LabelData label2)
    {
      if (label1.m_StartOffest < label2.m_StartOffest) return -1;
      if (label1.m_StartOffest > label2.m_StartOffest) return 1;
      if (label1.m_ShowOrder < label2.m_ShowOrder) return -1;
      if (label1.m_ShowOrder > label2.m_ShowOrder) return 1;
      return 0;
    }
  }
  /// <summary>
  /// Данные, ассоцированные с одним аудиофайлом
  /// </summary>
  public class FileData
  {
    public Guid CallID
    {
      get { return m_callID; }
    }

    public DateTime StartTime
    {
      get { return m_startTime; }
    }
    
    private string m_fileName = string.Empty;
    /// <summary>
    /// Полный путь+имя файла
    /// </summary>
    public string FileName
    {
      get { return m_fileName; }
      set { m_fileName = value; }
    }

    private Dictionary<string, string> m_metadata;
    public Dictionary<string,string> MetadataDict
    {
      get { return m_metadata; }
      set { m_metadata = value; }
    }

    private int m_startOffsetInMs;
    /// <summary>
    /// Смещение внутри всего звонка (в миллисекундах)
    /// </summary>
    public int StartOffsetInMs
    {
      get { return m_startOffsetInMs; }
    }
    private string m_agentName = string.Empty;
    /// <summary>
    /// Имя агента
    /// </summary>
    public string AgentName
    {
      get { return m_agentName; }
    }
    private Guid m_callID = Guid.Empty;
    private List<LabelData> m_Labels;
    private DateTime m_startTime = DateTime.MinValue;
    
    private List<TextLabel> m_emoLabels;
    /// <summary>
    /// Ярлыки
    /// </summary>
    public List<LabelData> Labels
    {
      get { return m_Labels; }
    }
    /// <summary>
    /// Ярлыки эмоционального анализа
    /// </summary>
    public List<TextLabel> EmoLabels
    {
      get { return m_emoLabels; }
    }
    private List<TextLabelDesktopEvent> m_desktopLabels;
    public List<TextLabelDesktopEvent> DesktopLoggerLabels
    {
      get { return m_desktopLabels; }
    }
    /// <summary>
    /// Инициализирует новый экземпляр класса PlayerGUI.FileData
    /// </summary>
    /// <param name="_fileName">Полное имя файла</param>
    /// <param name="_startOffsetInMs">Смещение с начала файла (мм.)</param>
    /// <param name="_agentName">Имя агента</param>
    /// <param name="_labels">Ярлыки</param>
    public FileData(Guid _callID, DateTime _startTime, string _fileName, string _agentName, int _startOffsetInMs, List<LabelData> _labels, List<TextLabel> _emoLabels = null, List<TextLabelDesktopEvent> _desktopLabels = null)
    {
      m_callID = _callID;
      m_fileName = _fileName;
      m_startOffsetInMs = _startOffsetInMs;
      m_agentName = _agentName;
      m_Labels = _labels;
      m_startTime = _startTime;
      m_emoLabels = _emoLabels;
      m_desktopLabels = _desktopLabels;
    }
  }
}
