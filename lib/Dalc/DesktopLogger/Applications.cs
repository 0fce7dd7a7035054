using System.Drawing;

namespace RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications
{
    /// <summary>
    /// Группа приложений ([DesktopLogger].[ApplicationGroup]) и ее цвет на диаграммах
    /// </summary>
    public class ApplicationGroup
    {
        public int ApplicationGroupId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Color GroupColor { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Приложение, за работой в котором следит журнал рабочего стола, по имени файла процесса
    /// </summary>
    public class Application
    {
        public int ApplicationId { get; set; }
        public string Name { get; set; }
        public string ProcessFileName { get; set; }
        /// <summary>
        /// null - приложение не входит в группу
        /// </summary>
        public ApplicationGroup Group { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
