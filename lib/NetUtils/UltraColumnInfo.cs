using System.Drawing;

namespace NetUtils
{
    /// <summary>
    /// Колонка сетки для выбора порядка сортировки: ключ, имя строки ресурсов (заголовок), картинка заголовка,
    /// направление и место в порядке сортировки (с 1).
    /// </summary>
    public class UltraColumnInfo
    {
        private string m_Key;
        private string m_Name;
        private Image m_Image;
        private bool m_Ascending = true;
        private int m_SortOrder;

        public UltraColumnInfo(string _key, string _name, Image _image)
        {
            m_Key = _key;
            m_Name = _name;
            m_Image = _image;
        }

        public string Key { get { return m_Key; } }
        public string Name { get { return m_Name; } }
        public Image Image { get { return m_Image; } }

        public bool Ascending
        {
            get { return m_Ascending; }
            set { m_Ascending = value; }
        }

        public int SortOrder
        {
            get { return m_SortOrder; }
            set { m_SortOrder = value; }
        }
    }
}
