using System;

namespace valdelin.ct
{
    /// <summary>
    /// Applies only to fields; SizeConst and SizeField give the element count for an array field.
    /// </summary>
    [AttributeUsage( AttributeTargets.Field )]
    public sealed class CustomMarshalAsAttribute: Attribute
    {
        public int SizeConst = 0;          // analogous to DLL size const
        /// <summary>
        /// Names another int member whose value at marshal time is the element count; null means no
        /// such member.
        /// </summary>
        public string SizeField = null;    // Another member name of type int that contains a 'count' of elements
    }
}
