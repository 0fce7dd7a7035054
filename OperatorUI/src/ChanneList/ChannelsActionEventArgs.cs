using System.Collections.Generic;
using System.Linq;
using ChannelManager;

namespace OperatorUI.ChanneList
{
	/// <summary>
	/// Вспомогательный класс для передачи информации об каналах 
	/// на уровень формы, хоста и тд.
	/// </summary>
    public class ChannelsActionEventArgs : System.EventArgs
    {
        /// <summary>
        /// Список каналов.
        /// </summary>
        public List<ScreenChannel> Channels { get; private set; }

        /// <summary>
        /// Действие, выполняемое с каналами.
        /// </summary>
        public ChannelAction Action { get; set; }

        /// <summary>
        /// Дополнительный параметр, который может быть присоеденен к каналам.
        /// </summary>
        public object Parameter { get; set; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        ///     Параметр <see cref="_channels"/> равен null
        /// </exception>
        public ChannelsActionEventArgs(List<ScreenChannel> _channels)
            : this(_channels, ChannelAction.None)
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">
        ///     Параметр <see cref="_channels"/> равен null
        /// </exception>
        public ChannelsActionEventArgs(List<ScreenChannel> _channels, ChannelAction _action)
        {
            // A null list throws, so Channels is never null afterwards.
            if(_channels != null)
            {
                Channels = _channels;
                Action = _action;
            }
            else
                throw new System.ArgumentNullException("_channels");
        }

        public override string ToString()
        {
            // Joins source IDs with commas for log output.
            string guids = string.Join(",", Channels.Select(x => x.SourceId));
            return $"Guids: {guids}, Action: {Action}, Parameter: {Parameter}";
        }
    }
}
