using System.Resources;

namespace ixlevik
{
    /// <summary>
    /// Specifies the primary class of the exception and it is intended to help
    /// applications to determine an appropriate way to respond to the error.
    /// </summary>
	public enum IxExceptionCategory
	{
        /// <summary>
        /// Debugging information.
        /// </summary>
        eDebug,      
        /// <summary>
        /// Informative status.
        /// </summary>
        eInfo,
        /// <summary>
        /// Normal but significant conditions.
        /// </summary>
        eWarning,
        /// <summary>
        /// Error conditions.  
        /// </summary>
        eError,
        /// <summary>
        /// Critical conditions (including net and resource errors).
        /// </summary>
        eFatal,
        /// <summary>
        /// Undefined.
        /// </summary>
        eUndefined
    }
}
