/*
 * Defines player states and a contract to play, stop, pause and seek.
 */
namespace UVUControl {
	public enum PlayerState : uint {
		PRECREATE = 0xFF,
		IDLE = 0x0,
		LOADED = 0x1,
		/// <summary>
		/// State values build on each other: PLAY 3 contains LOADED's bit 1, and PAUSE 7 contains
		/// PLAY's bits.
		/// </summary>
		PLAY = 0x3,
		PAUSE = 0x7
	}
	public interface IPlayerControl {
		void Play();
		void Stop();
		void Pause();
		double Position { get; set; }
		double Duration { get; }
	}
}
