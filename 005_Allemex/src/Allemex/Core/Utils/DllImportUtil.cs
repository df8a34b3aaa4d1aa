/*
 * Wraps the shell32 ShellExecute function so a URL or file can be handed to the shell's "open"
 * verb from managed code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Allemex.Core.Utils
{
	public class DllImportUtil
	{
		// ShellExecute，ShellExecuteEx 该函数在给定的目录打开或打印指定的文件，文档或URL
		[DllImport("shell32.dll", EntryPoint = "ShellExecute")]
		public static extern IntPtr ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

		/// <summary>
		/// 此方法用于打开指定Url网址
		/// </summary>
		/// <param name="url">Url地址</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OpenUrl(string url)
		{
			// Null parameters and directory mean only the URL reaches the shell, and the returned
			// handle is not examined.
			ShellExecute(0, "open", url, null, null, 1);
		}
	}
}
