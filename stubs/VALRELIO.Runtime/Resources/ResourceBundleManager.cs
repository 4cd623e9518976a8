// Stands in for the VALRELIO runtime: string resources from the .resx bundles of the loaded assemblies.
using System;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace VALRELIO.Runtime.Resources
{
    public static class ResourceBundleManager
    {
        /// <summary>
        /// The key is "Bundle|Name": Name from a bundle named Bundle embedded in any loaded assembly,
        /// in the current UI culture; null when no bundle holds it.
        /// </summary>
        public static string GetString(string key)
        {
            int split = key.IndexOf('|');
            if (split < 0) return null;
            string bundle = key.Substring(0, split) + ".resources";
            string name = key.Substring(split + 1);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                foreach (string resource in assembly.GetManifestResourceNames())
                {
                    if (resource != bundle && !resource.EndsWith("." + bundle)) continue;
                    string value = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assembly).GetString(name);
                    if (value != null) return value;
                }
            }
            return null;
        }
    }
}
