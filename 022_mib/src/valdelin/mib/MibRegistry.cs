/*
 * Loads MIB definitions into the native net-snmp tree and finds nodes in it by dotted text. Every
 * loader calls Init first, which turns on description saving and sets up the parser. Init and
 * Deinit share one static flag, so setup runs once until Deinit, and the next load after Deinit
 * sets it up again. Find walks down from the top of the tree one dotted part at a time, using a
 * number or a label search for each part. The Resolve methods then turn the node it finds into a
 * dotted name or a numeric OID. Paths and labels are copied to unmanaged ANSI memory for each
 * native lookup and freed afterwards.
 */
using System; 
using System.IO; 
using System.Reflection; 
using System.Runtime.CompilerServices;  
using System.Runtime.InteropServices; 
 
namespace valdelin.mib { 
    public class MibRegistry { 
        // Fields 
        private static bool ms_bInitOnce; 
 
        // Methods 
        static MibRegistry() {
            ms_bInitOnce = false;
        }
 
        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private MibRegistry() {
        }
 
        public static void Init() {
            if (!ms_bInitOnce) {
                ms_bInitOnce = true;
                // Set before the parser is set up and before any file is read, so parsed nodes
                // keep their descriptions.
                Module.snmp_set_save_descriptions(1);
                Module.init_mib_internals();
            }
        }
 
        public static void Deinit() {
            if (ms_bInitOnce) {
                ms_bInitOnce = false;
                // Runs only after a matching Init; a second Deinit does nothing.
                Module.shutdown_mib();
            }
        }
 
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool LoadMib(string sFile) {
            Init();
            // The native library gets the full path: a path written with backslashes that the
            // runtime accepts (MONO_IOMAP) is not one for net-snmp.
            byte* pMem = (byte*)Marshal.StringToHGlobalAnsi(Path.GetFullPath(sFile)).ToPointer();
            // Success needs a non-null tree and an unchanged error count. If the count is 2 before
            // and 3 after, the result is false even though read_mib returned a tree.
            int iCount = Module.get_mib_parse_error_count();
            tree* pTree = Module.read_mib((sbyte*)pMem);
            Marshal.FreeHGlobal((IntPtr)((void*)pMem));
            if (pTree != null && iCount == Module.get_mib_parse_error_count()) {
                return true;
            }
            return false;
        }
 
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool LoadMibs(string sPath, [MarshalAs(UnmanagedType.U1)] bool bRecursive) {
            Init();
            if (sPath == null) {
                return false;
            }
            if (Directory.Exists(sPath) == false) {
                return false;
            }
            // Only files directly inside sPath are read here. LoadMib's result is ignored, so this
            // returns true even when every file fails to parse.
            FileInfo[] fileInfoArray = new DirectoryInfo(sPath).GetFiles();
            int index = 0;
            if (0 < fileInfoArray.Length) {
                do {
                    LoadMib(fileInfoArray[index].FullName);
                    ++index;
                }
                while (index < fileInfoArray.Length);
            }
            if (!bRecursive) {
                return true;
            }
            // Each subdirectory is walked by a recursive call, which repeats the null and
            // existence checks.
            DirectoryInfo[] directoryInfoArray = new DirectoryInfo(sPath).GetDirectories();
            int index2 = 0;
            if (0 < directoryInfoArray.Length) {
                do {
                    LoadMibs(directoryInfoArray[index2].FullName, bRecursive);
                    ++index2;
                }
                while (index2 < directoryInfoArray.Length);
            }
            return true;
        }
 
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool AddMibDir(string sPath, [MarshalAs(UnmanagedType.U1)] bool bRecursive) {
            Init();
            if (sPath == null) {
                return false;
            }
            if (Directory.Exists(sPath) == false) {
                return false;
            }
            // The directory is passed to the native library as a full path, like the file paths in
            // LoadMib.
            byte* pMem = (byte*)Marshal.StringToHGlobalAnsi(Path.GetFullPath(sPath)).ToPointer();
            Module.add_mibdir((sbyte*)pMem);
            Marshal.FreeHGlobal((IntPtr)((void*)pMem));
            if (bRecursive) {
                DirectoryInfo[] directoryInfoArray = new DirectoryInfo(sPath).GetDirectories();
                int index = 0;
                if (0 < directoryInfoArray.Length) {
                    do {
                        // The recursive call registers each subdirectory too, so a whole directory
                        // tree is added.
                        AddMibDir(directoryInfoArray[index].FullName, bRecursive);
                        ++index;
                    }
                    while (index < directoryInfoArray.Length);
                }
            }
            return true;
        }
 
