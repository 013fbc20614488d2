using System;

namespace valdelin.ct
{
    /// <summary>
    /// Marks a public property of a server object as part of its state: only marked properties are
    /// read and written by name, serialized, and walked by Foreach, NodeVisit and Verify. Written as
    /// [SerializableProperty] or [SerializablePropertyAttribute].
    /// </summary>
    [AttributeUsage( AttributeTargets.Property )]
    public class SerializablePropertyAttribute : Attribute
    {
    }
}
