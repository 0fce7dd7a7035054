/*
 * Opens a named report in a reports handler, passing a parameter dictionary built from the
 * caller's request. The static Activate searches the handler's loaded reports for a matching
 * report name, refreshing the list once if it is empty, and hands the match and the parameters to
 * DisplayReport. Each instance Show method fills the current UI language plus one report-specific
 * value. It then calls Activate with the handler given to the constructor and a fixed report name.
 * Every failure is logged and reported as false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ReportsBrowser;
using RALMEFEN.Utils;

namespace ReportsBrowserPlugin
{
    public class ReportActivator
    {
        /// <summary>
        /// Handler that every Show method passes to Activate; only the constructor sets it.
        /// </summary>
        readonly UCReportsHandler m_reportsHandler;

        public ReportActivator(UCReportsHandler reportsBrowser)
        {
            m_reportsHandler = reportsBrowser;
        }

        /// <summary>
        /// Returns true once DisplayReport has been called. Returns false when no reports exist
        /// even after a refresh, when reportName is null or empty, when no report has that name, or
        /// when any step throws.
        /// </summary>
        public static bool Activate(UCReportsHandler reportsBrowser, string reportName,
                                     Dictionary<string, string> parameters)
        {
            try
            {
                if (reportsBrowser != null)
                {
                    // The handler's reports are taken into a list, so the count check and the name
                    // search below work on one snapshot.
                    List<ReportConfig> reports = reportsBrowser.Reports.ToList();
                    if (reports.Count == 0)
                    {
                        // An empty list triggers a single refresh before giving up, so activation
                        // still works when reports were never loaded.
                        reportsBrowser.RefreshReports();
                        reports = reportsBrowser.Reports.ToList();
                    }

                    if (reports.Count == 0)
                        return false;

                    ReportConfig activeReport;
                    if (string.IsNullOrEmpty(reportName))
                    {
                        Log.Instance.Error("ReportActivator.Activate: argument reportName is empty!");
                        return false;
                    }
                    else
                    {
                        // The match is exact and case-sensitive on ReportName; if several
                        // configurations share a name, the first in list order wins.
                        activeReport = reports.FirstOrDefault(x => x.ReportName == reportName);
                    }

                    if (activeReport != null)
                    {
                        reportsBrowser.DisplayReport(activeReport, parameters);
                    }
                    else
                    {
                        Log.Instance.Error(string.Format("ReportActivator.Activate: Failed to get tab with Report name '{0}'",
                                                         reportName));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from the refresh or from DisplayReport end here, so callers only ever
                // see false.
                Log.Instance.Exception(ex).Error("ReportActivator.Activate: DisplayReport error!");
                return false;
            }
        }

        public bool ShowUserList(bool isOnlineOnly)
        {
            // IsOnlineOnly travels as text, true as "1" and false as "0"; Language is the
            // two-letter code of the current UI culture, for example "en".
            var parameters = new Dictionary<string, string>
                                 {
                                     {"Language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName},
                                     {"IsOnlineOnly", isOnlineOnly ? "1" : "0"}
                                 };
            return Activate(m_reportsHandler, "UserList", parameters);
        }


        


        public bool ShowUserRights(IEnumerable<Guid> userId)
        {
            // The ids are joined with a vertical bar, so two users give "guidA|guidB" and an empty
            // sequence gives an empty string.
            var parameters = new Dictionary<string, string>
                                 {
                                     {"Language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName},
                                     {"agUserId", string.Join("|",userId)}
                                 };
            return Activate(m_reportsHandler, "UserRights", parameters);
        }


        /// <summary>
        /// Same parameters as ShowUserRights, but it opens the HistoryUserRights report.
        /// </summary>
        public bool ShowUserRightChanged(IEnumerable<Guid> userId)
        {
            var parameters = new Dictionary<string, string>
                                 {
                                     {"Language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName},
                                     {"agUserId", string.Join("|",userId)}
                                 };
            return Activate(m_reportsHandler, "HistoryUserRights", parameters);
        }


        /// <summary>
        /// Resource ids are joined with "|" under the key agResourceId, the same way user ids are
        /// joined for the user reports.
        /// </summary>
        public bool ShowResourceRights(IEnumerable<Guid> resourceId)
        {

            var parameters = new Dictionary<string, string>
                                 {
                                     {"Language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName},
                                     {"agResourceId", string.Join("|",resourceId)}
                                 };
            return Activate(m_reportsHandler, "ResourceRights", parameters);
        }


        /// <summary>
        /// Same parameters as ShowResourceRights, but it opens the HistoryResourceRights report.
        /// </summary>
        public bool ShowResourceRightsChanged(IEnumerable<Guid> resourceId)
        {

            var parameters = new Dictionary<string, string>
                                 {
                                     {"Language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName},
                                     {"agResourceId", string.Join("|", resourceId)}
                                 };
            return Activate(m_reportsHandler, "HistoryResourceRights", parameters);
        }
    }
}
