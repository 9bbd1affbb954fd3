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
        /// Czas konsolidacji zestawu, w którym zdefiniowano typ obiektu (nagłówek PE).
        /// </summary>
        public static DateTime LinkerTimestamp(this object obj)
        {
            string location = obj.GetType().Assembly.Location;
            byte[] buffer = new byte[2048];
            using (FileStream stream = new FileStream(location, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                stream.Read(buffer, 0, buffer.Length);
            int peHeader = BitConverter.ToInt32(buffer, 60);
            int seconds = BitConverter.ToInt32(buffer, peHeader + 8);
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
        }
    }
}
