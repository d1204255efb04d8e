/*
 * Reads motherboard properties from the WMI Win32_BaseBoard class once, in the static constructor,
 * into a shared list that SerialNumber searches by property name.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace Pos.Define
{
    internal static class BaseBoard
    {
        private static List<PropertyData> _data;

        /// <summary>
        /// Builds a case-sensitive, exact-name match for List.Find.
        /// </summary>
        private static Predicate<PropertyData> FindByName(string Name)
        {
            return delegate(PropertyData current)
            {
                return current.Name.Equals(Name);
            };
        }

        static BaseBoard()
        {
            _data = new List<PropertyData>();
            // Any query failure is swallowed and leaves the list empty, so SerialNumber then
            // returns an empty string.
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
                foreach (ManagementObject mo in searcher.Get())
                {
                    PropertyDataCollection properties = mo.Properties;
                    foreach (PropertyData data in properties)
                    {
                        // Properties from every returned board go into one list, so Find yields
                        // the first board's match.
                        _data.Add(data);
                    }
                }
            }
            catch
            { }
        }

        public static string SerialNumber
        {
            get
            {
                PropertyData data = _data.Find(FindByName("SerialNumber"));
                // A missing property and a null value both give an empty string.
                return data == null || data.Value == null ? "" : data.Value.ToString();
            }
        }

    }
}
