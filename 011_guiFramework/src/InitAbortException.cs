/*
 * Declares an exception type with only a parameterless constructor, so it carries no custom
 * message.
 */
using System;

namespace guiFramework
{
    public class InitAbortException : Exception
    {
        public InitAbortException()
        {
        }
    }
}
