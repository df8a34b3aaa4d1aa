using System.Runtime.CompilerServices;
using System.Windows;

namespace Allemex.Core.Utils
{
	/// <summary>
	/// Deriving from Freezable lets this object inherit the DataContext even when placed in
	/// resources, so bindings set on Data resolve outside the visual tree.
	/// </summary>
	public class BindingProxy : Freezable
	{
		// Using a DependencyProperty as the backing store for Data.This enables animation, styling, binding, etc...
		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));

		[MethodImpl(MethodImplOptions.NoInlining)]

		protected override Freezable CreateInstanceCore()
		{
			// Freezable requires this override to create fresh instances when it is cloned or
			// frozen.
			return new BindingProxy();
		}

		public object Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return GetValue(DataProperty);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				SetValue(DataProperty, value);
			}
		}
	}
}
