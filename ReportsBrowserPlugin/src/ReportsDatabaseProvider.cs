/*
 * Connects the report data access layer to the browser's data-provider interface and applies the
 * current user's browse rights. Loading keeps only reports in groups the user may browse. Saving
 * compares the stored list with the caller's list by Id, deletes stored entries missing from the
 * caller's list, then adds or updates every entry given. Score categories follow the same save
 * pattern without any rights filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnumDescriptors;
using MMiscLib;
using ReportsBrowser;
using RALMEFEN.Utils;
using ArGui;

namespace ReportsBrowserPlugin
{
    internal class ReportsDatabaseProvider :  IReportsBrowserDataProvider
    {
        #region Methods
        #region Implementation of IReportsBrowserDataProvider

        /// <summary>
        /// A report passes only when its group is one of the five listed and the matching CanBrowse
        /// flag is set. The filter is lazy, so rights are checked each time the result is
        /// enumerated. Any failure is logged and yields null.
        /// </summary>
        public IEnumerable<ReportConfig> LoadReports()
        {
            try
            {
                var result = ReportsDalc.Instance.GetReportsConfigurations();

                var arManager = ArManager.Instance;
                return result
                    .Where(x => (x.Group == ReportGroup.Calls && arManager.CanBrowseCallsReports)
                                || (x.Group == ReportGroup.QM && arManager.CanBrowseQMReports)
                                || (x.Group == ReportGroup.Rights && arManager.CanBrowseRightsReports)
                                || (x.Group == ReportGroup.ScoreCards && arManager.CanBrowseScoreCardsReports)
                                || (x.Group == ReportGroup.Users && arManager.CanBrowseUsersReports)
                    );
                
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("ReportsDatabaseProvider.LoadReports");
            }
            return null;
        }

        public void SaveReports(IEnumerable<ReportConfig> _reportsList)
        {
            if (_reportsList == null)
                throw new ArgumentNullException("_reportsList");
            // Reports are matched by Id only, so an edited report with an unchanged Id counts as
            // still present.
            var keyEqualityComparer = new KeyEqualityComparer<ReportConfig>(report => report.Id);
            var initialReportsList = LoadReports();
            // The stored list comes from LoadReports, so only reports in groups the user may
            // browse can be deleted here; reports in other groups stay as they are.
            IEnumerable<ReportConfig> reportConfigsForDelete = initialReportsList.Except(_reportsList,
                                                                                         keyEqualityComparer);
            foreach (var reportConfig in reportConfigsForDelete)
            {
                ReportsDalc.Instance.RemoveReportConfiguration(reportConfig);
            }
            // The upserts run after the deletes, and each one decides on its own whether to insert
            // or update.
            foreach (var reportConfig in _reportsList)
            {
                ReportsDalc.Instance.AddOrUpdateReportConfiguration(reportConfig);
            }
        }

        public IEnumerable<ReportScoreInfo> LoadReportScores()
        {
            return ReportsDalc.Instance.GetReportsScores();
        }

        public void SaveReportScores(IEnumerable<ReportScoreInfo> _reportScoresList)
        {
            if (_reportScoresList == null)
                throw new ArgumentNullException("_reportScoresList");
            // Unlike reports, stored scores are not filtered, so any stored score missing from the
            // given list is deleted.
            var keyEqualityComparer = new KeyEqualityComparer<ReportScoreInfo>(score => score.Id);
            var loadedScoresList = LoadReportScores();
            var scoreInfosForDelete = loadedScoresList.Except(_reportScoresList, keyEqualityComparer);
            foreach (var scoreInfo in scoreInfosForDelete)
            {
                ReportsDalc.Instance.RemoveReportsScore(scoreInfo);
            }
            foreach (var scoreInfo in _reportScoresList)
            {
                ReportsDalc.Instance.AddOrUpdateReportsScore(scoreInfo);
            }
        }

        #endregion
        #endregion
    }
}
