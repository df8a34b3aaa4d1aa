/*
 * Declares an embedded COM interop view of the speech voice interface with three members: its
 * status, speaking text, and waiting for speech to finish. TypeIdentifier lets the runtime treat
 * it as the same type as other copies that share its GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace DotNetSpeech
{
	[ComImport]
	[Guid("269316D8-57BD-11D2-9EEE-00C04F797396")]
	[TypeIdentifier]
	public interface ISpeechVoice
	{
		[DispId(1)]
		ISpeechVoiceStatus Status { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(1)] get; }

		/// <summary>
		/// Flags defaults to SVSFDefault; combining in SVSFlagsAsync returns before speech ends,
		/// and WaitUntilDone or Status can then follow its progress.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		int Speak([In][MarshalAs(UnmanagedType.BStr)] string Text, [In] SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		bool WaitUntilDone([In] int msTimeout);
	}
}
