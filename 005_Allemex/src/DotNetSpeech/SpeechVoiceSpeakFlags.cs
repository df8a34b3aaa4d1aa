/*
 * Bit flags for Speak that can be combined with bitwise OR. SVSFNLPMask shares the value 64 with
 * SVSFNLPSpeakPunc.
 */
using System.Runtime.InteropServices;


namespace DotNetSpeech
{
	[TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "DotNetSpeech.SpeechVoiceSpeakFlags")]
	public enum SpeechVoiceSpeakFlags
	{
		SVSFDefault = 0,
		SVSFlagsAsync = 1,
		SVSFPurgeBeforeSpeak = 2,
		SVSFIsFilename = 4,
		SVSFIsXML = 8,
		SVSFIsNotXML = 16,
		SVSFPersistXML = 32,
		SVSFNLPSpeakPunc = 64,
		SVSFNLPMask = 64,
		SVSFVoiceMask = 127,
		/// <summary>
		/// -128 is ~127: every bit above SVSFVoiceMask's seven low bits in a 32-bit int.
		/// </summary>
		SVSFUnusedFlags = -128
	}
}