        public unsafe static void LoadAll() {
            // Like the other loaders this calls Init first.
            Init();
            // The returned tree pointer is not used; the parsed tree is reached later through
            // get_tree_head.
            Module.read_all_mibs();
        }
 
        public unsafe static MibNode Find(string sOIDText) {
            char[] separator = new char[1];
            separator.Initialize();
            separator[0] = '.';
            // Splitting happens before the length check, so a null argument throws here.
            string[] strArray = sOIDText.Split(separator);
            // An empty string returns the root wrapper, whose name and OID are empty.
            if (sOIDText.Length == 0) {
                return new MibNode(null);
            }
            tree* pTree = null;
            int index = 0;
            if (0 < strArray.Length) {
                do {
                    string sTmp = strArray[index];
                    sTmp = sTmp.Trim();
                    // Empty parts are skipped, so ".1.3" and "1.3" find the same node.
                    if (sTmp.Length != 0) {
                        // Only the first character decides the search. "iso.3.6" finds iso by
                        // label, then sub-identifier 3 under it, then 6. A part such as "1x"
                        // reaches Convert.ToInt32 and throws FormatException.
                        if (char.IsDigit(sTmp, 0)) {
                            pTree = MibRegistry.FindChild(pTree, Convert.ToInt32(sTmp));
                        } else {
                            pTree = MibRegistry.FindChild(pTree, sTmp);
                        }
                        // One unknown part ends the search with null.
                        if (pTree == null) {
                            return null;
                        }
                    }
                    ++index;
                }
                while (index < strArray.Length);
                // If every part was empty, as in "...", pTree is still null and the result is
                // null, unlike "" above.
                if (pTree != null) {
                    return new MibNode(pTree);
                }
            }
            return null;
        }
 
        /// <summary>
        /// The dotted name of a numeric or named OID, or an empty string for an unknown one.
        /// </summary>
        public static string ResolveToName(string sOIDText) {
            MibNode node = Find(sOIDText);
            return (node == null) ? string.Empty : node.FullName;
        }
 
        /// <summary>
        /// The numeric form of a numeric or named OID, or an empty string for an unknown one.
        /// </summary>
        public static string ResolveToOID(string sOIDText) {
            MibNode node = Find(sOIDText);
            return (node == null) ? string.Empty : node.OID;
        }
 
        /// <summary>
        /// Returns the first child (or top-level node) with that sub-identifier, or null when none
        /// matches.
        /// </summary>
        private unsafe static tree* FindChild(tree* pTree, int lSubId) {
            tree* pTmp;
            if (pTree == null) {
                pTmp = Module.get_tree_head();
            } else {
                pTmp = pTree->child_list;
            }
            if (pTmp != null) {
                do {
                    if (pTmp->sub_id == lSubId) {
                        break;
                    }
                    pTmp = pTmp->next_peer;
                }
                while (pTmp != null);
            }
            return pTmp;
        }
 
        private unsafe static tree* FindChild(tree* pTree, string sLabel) {
            tree* pTmp;
            if (pTree == null) {
                pTmp = Module.get_tree_head();
            } else {
                pTmp = pTree->child_list;
            }
            // The label copy is made even when there is no list to search, and it is freed before
            // returning.
            sbyte* pLabel = (sbyte*)Marshal.StringToHGlobalAnsi(sLabel).ToPointer();
            if (pTmp != null) {
                do {
                    sbyte* pItemLabel = pTmp->label;
                    // Nodes with no label are skipped, never matched.
                    if (pItemLabel != null && Module.strcmp(pItemLabel, pLabel) == 0) {
                        break;
                    }
                    pTmp = pTmp->next_peer;
                }
                while (pTmp != null);
            }
            Marshal.FreeHGlobal((IntPtr)((void*)pLabel));
            return pTmp;
        }
    }
}
