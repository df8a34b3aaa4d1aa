/*
 * Keeps one shared instance that swaps the WPF application's merged theme dictionary between
 * Skins/Themes/Light.xaml and Skins/Themes/Dark.xaml and tells listeners when it has switched.
 * SwitchTheme stores the choice in LastSkin, loads the dictionary through ApplySkin, logs any
 * failure, then raises ThemeChangeEvent. The dictionary added last is kept in _skinDictionary so
 * the next switch can take it out before adding its replacement. SetDynamicResourceKey binds a
 * property to a resource key so it follows the swap, while GetThemeColorByKey resolves a brush
 * once, at call time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using Allemex.Core.Logger;

namespace Allemex.Core.Skin
{
    /// <summary>
    /// 皮肤管理：White用Skins/Themes/Light.xaml，DarkBlue用Skins/Themes/Dark.xaml（程序集内的资源字典）
    /// </summary>
    public class ThemeManager
    {
        public delegate void ThemeChange();

        private static readonly ThemeManager _instance = new ThemeManager();

        /// <summary>
        /// 当前合并在Application资源中的皮肤字典（ResourceDictionary）
        /// </summary>
        private object _skinDictionary;

        private ThemeManager()
        {
        }

        public static ThemeManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 皮肤切换后触发
        /// </summary>
        public event ThemeChange ThemeChangeEvent;

        /// <summary>
        /// 最近使用的皮肤（由本地资源文件读入，切换皮肤时更新）
        /// </summary>
        public SkinEnum LastSkin { get; set; }

        /// <summary>
        /// 当前皮肤名
        /// </summary>
        public string CurrentSkin
        {
            get { return LastSkin.ToString(); }
        }

        public void SwitchTheme(SkinEnum skin)
        {
            // LastSkin and CurrentSkin name the new skin even if loading it fails below.
            LastSkin = skin;
            try
            {
                ApplySkin(skin);
            }
            catch (Exception ex)
            {
                LogHelper.Error("切换皮肤失败", ex);
            }
            // Raised even when ApplySkin threw, so listeners can run while the previous dictionary
            // is still merged.
            ThemeChangeEvent?.Invoke();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySkin(SkinEnum skin)
        {
            Application app = Application.Current;
            if (app == null)
            {
                // Without a running Application nothing is loaded, and _skinDictionary keeps its
                // earlier value.
                return;
            }
            // Any value other than White maps to Dark.
            string skinName = skin == SkinEnum.White ? "Light" : "Dark";
            var dictionary = new ResourceDictionary { Source = new Uri("Skins/Themes/" + skinName + ".xaml", UriKind.RelativeOrAbsolute) };
            // Removing the old dictionary first keeps only one theme dictionary merged, so
            // switching back and forth does not pile them up.
            if (_skinDictionary != null)
            {
                app.Resources.MergedDictionaries.Remove((ResourceDictionary)_skinDictionary);
            }
            app.Resources.MergedDictionaries.Add(dictionary);
            _skinDictionary = dictionary;
        }

        /// <summary>
        /// 控件属性引用皮肤中的资源（随皮肤切换变化）
        /// </summary>
        public void SetDynamicResourceKey(FrameworkElement element, DependencyProperty property, string resourceKey)
        {
            element.SetResourceReference(property, resourceKey);
        }

        /// <summary>
        /// 取当前皮肤中的画刷，没有时返回null
        /// </summary>
        public Brush GetThemeColorByKey(string resourceKey)
        {
            Application app = Application.Current;
            return app == null ? null : app.TryFindResource(resourceKey) as Brush;
        }
    }
}
