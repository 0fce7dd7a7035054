/*
 * Contract for getting and setting integer volume and balance.
 */
namespace UVUControl {
	interface IAudioSettings {
		int Volume { get; set; }
		int Balance { get; set; }
	}

}
