/*
 * PropertyInfo lists keyed by Type: IsContainsType checks for a key and PutPropertyInfo stores a
 * list. Reads return the whole list, a set filtered by BindingFlags, or one property by name.
 */
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Allemex.Common.PropertyAttribute
{
    public interface IPropertyInfoHandler 
    {
        bool IsContainsType(Type type);

        void PutPropertyInfo(Type type, List<PropertyInfo> propertyList);
        List<PropertyInfo> GetPropertyInfo(Type type);
        List<PropertyInfo> GetPropertyInfos(Type type, BindingFlags bindingAttr);
        PropertyInfo GetPropertyInfoByName(Type type, string propertyName);
    }
}
