// Stands in for the VALRELIO runtime: resolves a type from its name.
using System;
using System.Reflection;

namespace VALRELIO.Runtime.Common
{
    public static class RuntimeResolver
    {
        /// <summary>
        /// An assembly-qualified name, or a full type name found in one of the loaded assemblies.
        /// </summary>
        public static Type ResolveRuntimeType(string typeName, bool throwOnError)
        {
            Type type = Type.GetType(typeName, false);
            if (type != null) return type;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName, false);
                if (type != null) return type;
            }
            if (throwOnError) throw new TypeLoadException("Type not found: " + typeName);
            return null;
        }
    }
}
