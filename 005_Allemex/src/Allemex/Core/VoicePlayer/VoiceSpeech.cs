using System;
using System.Runtime.InteropServices;
using System.Threading;
using DotNetSpeech;
using Allemex.Core.Logger;

namespace Allemex.Core.VoicePlayer
{
	/// <summary>
	/// 语音合成类
	/// </summary>
	public class VoiceSpeech
	{
		#region 单例

		private SpVoice _speech;

		private int _voiceBroadCount;

		private static object instanceLock = new object();

		private static VoiceSpeech voiceSpeech;

		/// <summary>
		/// 构造函数
		/// 创建SpVoice
		/// </summary>
		VoiceSpeech()
		{
			const string clsid = "{96749377-3391-11D2-9EE3-00C04F797396}";
			// Creates the SAPI voice through its COM class id. This throws if SAPI is not
			// registered on the machine.
			Type type = Marshal.GetTypeFromCLSID(new Guid(clsid));
			_speech = (SpVoice)Activator.CreateInstance(type);
		}

		/// <summary>
		/// 语音合成单例
		/// </summary>
		public static VoiceSpeech Instance
		{
			get
			{
				if (voiceSpeech == null)
				{
					lock (instanceLock)
					{
						if (voiceSpeech == null)
							voiceSpeech = new VoiceSpeech();
					}
				}
				return voiceSpeech;
			}
		}

		#endregion

		#region 驱动库播放

		/// <summary>
		/// 语音播放
		/// </summary>
		/// <param name="words"></param>
		public void Say(string words)
		{
			// Purges any speech still queued or playing, so that new text replaces it instead of
			// being appended.
			Stop();

			try
			{
				if (_speech != null)
				{
					// Waits at most 10 ms for the purge to take effect before speaking
					// asynchronously.
					_speech.WaitUntilDone(10);
					_speech.Speak(words, SpeechVoiceSpeakFlags.SVSFlagsAsync);
				}
			}
			catch (Exception ex)
			{
				LogHelper.Error("语音合成播放异常。", ex);
			}
		}

		/// <summary>
		/// 停止播放
		/// </summary>
		public void Stop()
		{
			try
			{
				if (_speech != null)
				{
					_speech.Speak(string.Empty, SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
				}
			}
			catch (Exception ex)
			{
				LogHelper.Error("停止合成播放异常。", ex);
			}
		}

		/// <summary>
		/// 播放文字 异步回调方法
		/// </summary>
		/// <param name="words"></param>
		/// <param name="voiceCompletionAction"></param>
		public void SayAsnyCallBack(string words, Action voiceCompletionAction)
		{
			StopAsnyCallBac();

			int requestId;
			lock (instanceLock)
			{
				requestId = _voiceBroadCount;
			}

			if (_speech != null)
			{
				try
				{
					_speech.WaitUntilDone(10);
					_speech.Speak(words, SpeechVoiceSpeakFlags.SVSFlagsAsync);
					var asyncTaskThread = new Thread(delegate ()
					{
						// Busy-waits on a CPU core until the voice reports that it is done. A
						// purge by a later call also ends this wait.
						do
						{
						}
						while (_speech.Status.RunningState != SpeechRunState.SRSEDone);
						lock (instanceLock)
						{
							// Each StopAsnyCallBac call raises the count. Only the watcher whose count
							// is still the latest runs the callback, so text that was interrupted gets
							// no callback.
							var isSayLastWords = requestId != _voiceBroadCount;
							if (voiceCompletionAction != null && !isSayLastWords)
							{
								voiceCompletionAction();
							}
						}
					})
					{
						IsBackground = true,
					};
					asyncTaskThread.Start();
				}
				catch (Exception ex)
				{
					LogHelper.Error("语音合成播放异常。", ex);
				}
			}
		}

		/// <summary>
		/// 停止播放 异步回调方法
		/// </summary>
		public void StopAsnyCallBac()
		{
			try
			{
				lock (instanceLock)
				{
					// Raised before the purge so that the watcher of the interrupted text finds
					// a newer count and skips its callback.
					_voiceBroadCount++;
				}
				if (_speech != null)
				{
					_speech.Speak(string.Empty, SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
				}
			}
			catch (Exception ex)
			{
				LogHelper.Error("停止合成播放异常。", ex);
			}
		}
		#endregion 驱动库播放

	}
}
