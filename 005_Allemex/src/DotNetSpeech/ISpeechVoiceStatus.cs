/*
 * Exposes only the running state of a voice's status object, read through COM dispatch ID 4.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace DotNetSpeech
{
	[TypeIdentifier]
	[ComImport]
	[Guid("8BE47B07-57F6-11D2-9EEE-00C04F797396")]
	public interface ISpeechVoiceStatus
	{
		[DispId(4)]
		SpeechRunState RunningState
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
