using System;
using System.Collections.Generic;

namespace Dalc.Score
{
    /// <summary>
    /// Заполненная карта оценки звонка оператора ([Score].[Card])
    /// </summary>
    public class Card
    {
        public Card()
        {
            CallLID = -1;
            Comments = new List<Comment>();
            BlockParameterValues = new Dictionary<Guid, BlockParameterValue>();
            GlobalParameterValues = new Dictionary<Guid, GlobalParameterValue>();
        }

        public Guid ID { get; set; }
        public string Name { get; set; }
        public Guid CardTemplateID { get; set; }
        public Guid CallID { get; set; }
        /// <summary>
        /// -1 - карта не относится к звонку
        /// </summary>
        public long CallLID { get; set; }
        /// <summary>
        /// Начало оцененного звонка
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime DateCreate { get; set; }
        public string StrDateCreate { get { return DateCreate.ToString("G"); } }
        public CTIOperator Operator { get; set; }
        /// <summary>
        /// Заполнивший карту супервизор
        /// </summary>
        public Dalc.AR.User User { get; set; }
        /// <summary>
        /// Задача супервизора, по которой заполнена карта (Guid.Empty - без задачи)
        /// </summary>
        public Guid Task { get; set; }
        public float TotalScore { get; set; }
        /// <summary>
        /// История изменений карты
        /// </summary>
        public string History { get; set; }
        public List<Comment> Comments { get; set; }
        /// <summary>
        /// Выбранные оценки по ID вопроса (BlockParameter)
        /// </summary>
        public Dictionary<Guid, BlockParameterValue> BlockParameterValues { get; set; }
        /// <summary>
        /// Выбранные значения по ID глобального параметра
        /// </summary>
        public Dictionary<Guid, GlobalParameterValue> GlobalParameterValues { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Комментарий к карте
    /// </summary>
    public class Comment
    {
        public Guid ID { get; set; }
        public string Text { get; set; }
        public DateTime DateCreate { get; set; }
        public string StrDateCreate { get { return DateCreate.ToString("G"); } }
        public Dalc.AR.User User { get; set; }
        public string UserName { get { return User == null ? string.Empty : User.UserName; } }
        /// <summary>
        /// Комментарий отправлен оператору почтой
        /// </summary>
        public bool IsMailSend { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public enum TaskStates
    {
        New = 0,
        Active = 1,
        NotActive = 2
    }

    /// <summary>
    /// Задача супервизора: оценить Number звонков оператора по шаблону в период
    /// </summary>
    public class Task
    {
        public Guid ID { get; set; }
        public CardTemplate CardTemplate { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateFinish { get; set; }
        public int Number { get; set; }
        /// <summary>
        /// Сколько карт по задаче уже заполнено
        /// </summary>
        public int Done { get; set; }
        public Guid OperatorId { get; set; }
        public string OperatorName { get; set; }
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public TaskStates State { get; set; }
    }
}
