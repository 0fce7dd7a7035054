using System;
using System.Drawing;

namespace Dalc
{
    /// <summary>
    /// Цветная пометка вызова ([dbo].[CallLabel])
    /// </summary>
    [Serializable]
    public class CallLabel
    {
        public Guid ID = Guid.NewGuid();
        /// <summary>
        /// Имя пометки в базе; у локализуемых пометок это ключ строки ресурсов
        /// </summary>
        public string Name = string.Empty;
        public string LocalizedName { get; set; } = string.Empty;
        /// <summary>
        /// Цвет фона, ARGB
        /// </summary>
        public int BackColor = Color.White.ToArgb();
        /// <summary>
        /// Цвет текста, ARGB
        /// </summary>
        public int ForeColor = Color.Black.ToArgb();
        /// <summary>
        /// Пометку можно удалить (встроенные пометки удалить нельзя)
        /// </summary>
        public bool bCanDelete = true;
        /// <summary>
        /// Имя пометки берется из ресурсов, переименовать ее нельзя
        /// </summary>
        public bool bIsLocalizable;

        public override string ToString()
        {
            return LocalizedName;
        }
    }
}
