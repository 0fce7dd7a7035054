using System;

namespace PropertyGridUtils
{
    /// <summary>
    /// Имя свойства в PropertyGrid: имя строки в NetUIResources и место свойства в списке.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DisplayNameAttribute : Attribute
    {
        private string m_resName;
        private int m_order;

        public DisplayNameAttribute(string _resName, int _order)
        {
            m_resName = _resName;
            m_order = _order;
        }

        public string ResName { get { return m_resName; } }
        public int Order { get { return m_order; } }

        /// <summary>Строка из ресурсов; без строки - само имя.</summary>
        public string DisplayName
        {
            get { return NetUIResources.ResStringLoader.LoadString(m_resName) ?? m_resName; }
        }
    }

    /// <summary>
    /// Категория свойства в PropertyGrid: имя строки в NetUIResources.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayCategoryAttribute : Attribute
    {
        private string m_resName;

        public DisplayCategoryAttribute(string _resName)
        {
            m_resName = _resName;
        }

        public string Category
        {
            get { return NetUIResources.ResStringLoader.LoadString(m_resName) ?? m_resName; }
        }
    }

    /// <summary>
    /// Границы целого значения: Minimum и Maximum входят в диапазон.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayValueBoundsAttribute : Attribute
    {
        private int m_minimum;
        private int m_maximum;

        public DisplayValueBoundsAttribute(int _minimum, int _maximum)
        {
            m_minimum = _minimum;
            m_maximum = _maximum;
        }

        public int Minimum { get { return m_minimum; } }
        public int Maximum { get { return m_maximum; } }
    }

    /// <summary>
    /// Свойство правится в PropertyGrid ползунком от Minimum до Maximum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayTrackBarAttribute : DisplayValueBoundsAttribute
    {
        public DisplayTrackBarAttribute(int _minimum, int _maximum)
            : base(_minimum, _maximum)
        {
        }
    }

    /// <summary>
    /// Свойство правится в PropertyGrid числовым полем от Minimum до Maximum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayNumericEditorAttribute : DisplayValueBoundsAttribute
    {
        public DisplayNumericEditorAttribute(int _minimum, int _maximum)
            : base(_minimum, _maximum)
        {
        }
    }

    /// <summary>
    /// Тексты (имена строк в NetUIResources), которыми PropertyGrid показывает true и false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayBoolValuesAttribute : Attribute
    {
        private string m_trueResName;
        private string m_falseResName;

        public DisplayBoolValuesAttribute(string _trueResName, string _falseResName)
        {
            m_trueResName = _trueResName;
            m_falseResName = _falseResName;
        }

        public string TrueText
        {
            get { return NetUIResources.ResStringLoader.LoadString(m_trueResName) ?? m_trueResName; }
        }

        public string FalseText
        {
            get { return NetUIResources.ResStringLoader.LoadString(m_falseResName) ?? m_falseResName; }
        }
    }

    /// <summary>
    /// Свойство настроек видео: PropDispNameWrapper, созданный без показа видео, его скрывает.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class VideoSettingsAttribute : Attribute
    {
        private bool m_isVideo;

        public VideoSettingsAttribute(bool _isVideo)
        {
            m_isVideo = _isVideo;
        }

        public bool IsVideo { get { return m_isVideo; } }
    }
}
