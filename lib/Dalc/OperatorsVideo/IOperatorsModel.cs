using System;
using System.Collections.Generic;

namespace Dalc
{
    /// <summary>
    /// Отрезок времени внутри суток DateStart: начало от начала суток и длина
    /// </summary>
    public interface IInterval
    {
        TimeSpan Start { get; }
        TimeSpan Length { get; }
        DateTime DateStart { get; }
    }

    /// <summary>
    /// Звонок, попавший в видеозапись экрана оператора
    /// </summary>
    public interface IVideoCall : IInterval
    {
        Guid CallId { get; set; }
        /// <summary>
        /// Полное имя звукового файла звонка или null
        /// </summary>
        string AudioFile { get; set; }
    }

    /// <summary>
    /// Видеозапись экрана оператора и звонки за ее время
    /// </summary>
    public interface IVideo : IInterval
    {
        Guid VideoId { get; }
        /// <summary>
        /// Полное имя файла видеозаписи
        /// </summary>
        string VideoFile { get; }
        int VideoType { get; }
        IEnumerable<IVideoCall> Calls { get; }
    }

    /// <summary>
    /// Видеозаписи одного оператора за сутки
    /// </summary>
    public interface IOperatorTimeLine
    {
        string OperatorName { get; set; }
        Guid OperatorId { get; set; }
        IEnumerable<IVideo> Video { get; }
    }

    /// <summary>
    /// Выделенный на шкале оператора отрезок
    /// </summary>
    public interface IOperatorTimeLineSelection : IOperatorTimeLine, IInterval
    {
        new DateTime DateStart { get; set; }
    }

    /// <summary>
    /// Видеозаписи операторов за сутки, по оператору на строку
    /// </summary>
    public interface IOperatorsModel : IEnumerable<IOperatorTimeLine>
    {
        IOperatorTimeLine this[int _index] { get; }
        int Count { get; }
        void Sort(Func<IOperatorTimeLine, IOperatorTimeLine, int> _comparison);
    }
}
