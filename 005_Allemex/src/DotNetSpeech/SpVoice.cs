using System.Runtime.InteropServices;


namespace DotNetSpeech
{
	/// <summary>
	/// SAPI voice COM class (CLSID 96749377-3391-11D2-9EE3-00C04F797396), used through ISpeechVoice.
	/// </summary>
	[ComImport]
	[Guid("269316D8-57BD-11D2-9EEE-00C04F797396")]
	[CoClass(typeof(object))]
	[TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "DotNetSpeech.SpVoice")]
	public interface SpVoice : ISpeechVoice
	{
	}
}
