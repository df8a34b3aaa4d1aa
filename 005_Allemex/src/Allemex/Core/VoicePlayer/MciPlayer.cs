/*
 * Plays audio files through the Windows MCI command-string interface as a process-wide singleton.
 * Each file is addressed by its short path, and that path is also the key of a map holding the
 * cancellation source of any timed playback task running for the file. Timed playback replays the
 * file on a background task for a given number of milliseconds. Its continuation then closes the
 * device and, unless cancelled, calls dec, which replays while PlayByWait has recorded pending
 * requests in a per-path wait count. Every play method calls Close(filePath) first, which stops an
 * earlier task on the same file or closes its device.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Allemex.Core.VoicePlayer
{
	/// <summary>
	/// Mci方式播放器，播放语音提醒
	/// </summary>
	public class MciPlayer
	{
		#region 单例

		/// <summary>
		/// Keyed by the short path from GetShortPathName. Entries are added by the timed Play
		/// overloads and removed by their continuation or by Close.
		/// </summary>
		private ConcurrentDictionary<string, CancellationTokenSource> _playTaskList;

		/// <summary>
		/// Keyed by the caller's filePath exactly as given, not the short path. A value of 0 means
		/// idle, 1 means playing, and higher values mean rounds waiting, capped at maxWaitCount +
		/// 1.
		/// </summary>
		private ConcurrentDictionary<string, int> _waitList;

		private static MciPlayer mciPlayer;

		private static readonly object instanceLock = new object();

		/// <summary>
		/// 构造函数
		/// </summary>
		MciPlayer()
		{
			_playTaskList = new ConcurrentDictionary<string, CancellationTokenSource>();
			_waitList = new ConcurrentDictionary<string, int>();
		}


		/// <summary>
		/// 播放器单例
		/// </summary>
		public static MciPlayer Instance
		{
			get
			{
				// Double-checked locking: once the instance exists, the outer check skips the
				// lock.
				if (mciPlayer == null)
				{
					lock (instanceLock)
					{
						if (mciPlayer == null)
							mciPlayer = new MciPlayer();
					}
				}
				return mciPlayer;
			}
		}

		#endregion


		#region Mci方式播放相关

		[DllImport("winmm.dll", CharSet = CharSet.Auto)]
		private static extern int mciSendString(string lpstrCommand, string lpstrReturnString, int uReturnLength, int hWndCallback);

		[DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern int GetShortPathName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string lpszLongPath, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] StringBuilder shortFile, uint cchBuffer);


		/// <summary>
		/// Mci方式播放
		/// </summary>
		/// <param name="filePath">文件名</param>
		public bool Play(string filePath)
		{
			return Play(filePath, false);
		}

		/// <summary>
		/// Mci方式播放等待模式
		/// </summary>
		/// <param name="filePath">文件名</param>
		public bool PlayByWait(string filePath,int duration, int maxWaitCount = 0)
		{
			int waitCount;

			_waitList.TryGetValue(filePath, out waitCount);


			// An absent or zero count means nothing is playing, so the count becomes 1 and
			// playback starts at once.
			if (!_waitList.ContainsKey(filePath) || waitCount == 0)
			{
				//直接播	
				_waitList.AddOrUpdate(filePath, 1, (key, value) => 1);
				return Play(filePath, duration);
			}
			else
			{
				//等待播
				waitCount = waitCount + 1;
				// For example, with count 1 and maxWaitCount 2 the count becomes 2, and with count
				// 3 it stays at 3. With the default maxWaitCount of 0 the cap is 1, so extra
				// requests are not queued.
				var newWaitCount = waitCount > maxWaitCount + 1 ? maxWaitCount + 1 : waitCount;
				_waitList.TryGetValue(filePath, out waitCount);
				_waitList.AddOrUpdate(filePath, 0, (key, value) => newWaitCount);//等待次数
				// Returns true only if the reread finds 0, meaning the count was reset after the
				// first read. Otherwise it returns false and leaves the queued round to dec.
				return waitCount == 0 && Play(filePath, duration);
			}
		}

		/// <summary>
		/// Mci方式播放
		/// </summary>
		/// <param name="filePath">文件名</param>
		/// <param name="isRepeat">是否重播</param>
		public bool Play(string filePath, bool isRepeat)
		{
			// A missing file returns false without sending any MCI command.
			if (!File.Exists(filePath))
				return false;
			var fileName = GetShortPathName(filePath);

			Close(filePath);

			// The result of open is ignored. Only a zero (success) reply to play makes the method
			// return true.
			mciSendString(string.Format("open \"{0}\" alias media", fileName), string.Empty, 0, 0);

			return mciSendString(string.Format("play \"{0}\"{1}", fileName, isRepeat ? " repeat" : string.Empty), string.Empty, 0, 0) == 0;
		}

		/// <summary>
		/// Mci方式播放
		/// 按播放时间，播放完成后关闭播放器
		/// </summary>

		/// <param name="filePath">文件名</param>
		/// <param name="duration">间隔毫秒数</param>
		public bool Play(string filePath, int duration)
		{
			// Returns true as soon as the task is started, not when playback succeeds.
			if (!File.Exists(filePath))
				return false;
			var durationRef = duration;
			var fileName = GetShortPathName(filePath);
			Close(filePath);

			var cancelToken = new CancellationTokenSource();
			// The token is registered before the task starts so that Close can find and cancel it.
			_playTaskList.AddOrUpdate(fileName, (key) => cancelToken, (key, value) => cancelToken);
			Task.Run(() =>
			{
				var length = GetLength(fileName);
				while (!cancelToken.IsCancellationRequested)
				{
					if (durationRef <= 0)
						break;
					// An unknown length of 0 means the file is never played, and the task just
					// waits out the duration.
					if (length <= 0)
					{  
						Thread.Sleep(durationRef);
						break;
					}

					// Closing before each reopen makes every round start from the beginning of the
					// file.
					mciSendString(string.Format("close \"{0}\"", fileName), string.Empty, 0, 0);
					if (length <= durationRef)
					{
						mciSendString(string.Format("open \"{0}\" alias media", fileName), string.Empty, 0, 0);
						mciSendString(string.Format("play \"{0}\"", fileName), string.Empty, 0, 0);
						Sleep(cancelToken, length);
					}
						
					else
					{
						mciSendString(string.Format("open \"{0}\" alias media", fileName, durationRef), string.Empty, 0, 0);
						mciSendString(string.Format("play \"{0}\"", fileName), string.Empty, 0, 0);
						Sleep(cancelToken, durationRef);
					}

					// Example with duration 5000 and length 2000: two full plays leave 1000 ms.
					// The third play is cut off after 1000 ms, the count drops to -1000 and the
					// loop ends.
					durationRef -= length;
				}
			}, cancelToken.Token).ContinueWith((t) =>
			{
				// Runs whether the loop ended, was cancelled or threw. It removes the entry from
				// the list, closes the device, and then, unless it was cancelled, lets dec start
				// the next waiting round.
				var stopped = cancelToken.IsCancellationRequested;
				if (!cancelToken.IsCancellationRequested)
					cancelToken.Cancel();
				_playTaskList.TryRemove(fileName, out cancelToken);

				mciSendString(string.Format("close \"{0}\"", fileName), string.Empty, 0, 0);
				// A cancelled run resets the wait count to 0, which drops any queued rounds.
				if (stopped)
					_waitList.AddOrUpdate(filePath, 0, (key, value) => 0);
				else
					Task.Run(() =>
					{
						// Runs on a separate task so that the replay, which calls Close and may
						// sleep, does not block this continuation.
						dec(filePath, duration);
					});//播完重新检查是否再有等待的播放请求
			});

			return true;
		}

		/// <summary>
		/// 等待次数减一，仍有等待时重新播放
		/// </summary>
		/// <param name="fileName">文件名</param>
		/// <param name="duration">播放毫秒数</param>
		private void dec(string fileName,int duration)
		{
			// Example: a count of 3 becomes 2 and the file plays again. A count of 1 becomes 0 and
			// nothing plays, so the next PlayByWait plays directly.
			if (_waitList.ContainsKey(fileName))
			{
				int value;
				_waitList.TryGetValue(fileName, out value);
				value = value - 1;
				_waitList.AddOrUpdate(fileName, 0, (key, val) => value >= 0 ? value : 0);//等待次数
				if (value > 0)
				{
					Play(fileName, duration);//等待队列里还在等待中，播放！
				}
			}
		}

		/// <summary>
		/// 批量播放
		/// </summary>
		/// <param name="filePaths"></param>
		public void Play(List<string> filePaths)
		{
			// A null or empty list does nothing. Each file is played untimed, and an exception
			// from one file does not stop the rest.
			if ((filePaths?.Count ?? 0) <= 0)
				return;
			foreach (var item in filePaths)
			{
				try
				{
					Play(item);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// 关闭Mci播放
		/// </summary>
		/// <param name="filePath">文件名</param>
		public bool Close(string filePath)
		{
			var result = true;
			var fileName = GetShortPathName(filePath);
			CancellationTokenSource temp;
			// When a timed task exists, it is cancelled and the method waits one second, because
			// the task checks its token only once per second. In that case the result stays true.
			if (_playTaskList.ContainsKey(fileName))
			{
				_playTaskList.TryRemove(fileName, out temp);
				temp.Cancel();
				Thread.Sleep(1000);
			}
			else
			{
				// With no timed task, the result is true only if MCI accepts the close.
				result = mciSendString(string.Format("close \"{0}\"", fileName), string.Empty, 0, 0) == 0;
			}

			return result;
		}

		public void Close()
		{
			// Closes every MCI device opened by this process. Cancelling the tasks afterwards
			// makes each continuation reset its wait count.
			mciSendString("close all", string.Empty, 0, 0);

			_playTaskList.ToList().ForEach(i => i.Value.Cancel());
			_playTaskList.Clear();
		}

		/// <summary>
		/// 得到播放状态
		/// </summary>
		/// <param name="fileName">文件名</param>
		/// <returns></returns>
		internal PlayStatus GetPlayStatus(string fileName)
		{
			string status = string.Empty;
			var shortFileName = GetShortPathName(fileName);

			// The padded string serves as the 128-character buffer that MCI writes its reply into.
			status = status.PadLeft(128, Convert.ToChar(" "));

			mciSendString(string.Format("status \"{0}\" mode", shortFileName), status, status.Length, 0);
			status = status.Trim();
			// English replies are matched on their first seven characters and Chinese replies on
			// their first two. An empty or failed reply, or any other text, yields Pause.
			if (status.Length > 7)
				switch (status.Substring(0, 7))
				{
					case "playing":
						return PlayStatus.Playing;
					case "stopped":
						return PlayStatus.Stopped;
				}
			else if (status.Length > 2)
				switch (status.Substring(0, 2))
				{
					case "播放":
						return PlayStatus.Playing;
					case "停止":
						return PlayStatus.Stopped;
				}
			return PlayStatus.Pause;
		}

		/// <summary>
		/// 得到The length带毫秒单位
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		internal int GetLength(string fileName)
		{
			string status = string.Empty;

			status = status.PadLeft(128, Convert.ToChar(" "));

			// The name is used as given, and the timed Play already passes a short path.
			mciSendString(string.Format("status \"{0}\" length", fileName), status, status.Length, 0);
			status = status.Trim();
			// Drops the last character of the trimmed reply. An empty reply gives 0, and a
			// non-numeric reply makes Convert.ToInt32 throw.
			status = status.Substring(0, status.Length > 0 ? status.Length - 1 : 0);
			if (!string.IsNullOrWhiteSpace(status))
			{
				return Convert.ToInt32(status);
			}

			return 0;
		}

		/// <summary>
		/// 得到路径
		/// </summary>
		/// <param name="fileName">文件名</param>
		/// <returns></returns>
		internal string GetShortPathName(string fileName)
		{
			int result = 0;
			// A relative name is resolved against the current directory.
			fileName = new FileInfo(fileName).FullName;
			// A first call with a null buffer returns the required size. A result of 0 means
			// failure, and the full path is used instead.
			result = GetShortPathName(fileName, null, 0);
			if (result == 0)
				return fileName;
			StringBuilder sb = new StringBuilder(result);
			result = GetShortPathName(fileName, sb, (uint)result);
			if (result != 0)
				return sb.ToString();
			else
				return fileName;
		}

		/// <summary>
		/// sleep函数可设置中止循环
		/// </summary>
		/// <param name="cancelToken">中止标记</param>
		/// <param name="length">sleep毫秒数</param>
		private void Sleep(CancellationTokenSource cancelToken, int length)
		{
			// Sleeps in one-second slices so cancellation is seen within a second. For example,
			// 2500 ms sleeps 1000, 1000 and then 500.
			while (!cancelToken.IsCancellationRequested && length > 1000)
			{
				Thread.Sleep(1000);
				length -= 1000;
			}
			if (!cancelToken.IsCancellationRequested && length > 0)
				Thread.Sleep(length);
		}


		/// <summary>
		/// Mci方式播放，使用指定的文件时长
		/// 按播放时间，播放完成后关闭播放器
		/// </summary>
		/// <param name="filePath">文件名</param>
		/// <param name="duration">间隔毫秒数</param>
		/// <param name="filelength">文件时长</param>
		public bool Play(string filePath, int duration, int filelength)
		{
			// Works like Play(filePath, duration), but uses the caller's filelength instead of
			// asking MCI. A filelength of 0 or less only waits.
			if (!File.Exists(filePath))
				return false;
			var durationRef = duration;
			var fileName = GetShortPathName(filePath);
			Close(filePath);

			var cancelToken = new CancellationTokenSource();
			_playTaskList.AddOrUpdate(fileName, (key) => cancelToken, (key, value) => cancelToken);
			Task.Run(() =>
			{
				var length = filelength;
				while (!cancelToken.IsCancellationRequested)
				{
					if (durationRef <= 0)
						break;
					if (length <= 0)
					{
						Thread.Sleep(durationRef);
						break;
					}

					mciSendString(string.Format("close \"{0}\"", fileName), string.Empty, 0, 0);
					if (length <= durationRef)
					{
						mciSendString(string.Format("open \"{0}\" alias media", fileName), string.Empty, 0, 0);
						mciSendString(string.Format("play \"{0}\"", fileName), string.Empty, 0, 0);
						Sleep(cancelToken, length);
					}

					else
					{
						mciSendString(string.Format("open \"{0}\" alias media", fileName, durationRef), string.Empty, 0, 0);
						mciSendString(string.Format("play \"{0}\"", fileName), string.Empty, 0, 0);
						Sleep(cancelToken, durationRef);
					}

					durationRef -= length;
				}
			}, cancelToken.Token).ContinueWith((t) =>
			{
				var stopped = cancelToken.IsCancellationRequested;
				if (!cancelToken.IsCancellationRequested)
					cancelToken.Cancel();
				_playTaskList.TryRemove(fileName, out cancelToken);

				mciSendString(string.Format("close \"{0}\"", fileName), string.Empty, 0, 0);
				if (stopped)
					_waitList.AddOrUpdate(filePath, 0, (key, value) => 0);
				else
					Task.Run(() =>
					{
						dec(filePath, duration);
					});//播完重新检查是否再有等待的播放请求
			});

			return true;
		}
		#endregion Mci方式播放相关

	}
}
