/*
 * Searches a WPF visual tree, through one shared instance, for descendants or an ancestor of a
 * requested type. Each method walks VisualTreeHelper children recursively, depth first in child
 * index order, and the list-returning searches build a new list per level and merge it upward.
 * Only the visual tree is walked, so elements present only in the logical tree are not found.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Allemex.Core.Utils
{
	public class VisualTreeFinder
	{
		private static VisualTreeFinder singleton = new VisualTreeFinder();

		private VisualTreeFinder() { }

		public static VisualTreeFinder Instance
		{
			get { return singleton; }
		}

		public T GetChildObject<T>(DependencyObject parent) where T : DependencyObject
		{
			int count = VisualTreeHelper.GetChildrenCount(parent);

			// The first child's whole subtree is searched before the second child, so the result
			// is the first T in pre-order, not the shallowest one.
			for (int i = 0; i < count; i++)
			{
				var child = VisualTreeHelper.GetChild(parent, i);

				if (child is T)
				{
					return (T)child;
				}
				else
				{
					DependencyObject obj = GetChildObject<T>(child);
					if (obj != null)
					{
						return (T)obj;
					}
				}
			}

			return null;
		}

		public List<T> GetChildObjectList<T>(DependencyObject parent) where T : FrameworkElement
		{
			DependencyObject child = null;
			List<T> list = new List<T>();
			for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(parent) - 1; i++)
			{
				child = VisualTreeHelper.GetChild(parent, i);
				if (child is T)
				{
					list.Add((T)child);
				}

				// The search keeps descending beneath a match, so nested matches are all returned,
				// each parent before its descendants.
				list.AddRange(GetChildObjectList<T>(child));
			}

			return list;
		}

		public List<T> GetChildObjects<T>(DependencyObject parent, Type typename) where T : FrameworkElement
		{
			DependencyObject child = null;
			List<T> list = new List<T>();

			for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(parent) - 1; i++)
			{
				child = VisualTreeHelper.GetChild(parent, i);

				// The exact-type test excludes subclasses, so asking for a base class returns only
				// elements whose runtime type is exactly that class.
				if ((child is T) && (((T)child).GetType() == typename))
				{
					list.Add((T)child);
				}

				list.AddRange(GetChildObjects<T>(child, typename));
			}

			return list;
		}

		public List<T> GetChildsByName<T>(DependencyObject parent, string elementName) where T : FrameworkElement
		{
			DependencyObject child = null;
			List<T> childList = new List<T>();

			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
			{
				child = VisualTreeHelper.GetChild(parent, i);

				// An empty name adds every direct child of type T and does not descend; after a
				// name match the search also stops at that
				// branch.
				if ((child is T && (((T)child).Name == elementName)) || (string.IsNullOrEmpty(elementName)))
				{
					if (child is T)
					{
						childList.Add((T)child);
					}
				}
				else
				{
					List<T> obj = GetChildsByName<T>(child, elementName);

					if (obj != null)
					{
						childList.AddRange(obj);
					}
				}
			}

			return childList;
		}

		/// <summary>
		/// Get the parent of the element
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="element"></param>
		/// <returns></returns>
		public T GetParent<T>(DependencyObject element) where T : DependencyObject
		{
			T dependencyObject = null;

			try
			{
				// Walks up one visual parent at a time and returns the nearest ancestor of type T,
				// or null past the root; an exception from VisualTreeHelper, such as for a
				// non-visual element, is swallowed and also gives null.
				DependencyObject obj = VisualTreeHelper.GetParent(element);

				if (obj != null)
				{
					T t = obj as T;
					if (t != null)
					{
						dependencyObject = t;
					}
					else
					{
						dependencyObject = GetParent<T>(obj);
					}
				}
			}
			catch (Exception)
			{

			}

			return dependencyObject;
		}
	}
}
