using System.Runtime.InteropServices;

/// <summary>
/// A node of the native MIB tree, laid out as the library's struct tree (parse.h). Only the
/// library writes it; the wrappers read the links, label, sub-identifier, type and description.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct tree {
    public tree* child_list;
    public tree* next_peer;
    public tree* next;
    public tree* parent;
    public sbyte* label;
    public long sub_id; // u_long: 64 bits here
    public int modid;
    public int number_modules;
    public int* module_list;
    public int tc_index;
    public int type;
    public int access;
    public int status;
    public void* enums;
    public void* ranges;
    public void* indexes;
    public sbyte* augments;
    public void* varbinds;
    public sbyte* hint;
    public sbyte* units;
    public void* printomat;
    public void* printer;
    public sbyte* description;
    public sbyte* reference;
    public int reported;
    public sbyte* defaultValue;
    public sbyte* parseErrorString;
}
