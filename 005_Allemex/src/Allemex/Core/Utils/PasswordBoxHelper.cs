/*
 * Lets a PasswordBox's text be data-bound in both directions through an attached string property,
 * Password, since the control's own Password is not a dependency property. A new bound value is
 * pushed into the box by OnPasswordPropertyChanged, and the box's PasswordChanged event writes
 * typed text back through the handler of that name. The private IsUpdating attached flag is raised
 * during the write-back so the callback leaves the box's text alone. The event handler is attached
 * inside the property-changed callback, so it is hooked up the first time the attached value
 * changes.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Allemex.Core.Utils
{
	/// <summary>
	/// PasswordBox普通类型属性实现双向绑定
	/// </summary>
	public static class PasswordBoxHelper
	{
		/// <summary>
		/// 依赖属性
		/// </summary>
		public static readonly DependencyProperty PasswordProperty =
			DependencyProperty.RegisterAttached("Password",
				typeof(string), typeof(PasswordBoxHelper),
				new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

		/// <summary>
		/// 附加依赖属性
		/// </summary>
		private static readonly DependencyProperty IsUpdatingProperty =
		   DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordBoxHelper));

		/// <summary>
		/// 设置依赖属性
		/// </summary>
		/// <param name="dp"></param>
		/// <param name="value"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPassword(DependencyObject dp, string value)
		{
			dp.SetValue(PasswordProperty, value);
		}

		/// <summary>
		/// 获取依赖属性
		/// </summary>
		/// <param name="dp"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetPassword(DependencyObject dp)
		{
			return (string)dp.GetValue(PasswordProperty);
		}

		/// <summary>
		/// 得到附加依赖属性
		/// </summary>
		/// <param name="dp"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool GetIsUpdating(DependencyObject dp)
		{
			return (bool)dp.GetValue(IsUpdatingProperty);
		}

		/// <summary>
		/// 设置附加依赖属性
		/// </summary>
		/// <param name="dp"></param>
		/// <param name="value"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetIsUpdating(DependencyObject dp, bool value)
		{
			dp.SetValue(IsUpdatingProperty, value);
		}

		/// <summary>
		/// 依赖属性修改时触发的事件
		/// </summary>
		/// <param name="d"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void OnPasswordPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			PasswordBox pwdBox = d as PasswordBox;
			// Removing before re-adding keeps one handler per box however often the value changes,
			// and stops the Password assignment below from raising a write-back.
			pwdBox.PasswordChanged -= PasswordChanged;

			// While IsUpdating is set, the new value came from the box itself, so it is not
			// assigned back to it.
			if (!GetIsUpdating(pwdBox))
			{
				pwdBox.Password = (string)e.NewValue;
			}
			pwdBox.PasswordChanged += PasswordChanged;
		}

		/// <summary>
		/// 附加依赖属性修改时触发的事件
		/// </summary>
		/// <param name="d"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnIsUpdatingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			PasswordBox passwordBox = d as PasswordBox;

			if (passwordBox == null)
			{
				return;
			}

			if ((bool)e.OldValue)
			{
				passwordBox.PasswordChanged -= PasswordChanged;
			}

			if ((bool)e.NewValue)
			{
				passwordBox.PasswordChanged += PasswordChanged;
			}
		}

		/// <summary>
		/// PasswordBox的密码修改时触发的事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PasswordChanged(object sender, RoutedEventArgs e)
		{
			PasswordBox passwordBox = sender as PasswordBox;
			// The flag brackets the write-back: SetPassword runs OnPasswordPropertyChanged
			// synchronously, which sees IsUpdating set, so typing "ab" stores "ab" in the bound
			// source without the control's text being rewritten.
			SetIsUpdating(passwordBox, true);
			SetPassword(passwordBox, passwordBox.Password);
			SetIsUpdating(passwordBox, false);
		}
	}
}
