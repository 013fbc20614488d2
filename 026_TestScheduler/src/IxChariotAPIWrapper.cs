/*
 * Declares P/Invoke entry points into the native ChrApi.dll so the scheduler can drive IxChariot
 * tests from managed code. Each function returns an Int32 that callers cast to
 * IxChariotTypes.CHR_RETURN_CODES, where 0 is CHR_OK. A test handle comes from CHR_test_new and is
 * then loaded, started and polled through the other calls. Every handle must be released with
 * CHR_test_delete. Text comes back through a caller-owned StringBuilder whose capacity the callers
 * match to the max-length argument.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TestScheduler
{
    public class IxChariotAPIWrapper
    {
        /// <summary>
        /// The DLL is found through the Windows DLL search at run time. If it is missing, the
        /// failure appears only when one of these methods is first called, as a
        /// DllNotFoundException.
        /// </summary>
        const String chariotDllPath = "ChrApi.dll";

        //
        //  Test/general
        //
        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall)]
        public static extern Int32 CHR_api_initialize (
            UInt32 detailLevel,
            StringBuilder errorInfo,
            UInt32 errorInfoMaxLength,
            ref UInt32 errorInfoLength );


        //
        // Handle all the test functions
        //
        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall)]
        public static extern Int32 CHR_test_new(
            ref UInt32 testHandle );

        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall)]
        public static extern Int32 CHR_test_delete(
            UInt32 testHandle );

        /// <summary>
        /// GetErrorDescription passes a StringBuilder of capacity 0x100 (256) with
        /// CHR_MAX_RETURN_MSG, also 256, as maxLength.
        /// </summary>
        [DllImport(chariotDllPath, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 CHR_api_get_return_msg(
            Int32 returnCode,
            StringBuilder returnMsg,
            UInt32 maxLength,
            ref UInt32 length);

        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        public static extern Int32 CHR_test_load(
            UInt32 testHandle,
            String testFileName,
            UInt32 testFileNameLength);

        [DllImport(chariotDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 CHR_test_set_filename(
            UInt32 testHandle,
            String testFileName,
            UInt32 testFileNameLength);

        /// <summary>
        /// The run-options handle belongs to the test handle, so GetTestDurationFromFile reads from
        /// it before it deletes the test.
        /// </summary>
        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        public static extern Int32 CHR_test_get_runopts(
            UInt32 testHandle,
            ref UInt32 runoptsHandle);

        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi)]
        public static extern Int32 CHR_runopts_get_test_end(
            UInt32 runOptionsHandle,
            ref IxChariotTypes.CHR_TEST_END testEnd);

        [DllImport(chariotDllPath, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern Int32 CHR_runopts_get_test_duration(
            UInt32 runOptionsHandle,
            ref UInt32 testDuration);

        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall)]
        public static extern Int32 CHR_test_start(
            UInt32 testHandle);

        [DllImport(chariotDllPath, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 CHR_test_stop(
            UInt32 testHandle);

        /// <summary>
        /// This entry point is bound to CHR_test_abandon, so calling CHR_test_abandon issues a
        /// separate abandon call rather than a second stop request.
        /// </summary>
        [DllImport(chariotDllPath, CallingConvention = CallingConvention.StdCall, EntryPoint = "CHR_test_abandon")]
        public static extern Int32 CHR_test_abandon(
            UInt32 testHandle);

        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall)]
        public static extern Int32 CHR_test_query_stop(
            UInt32 testHandle,
            UInt32 timeout);

        /// <summary>
        /// The monitor loop resets howEnded to '\0' before each call, reads it only when the call
        /// returns CHR_OK, and then casts it to CHR_TEST_HOW_ENDED.
        /// </summary>
        [DllImport(chariotDllPath, CallingConvention=CallingConvention.StdCall)]
        public static extern Int32 CHR_test_get_how_ended(
            UInt32 testHandle,
            ref Char howEnded);

        [DllImport(chariotDllPath, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 CHR_test_save(
            UInt32 testHandle);

        /// <summary>
        /// No calling convention is given, so the DllImport default applies, which is StdCall on
        /// Windows; InitializeChariotAPI calls it with the character 1 after a successful
        /// initialize.
        /// </summary>
        [DllImport(chariotDllPath)]
        public static extern Int32 CHR_use_profile_opts(
            Char useProfileOpts);

    }


}
