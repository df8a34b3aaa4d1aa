/*
 * Playback states with explicit values 1, 16 and 256, so an uninitialised PlayStatus (0) matches
 * no member.
 */
namespace Allemex.Core.VoicePlayer
{
	public enum PlayStatus
	{
		Stopped = 1,
		Playing = 16,
		Pause = 256
	}
}
