/*
 * Attribute placed on a property or field to attach a menu description and two flags: whether the
 * menu counts toward statistics, and whether its visibility is checked. It is not inherited by
 * overriding members.
 */
using System;

namespace Allemex.Common.UIFrame.Flow
{
     /// <summary>
     /// 菜单说明特性
     /// </summary>
     [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
     public class MenuDescriptionAttribute : Attribute
     {
          /// <summary>
          /// 构造函数
          /// </summary>
          /// <param name="description">说明</param>
          public MenuDescriptionAttribute(string description)
          {
               // Both constructors turn IsMenuStatistic on. Only its public setter can turn it
               // off, for example through a named argument IsMenuStatistic = false where the
               // attribute is applied.
               this.IsMenuStatistic = true;
               this.Description = description;
          }

          /// <summary>
          /// 构造函数
          /// </summary>
          /// <param name="description">说明</param>
          /// <param name="isValidateVisible">菜单是否验证Visible</param>
          public MenuDescriptionAttribute(string description, bool isValidateVisible)
          {
               this.IsMenuStatistic = true;
               this.Description = description;
               // Only this overload sets IsValidateVisible; with the one-argument constructor it
               // stays false.
               this.IsValidateVisible = isValidateVisible;
          }

          /// <summary>
          /// 说明
          /// </summary>
          public string Description { get; private set; }

          /// <summary>
          /// 是否菜单统计
          /// </summary>
          public bool IsMenuStatistic { get; set; }

          /// <summary>
          /// 菜单是否验证可见性
          /// </summary>
          public bool IsValidateVisible { get; private set; }
     }
}
