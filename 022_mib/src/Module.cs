/*
 * Declares the native functions that the MIB classes call: net-snmp functions that set up and shut
 * down the MIB parser, load MIB files and directories, count parse errors and return the head of
 * the parsed tree, plus the C library's strcmp for comparing labels. Every method is a static
 * extern P/Invoke declaration with no managed body. String arguments are raw byte pointers, so
 * callers must copy strings to unmanaged memory and free them after the call.
 */
using System.Reflection; 
using System.Runtime.CompilerServices;  
using System.Runtime.InteropServices; 
using System.Security;  
 
[assembly: AssemblyCompany("Valdelin WSLLC")] 
[assembly: AssemblyConfiguration("")] 
[assembly: AssemblyDefaultAlias("snmp_proxy.dll")] 
[assembly: AssemblyProduct("General Purpose Communications Library")] 
[assembly: AssemblyTitle("snmp_proxy.dll")] 
[assembly: AssemblyTrademark("Valdelin")] 
[assembly: AssemblyVersion("1.0.3188.24405")] 
 
internal class Module {
// Methods

    [DllImport("netsnmp")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static void init_mib_internals();

    /// <summary>
    /// The registry passes 1 here before setting up the parser, so that parsed nodes keep the
    /// descriptions MibNode.Description reads.
    /// </summary>
    [DllImport("netsnmp")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static void snmp_set_save_descriptions([In] int p0);

    [DllImport("netsnmp")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static void shutdown_mib();

    /// <summary>
    /// Takes a zero-terminated ANSI path that the caller allocates and frees once the call returns.
    /// </summary>
    [DllImport("netsnmp")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public unsafe static int add_mibdir([In] sbyte* p0);

    [DllImport("netsnmp")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public unsafe static tree* read_all_mibs();

    [DllImport("netsnmp")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public unsafe static tree* get_tree_head();

    /// <summary>
    /// Used by the label search to compare a node's label with the wanted one; 0 means equal.
    /// </summary>
    [DllImport("libc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public unsafe static int strcmp([In] sbyte* p0, [In] sbyte* p1);

    [DllImport("netsnmp")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public unsafe static tree* read_mib([In] sbyte* p0);

    /// <summary>
    /// LoadMib reads this before and after read_mib, and any increase marks the file as failed.
    /// </summary>
    [DllImport("netsnmp")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    extern public static int get_mib_parse_error_count();
}
