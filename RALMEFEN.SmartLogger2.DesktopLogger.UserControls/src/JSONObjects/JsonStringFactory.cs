/*
 * Turns application-usage timelines, operator activity and call records into JSON strings for the
 * charts and the statistics table. Each internal method gets its data from
 * ApplicationStatisticsHelper, DesktopLoggerUiHelper.ApplicationGroups or the data-access classes.
 * It fills plain object graphs from the JSONObjects namespaces and serializes them with Json.NET.
 * The application dictionary, keyed by application id, supplies names, group names and group
 * colors, and every lookup into it requires the id to be present. The methods share no state
 * beyond the logger, so they can be called in any order.
 */
using System;
using RALMEFEN.SmartLogger2.DesktopLogger.Analysis;
using RALMEFEN.SmartLogger2.DesktopLogger.Analysis.Diagrams;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.ApplicationsAndCallsClasses;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.CircleClasses;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.HorizontalBubbleClasses;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.TableClasses;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.VerticalBubble;
using ApplicationDescription = RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.VerticalBubble.ApplicationDescription;
using ApplicationData = RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.VerticalBubble.ApplicationData;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Dalc;
using Newtonsoft.Json;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;
using RALMEFEN.Utils;
using Call = Dalc.Call;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects
{
    internal static class JsonStringFactory
    {
        /// <summary>
        /// Logger used only by OperatorString to trace task and call counts.
        /// </summary>
        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

        /// <summary>
        /// Buckets each timeline into fixed 10-second intervals. The chart starts at the first
        /// bucket (10) and ends at the longest application's bucket count times 10, so 6 buckets
        /// give endDate 60. DefaultIfEmpty makes endDate 0 instead of throwing when there are no
        /// applications.
        /// </summary>
        internal static string CalculateBubbleDiagramData(ApplicationTimelineResult[] timeline)
        {
            var diagramData = ApplicationStatisticsHelper.CalculateBubbleDiagram(timeline, TimeSpan.FromSeconds(10));

            var rootObject = new BubbleRootObject { startDate = 10 };
            rootObject.endDate = diagramData.Applications.Select(applicationTimeline => applicationTimeline.Timeline.Count).DefaultIfEmpty().Max() * 10;
            rootObject.data = diagramData.Applications.Select(ApplicationTimelineToBubbleObject).ToArray();

            return JsonConvert.SerializeObject(rootObject);
        }

        private static BubbleObject ApplicationTimelineToBubbleObject(ApplicationTimeline timeline)
        {
            return new BubbleObject(timeline);
        }

        /// <summary>
        /// Builds a two-level hierarchy of groups, then applications, whose leaf size is the total
        /// time spent in ticks. Returns an empty string rather than JSON when no application has
        /// usage.
        /// </summary>
        internal static string CalculateCircleDiagramData(ApplicationTimelineResult[] timeline)
        {
            var dictionary = DesktopLoggerUiHelper.ApplicationGroups();

            var circleDiagramData = ApplicationStatisticsHelper.CalculateCircleDiagram(timeline);
            var groups = new List<Group>();
            foreach (var applicationUsageTime in circleDiagramData.Applications)
            {
                var application = dictionary[applicationUsageTime.ApplicationId];
                // Groups are only created here, and only when absent, so their names stay unique
                // and SingleOrDefault cannot match two of them.
                var group = groups.SingleOrDefault(s => s.name.Equals(application.Group.Name));
                if (group == null)
                {
                    group = new Group
                    {
                        name = application.Group.Name,
                        color = ColorTranslator.ToHtml(application.Group.GroupColor).ToLowerInvariant()
                    };
                    groups.Add(group);
                }
                if (group.children == null)
                {
                    group.children = new List<App>();
                }
                // Application names are matched case-insensitively, so two ids whose names differ
                // only in case add into one leaf.
                var app = group.children.FirstOrDefault(s => s.name.Equals(application.Name, StringComparison.InvariantCultureIgnoreCase));
                if (app == null)
                {
                    app = new App { name = application.Name };
                    group.children.Add(app);
                }

                // Sizes accumulate across repeated entries; 2 s and 3 s for the same app give
                // 50,000,000 ticks.
                app.size += applicationUsageTime.TimeSpent.Ticks;
            }

            if (!groups.Any())
            {
                return string.Empty;
            }

            // The anonymous wrapper serializes as {"root": [...]}.
            var rootObject = new { root = groups };

            return JsonConvert.SerializeObject(rootObject);
        }

        /// <summary>
        /// Chooses the bucket width from the longest call: one thirtieth of its length in seconds,
        /// but at least 10.
        /// </summary>
        internal static string CalculateVerticalBubbleDiagramData(ApplicationTimelineResult[] timeline)
        {
            var dictionary = DesktopLoggerUiHelper.ApplicationGroups();
            var maxTime = timeline.Max(result => result.CallEndTime - result.CallStartTime);

            // Convert.ToInt32 rounds to nearest with ties to even. A 600 s longest call gives 20,
            // and a 465 s one gives 15.5, which rounds to 16. Anything under 300 s falls back to
            // 10.
            var interval = Convert.ToInt32(Math.Max(10.0,maxTime.TotalSeconds / 30.0));
            var diagramData = ApplicationStatisticsHelper.CalculateBubbleDiagram(timeline, TimeSpan.FromSeconds(interval));
            var applications = diagramData.Applications;
            // Start is one interval and stop is the largest bucket count times the interval. With
            // 20-second buckets and at most 9 buckets, the axis runs from 20 to 180.
            var rootObject = new BubbleRootObject { startDate = interval };
            rootObject.endDate = diagramData.Applications.Select(applicationTimeline => applicationTimeline.Timeline.Count).DefaultIfEmpty().Max() * interval;


            // Orders applications by group name, then by application name, so legend entries and
            // data come out grouped. Grouping by id and taking First keeps only the first timeline
            // of each id, so a repeated id contributes just its first series.
            var query = from at in applications orderby dictionary[at.ApplicationId].Group.Name, dictionary[at.ApplicationId].Name group at.Timeline by at.ApplicationId into o select new { o.Key, o, first = o.First() };

            var appsDescription = new List<ApplicationDescription>();
            var appsData = new List<ApplicationData>();

            foreach (var timelineItems in query)
            {
                var application = dictionary[timelineItems.Key];
                var appName = application.Name;
                appsDescription.Add(new ApplicationDescription() { name = appName, color = ColorTranslator.ToHtml(application.Group.GroupColor).ToLowerInvariant() });

                // Each bucket becomes a point at the end of its interval, (index + 1) * interval,
                // with its spent time rounded to whole seconds. With interval 20, the first three
                // buckets sit at 20, 40 and 60.
                appsData.AddRange(timelineItems.first.Select((t, index) => new ApplicationData { name = appName, value = Convert.ToInt32(t.SpentTime.TotalSeconds), position = (index + 1) * interval }));
            }

            // Empty string, not JSON, when no application has any buckets.
            if (!appsData.Any())
            {
                return string.Empty;
            }

            var root = new RootObject() { start = rootObject.startDate, stop = rootObject.endDate, step = interval, applications = appsDescription.ToArray(), data = appsData.ToArray() };
            return JsonConvert.SerializeObject(root);
        }

        /// <summary>
        /// Builds the Gantt chart for one operator over a single time range. Application tasks come
        /// from the operator result looked up by the operator text, and calls come from the call
        /// store filtered by the operator id.
        /// </summary>
        internal static string OperatorString(Guid ctiOperatorId, string ctiOperator, DateTime startTime, DateTime endTime)
        {
            var dalc = new DesktopLoggerDataServiceDalc();
            var operatorResult = dalc.GetOperatorResult(ctiOperator, startTime, endTime);
            var appDictionary = DesktopLoggerUiHelper.ApplicationGroups();

            // Sorting by group name, then application name, fixes the task order. That order also
            // sets the order of taskTypes below and which tasks are logged as first and last.
            var queryTasks = from o in operatorResult.ApplicationsTimeline
                             orderby appDictionary[o.Application.ApplicationId].Group.Name, o.Application.Name
                             select o;

            var tasks = queryTasks.Select(CreateNewTaskObject).ToArray();

            var calls = GetCalls(startTime, endTime, ctiOperatorId);

            Log.Debug("JsonStringFactory.OperatorString: apps count: {0}, calls count: {1}", tasks.Length, calls.Length);

            if (tasks.Any())
            {
                Log.Debug("JsonStringFactoryOperatorString: apps.First().startDate: {0}, apps.Last().endDate: {1}", tasks.First().startDate, tasks.Last().endDate);
            }

            // taskTypes lists each application name once, in the order it first appears among the
            // sorted tasks.
            var gant = new GantObject(tasks, calls)
            {
                taskTypes = queryTasks.Select(s => appDictionary[s.Application.ApplicationId].Name).Distinct().ToArray()
            };

            return JsonConvert.SerializeObject(gant);
        }

        /// <summary>
        /// A task spans Timestamp to Timestamp plus Duration and is colored by its application's
        /// group as a lowercase HTML color string.
        /// </summary>
        private static TaskObject CreateNewTaskObject(ApplicationStatisticsTimeline ast)
        {
            var dictionary = DesktopLoggerUiHelper.ApplicationGroups();
            var color = ColorTranslator.ToHtml(dictionary[ast.Application.ApplicationId].Group.GroupColor).ToLowerInvariant();
            var windowEventId = ast.WindowEventId.ToString();

            return new TaskObject(ast.Timestamp, ast.Timestamp.Add(ast.Duration), ast.Application.Name, windowEventId, color);
        }

        /// <summary>
        /// Requests calls through an XML filter carrying the date range, formatted as yyyy-MM-dd
        /// HH:mm:ss, and the operator id. A null result is treated as no calls.
        /// </summary>
        private static CallObject[] GetCalls(DateTime startTime, DateTime endTime, Guid ctiOperatorId)
        {
            var xml = string.Format("<Args><row Top = \"{0}\" DateFrom = \"{1}\" DateTill = \"{2}\" OperatorText=\"{3}\"/> </Args>", 20000, startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"), ctiOperatorId);
            var result = CallDALC.Instance.GetCallsWithXmlFilterEx(20000, xml) ?? Enumerable.Empty<Call>();
            return result.Select(CreateCallObject).ToArray();
        }

        private static CallObject CreateCallObject(Call call)
        {
            // Duration arrives as text and is parsed with TimeSpan.Parse, so "00:02:30" becomes
            // 150 seconds and a malformed value throws FormatException.
            return new CallObject(call.CallID, call.StartTime, TimeSpan.Parse(call.Duration));
        }

        /// <summary>
        /// Loads per-call results for the given call ids and combines them with the timeline into
        /// totals. It then wraps these with localized column labels for the statistics table.
        /// </summary>
        internal static string CalculateTableData(CallBase[] calls, ApplicationTimelineResult[] timeline)
        {
            var dalc = new DesktopLoggerDataServiceDalc();
            var callResults = dalc.GetCallResult(calls.Select(s => s.CallID).ToArray());

            var resultStatistics = ApplicationStatisticsHelper.CalculateStatisticsTable(callResults, timeline);

            var parameterLabel = NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_parameterLabel");
            var allCallslabel = NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_allCallsLabel");
            var averageLabel = NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_averageLabel");

            var tableData = new TableData
            {
                parameterLabel = parameterLabel,
                allCallslabel = allCallslabel,
                averageLabel = averageLabel,
                data = MakeObject(resultStatistics)
            };
            return JsonConvert.SerializeObject(tableData);
        }

        /// <summary>
        /// Produces seven rows of [label, total, per-call average]; the call-count row has a dash
        /// in place of an average.
        /// </summary>
        private static object[] MakeObject(TotalCallResultStatistics resultStatistics)
        {
            var totalStatisticse = resultStatistics.Total;
            var callCount = resultStatistics.Calls.Count;
            var callCountObject = new object[]
            {
                NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_callCount"), 
                callCount,
                @"—"
            };
            // Averages divide as double and are formatted with two decimals in the current
            // culture, so 7 transitions over 2 calls give 3.50. With zero calls the division
            // yields NaN or infinity instead of throwing. This row's total and average also carry
            // a unit suffix.
            var durationObject = new object[3]
            {
                NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_applicationsDuration"),
                (totalStatisticse.ApplicationsDuration.TotalSeconds).ToString(@"F2") + @" с",
                ((1.0 * totalStatisticse.ApplicationsDuration.TotalSeconds) / callCount).ToString(@"F2") + @" с"
            };
            var appCountObject = new object[3]
            {
                NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_applications"), 
                totalStatisticse.ApplicationCount,
                ((1.0 * totalStatisticse.ApplicationCount) / callCount).ToString(@"F2")
            };
            var transitionObject = new object[3]
            {
                NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_transition"),
                totalStatisticse.TransitionsCount,
                ((1.0 * totalStatisticse.TransitionsCount) / callCount).ToString(@"F2")
            };
            var copyPasteObject = new object[3]
            {
                NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_numberOfCopyPastes"),
                totalStatisticse.NumbersOfCopyPaste,
                ((1.0 * totalStatisticse.NumbersOfCopyPaste) / callCount).ToString(@"F2")
            };
            var hotKeysObject = new object[3]
            {
                NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_numberOfHotKeys"), 
                totalStatisticse.NumbersOfHotKeys,
                ((1.0*totalStatisticse.NumbersOfHotKeys)/callCount).ToString(@"F2")
            };
            var mouseWheelObject = new object[3]
            {
                NetUIResources.ResStringLoader.LoadString(@"CallStatistics_table_numberOfUsingWheel"), 
                totalStatisticse.NumbersOfUsingWheel,
                ((1.0*totalStatisticse.NumbersOfUsingWheel)/callCount).ToString(@"F2")
            };

            // Serializes as a JSON array of arrays, one inner array per row.
            return new object[]
            {
                callCountObject,
                durationObject,
                appCountObject,
                transitionObject,
                copyPasteObject,
                hotKeysObject,
                mouseWheelObject
            };
        }


    }
}
