/*
 * Reflection helpers that read and write public properties by name, fetch an attribute from a
 * property, and return an enum value's Description text.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace BalancePubLib.BLL
{
    /// <summary>
    /// 反射帮助类
    /// </summary>
    public static class UtilHelper
    {
        /// <summary>
        /// 获取对象的属性值，没有该属性时返回null
        /// </summary>
        public static object GetFieldValue(this object obj, string name)
        {
            // A null object and an unknown property name both give null, and the name lookup is
            // case-sensitive.
            PropertyInfo property = obj?.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(obj, null);
        }

        /// <summary>
        /// 设置对象的属性值，没有该属性或只读时不处理
        /// </summary>
        public static void SetFieldValue(object obj, string name, object value)
        {
            PropertyInfo property = obj?.GetType().GetProperty(name);
            // A null object, a missing property and a read-only property are all skipped without
            // error.
            if (property != null && property.CanWrite)
            {
                property.SetValue(obj, value, null);
            }
        }

        /// <summary>
        /// 获取属性上的特性
        /// </summary>
        public static T GetFieldAttribute<T>(this PropertyInfo prop) where T : Attribute
        {
            // Inherited attributes are not searched, and null comes back when the attribute is
            // absent.
            return (T)Attribute.GetCustomAttribute(prop, typeof(T), false);
        }

        /// <summary>
        /// 获取枚举的Description，没有时返回名称
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            // A combined flags value such as "A, B", or a number no member defines, matches no
            // field, so its ToString text is returned.
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr == null ? value.ToString() : attr.Description;
        }
    }
}
