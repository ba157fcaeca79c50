/*
 * Reflection helpers: a by-name property copy between two objects, a list version that builds a
 * new T for each element and reuses that copy, and conversion of an enum into web ListItem
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Linq.Expressions;
namespace Common
{
    public class ObjectPlus
    {
        /// <summary>
        /// 实体克隆
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public static void CloneSameProperties(Object source, Object target)
        {
            // Only public properties of source's runtime type are read. Values are assigned as
            // they are, so reference-typed values end up shared between the two objects rather
            // than duplicated.
            PropertyInfo[] propertyInfos = source.GetType().GetProperties();
            foreach (PropertyInfo sp in propertyInfos)
            {
                PropertyInfo tp = target.GetType().GetProperty(sp.Name);
                if (tp != null)
                {
                    tp.SetValue(target, sp.GetValue(source, null), null);
                }
            }
        }

        /// <summary>
        /// 把list<A>克隆到List<B>对象里面
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        public static List<T> CloneSameProperties<T>(IList source) where T : new()
        {

            System.Collections.Generic.List<T> listTarget = new List<T>();
            foreach (Object so in source)
            {
                // A null element in source fails at GetType inside the single-object copy.
                T target = new T();
                CloneSameProperties(so, target);
                listTarget.Add(target);
            }
            return listTarget;
        }
        /// <summary>
        /// 把枚举转换成list
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static IList EnumToList(Type enumType)
        {
            ArrayList list = new ArrayList();
            // Each value is unboxed as an int, so the enum must use int as its underlying type.
            // Example: an enum member Red = 1 yields a ListItem with text "Red" and value "1".
            foreach (int value in Enum.GetValues(enumType))
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem(Enum.GetName(enumType, value), value.ToString());
                list.Add(item);
            }
            return list;
        }
    }
}
