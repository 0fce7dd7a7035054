/*
 * Plain data classes that carry Gantt chart tasks and calls, with property names kept as they
 * stand for the serialized fields. GantObject bundles the task and call arrays, and its
 * single-array constructors set the other array to empty rather than null.
 */
using System;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.ApplicationsAndCallsClasses
{
    /// <summary>
    /// GantObject class to help converting to JsonObject
    /// </summary>
    class TaskObject
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public string taskName { get; set; }
        public string status { get; set; }
        public string color { get; set; }

        public TaskObject(DateTime startDate, DateTime endDate, string taskName, string status, string color)
        {
            this.startDate = startDate;
            this.endDate = endDate;
            this.taskName = taskName;
            this.status = status;
            this.color = color;
        }
    }
    class CallObject
    {
        public CallObject(Guid callId, DateTime startTime, TimeSpan duration)
        {
            // The Guid is stored as text, and endDate is computed from startDate only after
            // startDate is set. A start of 10:00:00 with a 90-second duration gives 10:01:30.
            this.callId = callId.ToString();
            startDate = startTime;
            endDate = startDate.Add(duration);
        }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public string callId { get; set; }
    }
    class GantObject
    {
        public TaskObject[] tasks { get; set; }
        
        public CallObject[] calls { get; set; }

        /// <summary>
        /// No constructor sets this, so it stays null unless assigned.
        /// </summary>
        public string[] taskTypes { get; set; }

        public GantObject(TaskObject[] tasks, CallObject[] calls)
        {
            this.tasks = tasks;
            this.calls = calls;
        }

        public GantObject(TaskObject[] tasks)
        {
            this.tasks = tasks;
            calls = new CallObject[]{};
        }
        public GantObject(CallObject[] calls)
        {
            tasks = new TaskObject[] {};
            this.calls = calls;
        }
    }
}
