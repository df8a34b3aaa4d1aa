/*
 * Turns a lambda such as () => Name into the string "Name", so a property name can be passed
 * without a string literal.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Allemex.Core.Utils
{
	/// <summary>
	/// 属性名称帮助类
	/// </summary>
	public class PropertyExpression
	{
		/// <summary>
		/// 得到属性的名称
		/// </summary>
		/// <typeparam name="TProperty"></typeparam>
		/// <param name="propertyExpression"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetPropertyName<TProperty>(Expression<Func<TProperty>> propertyExpression)
		{
			if (propertyExpression == null) throw new ArgumentNullException("propertyExpression");
			// Only a bare member access body is accepted; () => a.B.C yields "C", while a method
			// call, a boxing conversion or a field access throws ArgumentException.
			var memberExpression = propertyExpression.Body as MemberExpression;
			if (memberExpression == null) throw new ArgumentException("invalid property exp", "propertyExpression");
			var property = memberExpression.Member as PropertyInfo;
			if (property == null) throw new ArgumentException("invalid property exp", "propertyExpression");
			return property.Name;
		}
	}
}
