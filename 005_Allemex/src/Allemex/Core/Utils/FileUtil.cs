/*
 * Static, stateless file helpers: read a whole text file, create a directory chain, append
 * timestamped lines, and collect full paths of files matching one or more patterns. ReadFile
 * answers a missing file with an empty string, and GetCategoryFullPath answers a missing directory
 * or no matches with null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Allemex.Core.Utils
{
	/// <summary>
	/// 文件操作帮助类
	/// </summary>
	public class FileUtil
	{
		/// <summary>
		/// 读文本文件，返回文件内容字符串
		/// </summary>
		/// <param name="name">路径</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReadFile(string name)
		{
			if (File.Exists(name))
			{
				using (var reader = new StreamReader(name))
				{
					return reader.ReadToEnd();
				}
			}
			else
			{
				// A missing file gives the same result as an existing empty one.
				return "";
			}
		}

		/// <summary>
		/// 新建文件夹
		/// </summary>
		/// <param name="fileName"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateDirectory(string fileName)
		{
			string g_strOut = "";
			if (!string.IsNullOrEmpty(fileName))
			{
				// Outer backslashes are trimmed and the path is rebuilt one segment at a time,
				// e.g. "\a\b\" gives "a", then "a\b", each created if absent; only backslash
				// separates segments here.
				fileName = fileName.Trim(new char[] { '\\' });
				string[] Files = fileName.Split(new char[] { '\\' });
				for (int i = 0; i < Files.Length; i++)
				{
					g_strOut = g_strOut + Files[i];
					if (!Directory.Exists(g_strOut))
					{
						Directory.CreateDirectory(g_strOut);
					}
					g_strOut = g_strOut + "\\";
				}
			}
		}
		/// <summary>
		/// 根据文件生成文件夹
		/// </summary>
		/// <param name="file">文件</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateFolderByFile(string file)
		{
			// Either slash counts as a separator; an index of 0 (as in "\x") or -1 (no separator)
			// leaves nothing to create.
			int index = file.LastIndexOfAny("/\\".ToCharArray());
			if (index > 0)
			{
				string directoryPath = file.Substring(0, index);
				if (!Directory.Exists(directoryPath))
				{
					Directory.CreateDirectory(directoryPath);
				}
			}
		}

		/// <summary>
		/// 写文件
		/// </summary>
		/// <param name="fileName">路径</param>
		/// <param name="content">文本内容</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteContent(string fileName, string content)
		{
			try
			{
				var info = new FileInfo(fileName);
				// AppendText creates the file if needed and writes at its end; a missing parent
				// directory makes it throw into the catch below.
				var f2 = info.AppendText();
				f2.WriteLine(string.Format("{0}: {1}", DateTime.Now.ToString(), content));
				f2.Close();
			}
			catch (Exception ex)
			{
				Console.Write(ex.ToString());
			}
		}
		/// <summary>
		/// 查找类型文件
		/// </summary>
		/// <param name="categoryPath">路径</param>
		/// <param name="searchPattern">查询模式，具体格式如*.txt，*.docx等</param>
		/// <param name="searchOption">搜索选项</param>
		/// <returns>FileName列表</returns>
		public static List<string> GetCategoryFullPath(string categoryPath, string searchPattern, SearchOption searchOption)
		{
			if (!Directory.Exists(categoryPath))
			{
				return null;
			}

			if (string.IsNullOrWhiteSpace(searchPattern))
			{
				searchPattern = "*.*";
			}

			List<FileInfo> filelist = new List<FileInfo>();
			var directory = new DirectoryInfo(categoryPath);
			// Semicolons and commas both split patterns, e.g. "*.txt;*.docx" runs two searches
			// whose results are concatenated, so a file matching both appears twice.
			foreach (var pattern in searchPattern.Replace(';', ',').Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				try
				{
					var files = directory.GetFiles(pattern, searchOption);
					filelist.AddRange(files);
				}
				catch (Exception)
				{
				}
			}

			List<string> fullFilePath = null;
			// No matches returns null rather than an empty list.
			if (filelist != null && filelist.Count > 0)
			{
				fullFilePath = new List<string>();
				foreach (var file in filelist)
				{
					fullFilePath.Add(file.FullName);
				}
			}
			return fullFilePath;
		}
	}
}
