/*
 * Mirrors numeric constants of the native IxChariot API as C# enums so wrapper results can be
 * compared by name. The interfacer casts each Int32 return to CHR_RETURN_CODES, casts the polled
 * howEnded character to CHR_TEST_HOW_ENDED, tests CHR_TEST_END against AFTER_FIXED_DURATION, and
 * sizes its StringBuilders from STRING_BUFF_MAX_SIZES. Every member sets its value explicitly, so
 * each value has to equal the native one.
 */
using System;

namespace TestScheduler
{
    public class IxChariotTypes
    {
        /// <summary>
        /// Equals UInt32.MaxValue.
        /// </summary>
        public const UInt32 CHR_INFINITE = 0xFFFFFFFF;

        public enum CHR_DETAIL_LEVEL
        {
            CHR_DETAIL_LEVEL_NONE           = 0,     /* No detail    */
            CHR_DETAIL_LEVEL_PRIMARY        = 163,
            CHR_DETAIL_LEVEL_ADVANCED       = 183,
            /// <summary>
            /// InitializeChariotAPI casts this member to UInt32 and passes it as the detail level
            /// to CHR_api_initialize.
            /// </summary>
            CHR_DETAIL_LEVEL_ALL            = 511
        };

        // CHR_RETURN_CODES DATA TYPE
        // NOTE: The "CHR_RC_BASE" enum value must be
        // kept first in the enumeration to make sure that
        // other return codes remain unique value-wise...
        public enum CHR_RETURN_CODES
        {
            /// <summary>
            /// The interfacer uses this as a starting value that differs from CHR_OK before the
            /// first native result is assigned; the error codes run upward from 101.
            /// </summary>
            CHR_RC_BASE                                = 100,
            /// <summary>
            /// Zero is the only success value, and each call site compares against it. A code that
            /// the enum does not name still casts, and its ToString then gives just the number, as
            /// in GetErrorDescription's fallback message.
            /// </summary>
            CHR_OK                                     = 0,
            CHR_HANDLE_INVALID                         = 101,
            CHR_STRING_TOO_LONG                        = 102,
            CHR_POINTER_INVALID                        = 103,
            CHR_NO_SUCH_OBJECT                         = 104,
            CHR_TEST_NOT_RUN                           = 105,
            CHR_TEST_RUNNING                           = 106,
            CHR_OBJECT_IN_USE                          = 107,
            CHR_OPERATION_FAILED                       = 108,
            CHR_NO_TEST_FILE                           = 109,
            CHR_RESULTS_NOT_CLEARED                    = 110,
            CHR_PAIR_LIMIT_EXCEEDED                    = 111,
            CHR_OBJECT_INVALID                         = 112,
            CHR_API_NOT_INITIALIZED                    = 113,
            CHR_NO_RESULTS                             = 114,
            CHR_VALUE_INVALID                          = 115,
            CHR_NO_SUCH_VALUE                          = 116,
            CHR_NO_SCRIPT_IN_USE                       = 117,
            CHR_TIMED_OUT                              = 118,
            CHR_BUFFER_TOO_SMALL                       = 119,
            CHR_NO_MEMORY                              = 120,
            CHR_PGM_INTERNAL_ERROR                     = 121,
            CHR_TRACERT_NOT_RUN                        = 122,
            CHR_TRACERT_RUNNING                        = 123,
            CHR_NOT_SUPPORTED                          = 124,
            CHR_NO_CODEC_IN_USE                        = 125,
            CHR_NOT_LICENSED                           = 126,
            CHR_SCRIPT_TOO_LARGE                       = 127,
            CHR_LICENSE_HAS_EXPIRED                    = 128,
            CHR_NO_NETWORK_CONFIGURATION               = 129,
            CHR_INVALID_NETWORK_CONFIGURATION          = 130,
            CHR_ERROR_ACCESSING_TESTSERVER_SESSION     = 131,
            CHR_FUNCTION_NOT_SUPPORTED                 = 132,
            CHR_TEST_NOT_SAVED                         = 133,
            CHR_LICENSE_WILL_EXPIRE                    = 134,
            CHR_APP_GROUP_NOT_VALIDATED                = 135,
            CHR_APP_GROUP_INVALID                      = 136,
            CHR_APP_GROUP_DUPLICATE_NAME               = 137,
            CHR_PAYLOAD_FILE_TOO_LARGE                 = 138,
            CHR_NO_APPLIFIER_CONFIGURATION             = 139,
        }; // CHR_RETURN_CODES

        // CHR_TEST_END DATA TYPE
        public enum CHR_TEST_END
        {
            WHEN_FIRST_COMPLETES            = 1,
            WHEN_ALL_COMPLETE               = 2,
            /// <summary>
            /// GetTestDurationFromFile starts with WHEN_ALL_COMPLETE and sets isFixedDuration only
            /// when the file reports 3, AFTER_FIXED_DURATION; it then turns the duration into a
            /// TimeSpan of whole seconds.
            /// </summary>
            AFTER_FIXED_DURATION            = 3
        }; // CHR_TEST_END

        //Codes for how the test ended
        public enum CHR_TEST_HOW_ENDED
        {
            /// <summary>
            /// The polled character starts as '\0', which matches none of these values, so the
            /// monitor's switch falls to its default branch and polls again. For example, 3 leads
            /// to the save path and 2 to the failure app.
            /// </summary>
            CHR_TEST_HOW_ENDED_USER_STOPPED = 1,
            CHR_TEST_HOW_ENDED_ERROR        = 2,
            CHR_TEST_HOW_ENDED_NORMAL       = 3
        }
    
        // STRING_BUFF_MAX_SIZES DATA TYPE
        public enum STRING_BUFF_MAX_SIZES
        {
            CHR_MAX_DIR_PATH                = 301,
            CHR_MAX_FILENAME                = 301,
            CHR_MAX_FILE_PATH               = 602,
            /// <summary>
            /// InitializeChariotAPI uses this both as the StringBuilder capacity and as the max
            /// length passed to CHR_api_initialize, and on failure trims the returned text into the
            /// dialog title.
            /// </summary>
            CHR_MAX_ERROR_INFO              = 4096,
            CHR_MAX_PAIR_COMMENT            = 65,
            CHR_MAX_ADDR                    = 65,
            CHR_MAX_MULTICAST_ADDR          = 16,
            CHR_MAX_QOS_NAME                = 65,
            CHR_MAX_APPL_SCRIPT_NAME        = 65,
            CHR_MAX_GROUP_NAME              = 65,
            CHR_MAX_VERSION                 = 32,
            /// <summary>
            /// Matches the 0x100 capacity that GetErrorDescription gives its StringBuilder.
            /// </summary>
            CHR_MAX_RETURN_MSG              = 256,
            CHR_MAX_SCRIPT_VARIABLE_NAME    = 25,
            CHR_MAX_SCRIPT_VARIABLE_VALUE   = 65,
            CHR_MAX_CFG_PARM                = 512,
            CHR_MAX_ADDR_STRING             = 65,
            CHR_BSSID_SIZE                  = 18,
            CHR_MAX_APP_GROUP_NAME          = 25,
            CHR_MAX_APP_GROUP_COMMENT       = 129
        }; //STRING_BUFF_MAX_SIZES

    }
}
