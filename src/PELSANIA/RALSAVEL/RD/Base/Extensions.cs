using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PELSANIA.RALSAVEL.RD.Base
{
    public static class Extensions
    {
        public static T GetAttribute<T>(this Assembly assembly, bool inherit) where T : Attribute
        {
            return assembly.GetCustomAttributes(typeof(T), inherit).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Opis wartości z atrybutu Description, a bez niego jej nazwa.
        /// </summary>
        public static string Description(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attr = field == null ? null : field.GetCustomAttribute<DescriptionAttribute>();
            return attr != null ? attr.Description : value.ToString();
        }

        /// <summary>
        /// Publiczne właściwości obiektu jako "wcięcie + nazwa: wartość" rozdzielone separatorem;
        /// pomija właściwości ukryte (Browsable(false)) i hasła (PasswordPropertyText).
        /// </summary>
        public static string ToString(this object obj, string indent, string separator)
        {
            List<string> lines = new List<string>();
            foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || p.GetIndexParameters().Length > 0)
                    continue;
                BrowsableAttribute browsable = p.GetCustomAttribute<BrowsableAttribute>();
                PasswordPropertyTextAttribute password = p.GetCustomAttribute<PasswordPropertyTextAttribute>();
                if ((browsable != null && !browsable.Browsable) || (password != null && password.Password))
                    continue;
                object value;
                try
                {
                    value = p.GetValue(obj, null);
                }
                catch (TargetInvocationException ex)
                {
                    value = ex.InnerException?.Message;
                }
                lines.Add($"{indent}{p.Name}: {value}");
            }
            return string.Join(separator, lines);
        }

        /// <summary>
        /// Czas zapisu pliku zestawu, w którym zdefiniowano typ obiektu (znacznik czasu w nagłówku PE
        /// kompilacji deterministycznej nie jest datą).
        /// </summary>
        public static DateTime LinkerTimestamp(this object obj)
        {
            return File.GetLastWriteTime(obj.GetType().Assembly.Location);
        }
    }
}
