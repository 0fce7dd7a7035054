/*
 * Wraps a QM Task for display and copies its name, time window, limit and processed count into
 * fields that the read-only properties return. A wrapper built with a task fills these fields at
 * once. Update reloads the whole task list, finds the entry with the same ID and refreshes the
 * copied values from it.
 */
using System;
using System.Collections.Generic;
using Dalc.QM;
using RALMEFEN.Utils;

namespace OperatorUI
{
    class TaskWrapper
    {
        Task m_Task;

        string m_TaskName;
        DateTime m_DateStart;
        DateTime m_DateFinish;
        int m_Number;
        int m_Done;


        public Task Task
        {
            get
            {
                return m_Task;
            }
        }


        public string TaskName
        {
            get
            {
                return m_TaskName;
            }
        }


        public DateTime DateStart
        {
            get
            {
                return m_DateStart;
            }
        }


        public DateTime DateFinish
        {
            get
            {
                return m_DateFinish;
            }
        }


        public int Number
        {
            get
            {
                return m_Number;
            }
        }


        public int Done
        {
            get
            {
                return m_Done;
            }
        }


        /// <summary>
        /// Completion means an exact match, for example LimitCount 100 with Processed 100 gives
        /// true, while 99 of 100 gives false.
        /// </summary>
        public bool IsTaskCompleted
        {
            get
            {
                return m_Done == m_Number;
            }
        }


        public TaskWrapper()
        {

        }


        public TaskWrapper(Task task)
        {
            SetTask(task);
        }


        /// <summary>
        /// The first task given is kept as m_Task, and later calls only refresh the copied fields,
        /// so the ID used by Update stays the same.
        /// </summary>
        private void SetTask(Task task)
        {
            if (m_Task == null)
            {
                m_Task = task;
            }
            // For example Name "Calls", TemplateName "Survey", TemplateVersion 2, DateCreate
            // MinValue and UserName "op" give "Calls, Survey_2, - (op)"; otherwise the date uses
            // the general "G" format.
            m_TaskName = string.Format("{0}, {1}_{2}, {3} ({4})", task.Name, task.TemplateName, task.TemplateVersion,
                task.DateCreate == DateTime.MinValue ? "-" : task.DateCreate.ToString("G"), task.UserName);
            m_DateStart = task.FromTime;
            m_DateFinish = task.ToTime;
            m_Number = task.LimitCount;
            m_Done = task.Processed;
        }


        /// <summary>
        /// Needs a wrapper built with a task, because m_Task.ID is read before the try block. If no
        /// task in the list has the same ID, nothing changes. If loading fails, the error is logged
        /// and a message box is shown.
        /// </summary>
        public void Update()
        {
            Guid taskId = m_Task.ID;

            List<Task> taskList = null;

            try
            {
                taskList = Dalc.BasicDalc<Dalc.QM.QMDalc>.Instance.TaskList();
                foreach (Task task in taskList)
                {
                    if (taskId == task.ID)
                    {
                        SetTask(task);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Instance.Exception(ex).Error("Unable to load QM task list");
                System.Windows.Forms.MessageBox.Show("Не возможно подключиться к DataService. Повторите попытку позже.");
            }

        }
    }
}
