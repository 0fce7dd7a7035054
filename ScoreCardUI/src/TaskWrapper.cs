/*
 * Wraps a Task entity for display and binding. Most properties read or write straight through to
 * the wrapped task. TimeRange, the template-named range and TaskName instead build display values
 * from the task on every read. Properties marked not browsable stay out of property grids and
 * generated columns, so names, text ranges, number and done count remain visible.
 */
using System;
using System.Windows.Forms;
using ArGui;
using Dalc;
using Dalc.Score;
using ArControls = ArGui;
using Entity = Dalc.Score;


namespace ScoreCardUI
{
    /// <summary>
    /// Служит обёрткой для Entity.Task
    /// </summary>
    public class TaskWrapper
    {
        /// <summary>
        /// The default instance gets a fresh empty Task, so the forwarding properties have a target
        /// before one is assigned.
        /// </summary>
        Entity.Task m_Task = new Entity.Task();
        public TaskWrapper()
        { 
        }

        public TaskWrapper(Entity.Task _task)
        {
            m_Task = _task;
        }

        [System.ComponentModel.Browsable(false)]
        public Entity.Task Task
        {
            get { return m_Task; }
            set { m_Task = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Guid ID
        {
            get { return m_Task.ID; }
            set { m_Task.ID = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Guid OperatorId
        {
            get { return m_Task.OperatorId; }
            set { m_Task.OperatorId = value; }
        }

        public string UserName
        {
            get { return m_Task.UserName; }
            set { m_Task.UserName = value; }
        }

        public string OperatorName
        {
            get { return m_Task.OperatorName; }
            set { m_Task.OperatorName = value; }
        }

        public string CardTemplateName
        {
            // Needs the task's CardTemplate to be set. The name is read anew on each access.
            get { return m_Task.CardTemplate.Name; }
        }

        [System.ComponentModel.Browsable(false)]
        public Guid UserId
        {
            get { return m_Task.UserId; }
            set { m_Task.UserId = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public CardTemplate CardTemplate
        {
            get { return m_Task.CardTemplate; }
            set { m_Task.CardTemplate = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public DateTime DateStart
        {
            get { return m_Task.DateStart; }
            set { m_Task.DateStart = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public DateTime DateFinish
        {
            get { return m_Task.DateFinish; }
            set { m_Task.DateFinish = value; }
        }

        public DatePair TimeRange
        {
            // Returns a new DatePair on each read, so editing it does not change the task's dates.
            get { return new DatePair(DateStart, DateFinish); }
        }

        public DatePair TimeRangeWithScoreCardTemplateName
        {
            // Uses the template name as the caption, so the text gains ", name" when the name is
            // non-empty. Equality still compares the dates only.
            get { return new DatePair(DateStart, DateFinish, CardTemplateName); }
        }

        public string TaskName
        {
            get
            {
                // For operator "Op1" this gives "Op1: <start> - <finish>" with short dates.
                return OperatorName + ": " + TimeRange.ToString();
            }
        }

        public int Number
        {
            get { return m_Task.Number; }
            set { m_Task.Number = value; }
        }

        public int Done
        {
            get { return m_Task.Done; }
            set { m_Task.Done = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public TaskStates State
        {
            get { return m_Task.State; }
            set { m_Task.State = value; }
        }

        public override string ToString()
        {
            // The text form is TaskName, which is what a list shows for the item when no display
            // member is set.
            return TaskName;
        }
    }
}
