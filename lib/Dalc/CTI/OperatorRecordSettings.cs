using System;
using CommonModules;

namespace Dalc
{
    /// <summary>
    /// Запись экрана оператора: во время звонков и/или постоянная (для аналитики рабочего стола)
    /// </summary>
    [Flags]
    public enum OperatorRecordMode
    {
        NoRecord = 0,
        ScreenRecord = 1,
        DesktopScreenRecord = 2
    }

    /// <summary>
    /// Настройки записи экрана оператора ([dbo].[OperatorRecordSettings])
    /// </summary>
    [Serializable]
    public class OperatorRecordSettings
    {
        public Guid OperatorId;
        public OperatorRecordMode RecordMode;
        /// <summary>
        /// Профиль записи видео (null - профиль по умолчанию)
        /// </summary>
        public RecordingProfileEx RecordSettings;
    }
}
