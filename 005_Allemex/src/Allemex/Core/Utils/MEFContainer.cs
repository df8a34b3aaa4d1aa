/*
 * Builds one process-wide MEF composition container from assemblies named individually and from
 * every .dll in listed directories, all resolved against a base path. Resolve runs once: it fills
 * an AggregateCatalog, creates the CompositionContainer, composes this instance into it and sets
 * IsIntialized, after which later calls return at once. Missing files or directories are only
 * logged, while any exception during building is passed to ExManager and rethrown with the
 * resolving flag cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;

using Allemex.Core.Ex;
using Allemex.Core.Logger;

namespace Allemex.Core.Utils
{
	/// <summary>
	/// 组合类
	/// </summary>
	[Export(typeof(MEFContainer))]
	public class MEFContainer
	{
		/// <summary>
		/// 初始化标志位
		/// </summary>
		public bool IsIntialized { get; private set; }

		/// <summary>
		/// 正在初始化标志位
		/// </summary>
		private bool IsResolving;

		/// <summary>
		/// 私有字段，用于实现单例机制
		/// 读写字段外，内部字段使用page或者camelcace
		/// 命名，以便区分与外部信息
		/// </summary>
		private static MEFContainer singleton = new MEFContainer();

		/// <summary>
		/// 实现单例机制，外部只读
		/// </summary>
		public static MEFContainer Instance
		{
			get { return singleton; }
		}

		/// <summary>
		/// 组合容器
		/// </summary>
		public CompositionContainer Container { get; private set; }
		
		/// <summary>
		/// 构造函数，内部实现单例
		/// </summary>
		private MEFContainer() { }

		/// <summary>
		/// 初始化
		/// </summary>
		public void Resolve(string basePath, List<string> moduleDirectoryPaths)
		{
			Resolve(basePath, null, moduleDirectoryPaths);
		}

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="basePath"></param>
		/// <param name="moduleDllPaths"></param>
		/// <param name="moduleDirectoryPaths"></param>
		public void Resolve(string basePath, List<string> moduleDllPaths, List<string> moduleDirectoryPaths)
		{
			// The two flags stop repeat and reentrant calls; a call made while another is
			// resolving returns without waiting, so Container may still be null for that caller.
			if (IsIntialized || IsResolving)
				return;

			IsResolving = true;


			if (string.IsNullOrWhiteSpace(basePath))
			{
				// With no base path the entry assembly's folder is used, e.g. C:\App\App.exe gives
				// C:\App.
				basePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			}

			try
			{
				AggregateCatalog catalog = new AggregateCatalog();


				// These entries are single assembly files, checked with File.Exists in
				// GetAllCatalogItems; Path.Combine returns a rooted entry unchanged instead of
				// joining it to the base.
				List<string> realModuleDllPaths = GetRealDirectoryPaths(basePath, moduleDllPaths);
				
				GetAllCatalogItems(catalog, realModuleDllPaths);


				// 从.dll中找接口实现
				List<string> realModuleDirectoryPaths = GetRealDirectoryPaths(basePath, moduleDirectoryPaths);

				GetAllDLLs(catalog, realModuleDirectoryPaths);


				// 初始化MEF
				Container = new CompositionContainer(catalog);
				// Adds this instance as a part, so its MEFContainer export is served from the
				// container as this same singleton.
				AttributedModelServices.ComposeParts(Container, this);


				IsIntialized = true;
				IsResolving = false;
			}
			catch (Exception e)
			{
				// Clearing IsResolving before rethrowing lets a later Resolve try again, since
				// IsIntialized stays false.
				ExManager.ProcessException(e);
				IsResolving = false;
				throw;
			}
		}

		/// <summary>
		/// 得到文件夹路径
		/// </summary>
		/// <param name="basePath"></param>
		/// <param name="relativeDirectoryPaths"></param>
		/// <returns></returns>
		private List<string> GetRealDirectoryPaths(string basePath, List<string> relativeDirectoryPaths)
		{
			// A null input gives an empty list; otherwise each entry is joined to the base, e.g.
			// "C:\App" and "Modules" give "C:\App\Modules".
			List<string> realDirectoryPaths = new List<string>();
			if (relativeDirectoryPaths != null)
			{
				foreach (var directoryPath in relativeDirectoryPaths)
				{
					string realPath = Path.Combine(basePath, directoryPath);
					realDirectoryPaths.Add(realPath);
				}
			}
			return realDirectoryPaths;
		}

		/// <summary>
		/// 得到所有CatalogItem
		/// </summary>
		/// <param name="catalog"></param>
		/// <param name="realDirectoryPaths"></param>
		private void GetAllDLLs(AggregateCatalog catalog, List<string> realDirectoryPaths)
		{
			if (realDirectoryPaths != null)
			{
				foreach (var directoryPath in realDirectoryPaths)
				{
					// An existing directory contributes each *.dll directly inside it, not in
					// subfolders; a missing one is only warned about and composition goes on
					// without it.
					if (Directory.Exists(directoryPath))
					{
						LogHelper.Info(string.Format("Initing component [{0}]", directoryPath));
						catalog.Catalogs.Add(new DirectoryCatalog(directoryPath, "*.dll"));
					}
					else
					{
						LogHelper.Warn(string.Format("Can not find directory [{0}] to init, component create failed", directoryPath));
					}
				}
			}
		}

		/// <summary>
		/// 得到所有CatalogItem
		/// </summary>
		/// <param name="catalog"></param>
		/// <param name="realDirectoryPaths"></param>
		private void GetAllCatalogItems(AggregateCatalog catalog, List<string> realDirectoryPaths)
		{
			// The list is not null-checked here because GetRealDirectoryPaths returns an empty
			// list for null input.
			foreach (var directoryPath in realDirectoryPaths)
			{
				if (File.Exists(directoryPath))
				{
					LogHelper.Info(string.Format("Initing component [{0}]", directoryPath));
					catalog.Catalogs.Add(new AssemblyCatalog(directoryPath));
				}
				else
				{
					LogHelper.Warn(string.Format("Can not find file [{0}] to init, component create failed", directoryPath));
				}
			}
		}
	}
}
