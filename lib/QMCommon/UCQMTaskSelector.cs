/*
 * A drop-down of quality tasks that reports only the user's choices. FillList and SelectTask set
 * m_Updating while they change the combo, and OnSelectedIndexChanged raises TaskChanged only when
 * that flag is clear. Setting Tasks or ShowEmptyTask rebuilds the items and carries the current
 * selection over by task ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dalc.QM;
using MMiscLib;

namespace QMCommon
{
    /// <summary>
    /// Выбор задачи оценки качества из списка Tasks ("Имя (дата создания)"); первой строкой - "нет задачи",
    /// если ShowEmptyTask. TaskChanged - задачу выбрал пользователь.
    /// </summary>
    public class UCQMTaskSelector : UserControl
    {
        public event EventHandler<EventArgs<Task>> TaskChanged;

        private ComboBox m_Combo;
        private List<Task> m_Tasks = new List<Task>();
        private bool m_ShowEmptyTask = true;
        /// <summary>
        /// True while code changes the combo's items or index. It is cleared in finally blocks, so
        /// a failed change cannot leave the events muted.
        /// </summary>
        private bool m_Updating = false;

        /// <summary>Строка списка.</summary>
        private class TaskItem
        {
            public Task Task;
            public override string ToString()
            {
                // The empty item has no task and shows a blank line; the others show the task's
                // name with its creation date in brackets.
                return Task == null ? "" : string.Format("{0} ({1})", Task.Name, Task.DateCreate);
            }
        }

        public UCQMTaskSelector()
        {
            m_Combo = new ComboBox();
            m_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            m_Combo.Dock = DockStyle.Fill;
            m_Combo.SelectedIndexChanged += OnSelectedIndexChanged;
            Controls.Add(m_Combo);
            // Sized to the combo, so the control is exactly one drop-down high.
            Height = m_Combo.Height;
            // Starts with just the empty item, because ShowEmptyTask is true at first, and
            // SelectTask(null) selects that item.
            FillList(null);
        }

        [DefaultValue(true)]
        public bool ShowEmptyTask
        {
            get { return m_ShowEmptyTask; }
            set
            {
                m_ShowEmptyTask = value;
                FillList(SelectedTask);
            }
        }

        /// <summary>Задачи списка; выбранная задача остаётся выбранной, если она есть в новом списке.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Task> Tasks
        {
            get { return m_Tasks; }
            set
            {
                // A null list becomes empty. The getter returns this same list, so changing it in
                // place does not refill the combo.
                m_Tasks = value ?? new List<Task>();
                FillList(SelectedTask);
            }
        }

        /// <summary>Выбранная задача; null - задача не выбрана.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Task SelectedTask
        {
            get
            {
                TaskItem item = m_Combo.SelectedItem as TaskItem;
                return item != null ? item.Task : null;
            }
        }

        /// <summary>Выбирает задачу с идентификатором _taskId, если она есть в списке; иначе выбор снимается.</summary>
        public void TrySetSelectedTask(Guid _taskId)
        {
            Task task = m_Tasks.Find(t => t.ID == _taskId);
            SelectTask(task);
        }

        /// <summary>Снимает выбор задачи.</summary>
        public void Reset()
        {
            SelectTask(null);
        }

        private void FillList(Task _selected)
        {
            m_Updating = true;
            try
            {
                m_Combo.Items.Clear();
                if (m_ShowEmptyTask)
                    m_Combo.Items.Add(new TaskItem());
                foreach (Task task in m_Tasks)
                {
                    TaskItem item = new TaskItem();
                    item.Task = task;
                    m_Combo.Items.Add(item);
                }
            }
            finally
            {
                m_Updating = false;
            }
            // The old selection is looked up by ID in the new list, so an equal task held as
            // another object is still reselected; when the ID is not found, null is passed.
            SelectTask(_selected == null ? null : m_Tasks.Find(t => t.ID == _selected.ID));
        }

        private void SelectTask(Task _task)
        {
            m_Updating = true;
            try
            {
                // Clearing first means a task not in the list leaves nothing selected. Null
                // selects the empty item when it is shown, since that item's Task is null.
                m_Combo.SelectedIndex = -1;
                for (int i = 0; i < m_Combo.Items.Count; i++)
                {
                    if (((TaskItem)m_Combo.Items[i]).Task == _task)
                    {
                        m_Combo.SelectedIndex = i;
                        break;
                    }
                }
            }
            finally
            {
                m_Updating = false;
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_Updating && TaskChanged != null)
                TaskChanged(this, new EventArgs<Task>(SelectedTask));
        }
    }
}
