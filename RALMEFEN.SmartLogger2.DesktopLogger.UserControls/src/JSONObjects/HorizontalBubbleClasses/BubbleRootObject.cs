/*
 * Turns one application's timeline into a bubble row, and wraps the rows with start and end values
 * for a chart.
 */
using System.Collections.Generic;
using System.Linq;
using RALMEFEN.SmartLogger2.DesktopLogger.Analysis.Diagrams;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.HorizontalBubbleClasses
{
    public class BubbleObject
    {
        public BubbleObject(ApplicationTimeline applicationTimeline)
        {
            var dictionary = DesktopLoggerUiHelper.ApplicationGroups();

            var timelineItems = applicationTimeline.Timeline;

            // Throws KeyNotFoundException when the id is missing from the cached lookup.
            var app = dictionary[applicationTimeline.ApplicationId];

            name = app.Name;
            total =
                System.Convert.ToInt64(
                    System.TimeSpan.FromTicks(timelineItems.Sum(d => d.SpentTime.Ticks))
                        .TotalSeconds);

            // Each item becomes [x, seconds], with x stepping by 10. Items of 30s and 45.6s give
            // [10,30] and [20,46], since Convert.ToInt64 rounds.
            articles = timelineItems.Select((item, i) => new[] {(i + 1)*10, System.Convert.ToInt64(item.SpentTime.TotalSeconds)}).ToList();

            // ApplicationGroups assigns a group to every application it returns. ToHtml yields a
            // #RRGGBB string or a known color name.
            color = System.Drawing.ColorTranslator.ToHtml(app.Group.GroupColor);
        }

        public List<long[]> articles { get; set; }
        public long total { get; set; }
        public string name { get; set; }

        public string color { get; set; }
    }

    public class BubbleRootObject
    {
        public int startDate { get; set; }
        public int endDate { get; set; }
        public BubbleObject[] data { get; set; }
    }
}
