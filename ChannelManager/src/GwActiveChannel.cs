using DomainModel;

namespace ChannelManager
{
	/// <summary>
	/// Оболочка облегающая ActiveChannel, обеспечивает типизацию канала.
	/// </summary>
	public class GwActiveChannel : ActiveChannel<SourceIP>
	{
		/// <summary>
		/// Стандартный конструктор класса GwActiveChannel.
		/// </summary>
		/// <param name="_source">Настройки каналов.</param>
		public GwActiveChannel(SourceIP _source)
			: base(_source) { }
	}
}
