/*
 * Run states start at 1, so SRSEIsSpeaking takes the next value, 2.
 */
using System.Runtime.InteropServices;


namespace DotNetSpeech
{
	[TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "DotNetSpeech.SpeechRunState")]
	public enum SpeechRunState
	{
		SRSEDone = 1,
		SRSEIsSpeaking
	}
}
