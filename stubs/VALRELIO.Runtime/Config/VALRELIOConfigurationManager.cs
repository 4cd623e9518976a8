// Stands in for the VALRELIO runtime: configuration sections read from VALRELIO.config.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace VALRELIO.Runtime.Config
{
    /// <summary>
    /// Names the element of the configuration file that holds a section.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SectionAttribute : Attribute
    {
        public SectionAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public abstract class VALRELIOConfigurationSection
    {
        public abstract string SectionName { get; }
    }

    public static class VALRELIOConfigurationManager
    {
        /// <summary>
        /// Deserializes the element that T's [Section] names from VALRELIO.config beside the running
        /// program; null when the file or the element is missing.
        /// </summary>
        public static T GetSection<T>() where T : VALRELIOConfigurationSection
        {
            string file = Path.Combine(AppContext.BaseDirectory, "VALRELIO.config");
            if (!File.Exists(file)) return null;
            string name = typeof(T).GetCustomAttribute<SectionAttribute>().Name;
            XElement section = XDocument.Load(file).Root.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            if (section == null) return null;
            using (var reader = section.CreateReader())
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
