using System;
using System.Collections.Generic;
using EnumDescriptors;

namespace ReportsBrowser
{
    /// <summary>
    /// Отчет: группа, в которой он показывается, сервер отчетов (имя, экземпляр, порт, учетная запись),
    /// проект и имя отчета на сервере, отображаемое имя и параметры по умолчанию.
    /// </summary>
    public class ReportConfig
    {
        public Guid Id { get; set; }
        public ReportGroup Group { get; set; }
        public string ServerName { get; set; }
        public string ServerInstanceName { get; set; }
        public ushort ServerPort { get; set; }
        public string ProjectName { get; set; }
        public string ReportName { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string Name { get; set; }
        public Dictionary<string, string> Parameters { get; set; }

        public ReportConfig()
        {
            Parameters = new Dictionary<string, string>();
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? ReportName : Name;
        }
    }

    /// <summary>
    /// Категория итоговой оценки карт: диапазон баллов и цвет, которым отчеты его выделяют.
    /// </summary>
    public class ReportScoreInfo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public int MinScore { get; set; }
        public int MaxScore { get; set; }
        public string ScoreColor { get; set; }
    }

    /// <summary>
    /// Источник списка отчетов и категорий оценок для браузера отчетов.
    /// </summary>
    public interface IReportsBrowserDataProvider
    {
        IEnumerable<ReportConfig> LoadReports();
        void SaveReports(IEnumerable<ReportConfig> _reportsList);
        IEnumerable<ReportScoreInfo> LoadReportScores();
        void SaveReportScores(IEnumerable<ReportScoreInfo> _reportScoresList);
    }
}
