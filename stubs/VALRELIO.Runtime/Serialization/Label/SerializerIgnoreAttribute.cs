// Stands in for the VALRELIO runtime: the marker its serializer skips.
using System;

namespace VALRELIO.Runtime.Serialization.Label
{
    /// <summary>
    /// Marks a property that the serializer leaves out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SerializerIgnoreAttribute : Attribute
    {
    }
}
