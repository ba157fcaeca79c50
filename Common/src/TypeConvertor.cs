/*
 * Converts a raw value, such as a database field, to a requested type. DBNull, nullable types and
 * Guid get special handling before the value falls back to Convert.ChangeType.
 */
using System;

namespace Common
{
    public class TypeConvertor
    {
        /// <summary>
        /// 类型转换适配器
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object ConvertType(object obj, Type type)
        {
            // DBNull becomes "" for string and null for every other type, including value types.
            if (obj == DBNull.Value)
            {
                if (type == typeof(string))
                {
                    return "";
                }
                return null;
            }
            // A nullable type converts to its underlying type. For example, a long 5 with type
            // int? becomes an int 5.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                type = type.GetGenericArguments()[0];
            }
            if (type == typeof(Guid))
            {
                return new Guid(obj.ToString());
            }

            return Convert.ChangeType(obj, type);
        }
    }
}
