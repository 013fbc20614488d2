using System;
using valdelin.ct;

namespace valdelin.tscs
{
  public class XPBootstrap : XPBootstrapSkeleton
  {
    protected override void Ping_impl()
    {
    }
    protected void Int32Test_impl(int i_arg0)
    {
    }

    /// <summary>
    /// Operation Int8Test
    /// </summary>
    /// <param name="i_arg0">The coming Int8 value</param>
    /// <param name="io_arg1">The coming Int8 in/out type</param>
    /// <param name="o_arg2">The going Int8 out-type</param>
    protected override void Int8Test_impl(sbyte i_arg0, ref sbyte io_arg1, out sbyte o_arg2) {
        // Read io_arg1 into the out value before overwriting it, or o_arg2 would come from i_arg0
        // instead. The sum is computed as int and cast back, so it wraps in an unchecked context:
        // io_arg1 = 127 gives o_arg2 = -128.
        o_arg2 = (sbyte)(io_arg1 + 1);
        // Returns i_arg0 + 1 through the ref argument, e.g. i_arg0 = 5 leaves io_arg1 = 6.
        io_arg1 = (sbyte)(i_arg0 + 1);
    }
    /// <summary>
    /// Operation Int16Test
    /// </summary>
    /// <param name="i_arg0">The coming Int16 value</param>
    /// <param name="io_arg1">The coming Int16 in/out type</param>
    /// <param name="o_arg2">The going Int16 out-type</param>
    protected override void Int16Test_impl(short i_arg0, ref short io_arg1, out short o_arg2) {
        // Same order rule as Int8Test: take io_arg1 first. The int sum is cast back to short, so
        // 32767 wraps to -32768 when unchecked.
        o_arg2 = (short)(io_arg1 + 1);
        io_arg1 = (short)(i_arg0 + 1);
    }
    /// <summary>
    /// Operation Int32Test
    /// </summary>
    /// <param name="i_arg0">The coming Int32 value</param>
    /// <param name="io_arg1">The coming Int32 in/out type</param>
    /// <param name="o_arg2">The going Int32 out-type</param>
    protected override void Int32Test_impl(int i_arg0, ref int io_arg1, out int o_arg2) {
        // Must run before io_arg1 is reassigned. int.MaxValue + 1 wraps to int.MinValue unless the
        // build is checked, where it throws OverflowException.
        o_arg2 = io_arg1 + 1;
        io_arg1 = i_arg0 + 1;
    }
    /// <summary>
    /// Operation Int64Test
    /// </summary>
    /// <param name="i_arg0">The coming Int64 value</param>
    /// <param name="io_arg1">The coming Int64 in/out type</param>
    /// <param name="o_arg2">The going Int64 out-type</param>
    internal static void Int64Test_impl(long i_arg0, ref long io_arg1, out long o_arg2) {
        // Must run before io_arg1 is reassigned. long.MaxValue + 1 wraps or throws just as in
        // Int32Test.
        o_arg2 = io_arg1 + 1;
        io_arg1 = i_arg0 + 1;
    }
    /// <summary>
    /// Operation BoolTest
    /// </summary>
    /// <param name="i_arg0">The coming Bool value</param>
    /// <param name="io_arg1">The coming Bool in/out type</param>
    /// <param name="o_arg2">The going Bool out-type</param>
    internal static void BoolTest_impl(bool i_arg0, ref bool io_arg1, out bool o_arg2) {
        // Negates the incoming io_arg1 before it is replaced, so true in gives false out.
        o_arg2 = !io_arg1;
        io_arg1 = !i_arg0;
    }
    /// <summary>
    /// Operation DoubleTest
    /// </summary>
    /// <param name="i_arg0">The coming Double value</param>
    /// <param name="io_arg1">The coming Double in/out type</param>
    /// <param name="o_arg2">The going Double out-type</param>
    protected override void DoubleTest_impl(double i_arg0, ref double io_arg1, out double o_arg2) {
        // Must run before io_arg1 is reassigned. NaN and infinities pass through unchanged by the
        // + 1.
        o_arg2 = io_arg1 + 1;
        io_arg1 = i_arg0 + 1;
    }
    /// <summary>
    /// Operation StringTest
    /// </summary>
    /// <param name="i_arg0">The coming String value</param>
    /// <param name="io_arg1">The coming String in/out type</param>
    /// <param name="o_arg2">The going String out-type</param>
    protected override void StringTest_impl(string i_arg0, ref string io_arg1, out string o_arg2) {
        // Doubles the incoming io_arg1 before it is replaced, e.g. "ab" gives "abab". C#
        // concatenation treats null as empty, so a null io_arg1 yields "" rather than null.
        o_arg2 = io_arg1 + io_arg1;
        io_arg1 = i_arg0 + i_arg0;
    }
    /// <summary>
    /// Operation OctetsTest
    /// </summary>
    /// <param name="i_arg0">The coming Octets value</param>
    /// <param name="io_arg1">The coming Octets in/out type</param>
    /// <param name="o_arg2">The going Octets out-type</param>
    protected override void OctetsTest_impl(byte[] i_arg0, ref byte[] io_arg1, out byte[] o_arg2) {
        // Only the array references move; the caller's arrays come back shared, not copied.
        // Swapping these two lines would return i_arg0 in both outputs.
        o_arg2 = io_arg1;
        io_arg1 = i_arg0;
    }
    /// <summary>
    /// Operation EnumTest
    /// </summary>
    /// <param name="i_arg0">The coming Enum value</param>
    /// <param name="io_arg1">The coming Enum in/out type</param>
    /// <param name="o_arg2">The going Enum out-type</param>
    protected override void EnumTest_impl(eMyEnum i_arg0, ref eMyEnum io_arg1, out eMyEnum o_arg2) {
        // Take the old io_arg1 before it is replaced with i_arg0.
        o_arg2 = io_arg1;
        io_arg1 = i_arg0;
    }
    /// <summary>
    /// Operation StructTest
    /// </summary>
    /// <param name="inStruct">The coming Struct value</param>
    /// <param name="inoutStruct">The coming Struct in/out type</param>
    /// <param name="outStruct">The going Struct out-type</param>
    protected override void StructTest_impl(MyStruct inStruct, ref MyStruct inoutStruct, out MyStruct outStruct) {
        // Take the old inoutStruct before it is replaced, or both outputs would hold inStruct.
        outStruct = inoutStruct;
        inoutStruct = inStruct;
    }

    /// <summary>
    /// Operation ListTestInt8
    /// </summary>
    /// <param name="inList">The coming Int8 List</param>
    /// <param name="inoutList">The coming Int8 in/out List</param>
    /// <param name="outList">The going Int8 out-type List</param>
    protected override void ListTestInt8_impl(ListInt8 inList, ref ListInt8 inoutList, out ListInt8 outList) {
        // The list methods all follow the same rule: assign the out list from the incoming in/out
        // list first, then replace the in/out list with the in list.
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestInt16
    /// </summary>
    /// <param name="inList">The coming Int16 List</param>
    /// <param name="inoutList">The coming Int16 in/out List</param>
    /// <param name="outList">The going Int16 out-type List</param>
    protected override void ListTestInt16_impl(ListInt16 inList, ref ListInt16 inoutList, out ListInt16 outList)  {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestInt32
    /// </summary>
    /// <param name="inList">The coming Int32 List</param>
    /// <param name="inoutList">The coming Int32 in/out List</param>
    /// <param name="outList">The going Int32 out-type List</param>
    protected override void ListTestInt32_impl(ListInt32 inList, ref ListInt32 inoutList, out ListInt32 outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestInt64
    /// </summary>
    /// <param name="inList">The coming Int64 List</param>
    /// <param name="inoutList">The coming Int64 in/out List</param>
    /// <param name="outList">The going Int64 out-type List</param>
    protected override void ListTestInt64_impl(ListInt64 inList, ref ListInt64 inoutList, out ListInt64 outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestBool
    /// </summary>
    /// <param name="inList">The coming Bool List</param>
    /// <param name="inoutList">The coming Bool in/out List</param>
    /// <param name="outList">The going Bool out-type List</param>
    protected override void ListTestBool_impl(ListBool inList, ref ListBool inoutList, out ListBool outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestDouble
    /// </summary>
    /// <param name="inList">The coming Double List</param>
    /// <param name="inoutList">The coming Double in/out List</param>
    /// <param name="outList">The going Double out-type List</param>
    protected override void ListTestDouble_impl(ListDouble inList, ref ListDouble inoutList, out ListDouble outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestString
    /// </summary>
    /// <param name="inList">The coming String List</param>
    /// <param name="inoutList">The coming String in/out List</param>
    /// <param name="outList">The going String out-type List</param>
    protected override void ListTestString_impl(ListString inList, ref ListString inoutList, out ListString outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestOctets
    /// </summary>
    /// <param name="inList">The coming Octets List</param>
    /// <param name="inoutList">The coming Octets in/out List</param>
    /// <param name="outList">The going Octets out-type List</param>
    protected override void ListTestOctets_impl(ListOctets inList, ref ListOctets inoutList, out ListOctets outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestEnum
    /// </summary>
    /// <param name="inList">The coming Enum List value</param>
    /// <param name="inoutList">The coming Enum List in/out</param>
    /// <param name="outList">The going Enum List out-type</param>
    protected override void ListTestEnum_impl(ListEnum inList, ref ListEnum inoutList, out ListEnum outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestStruct
    /// </summary>
    /// <param name="inList">The coming Struct List</param>
    /// <param name="inoutList">The coming Struct in/out List</param>
    /// <param name="outList">The going Struct out-type List</param>
    protected override void ListTestStruct_impl(ListStruct inList, ref ListStruct inoutList, out ListStruct outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ListTestList
    /// </summary>
    /// <param name="inList">The coming List List</param>
    /// <param name="inoutList">The coming List in/out List</param>
    /// <param name="outList">The going List out-type List</param>
    protected override void ListTestList_impl(ListList inList, ref ListList inoutList, out ListList outList) {
        outList = inoutList;
        inoutList = inList;
    }
    /// <summary>
    /// Operation ObjectTest
    /// </summary>
    /// <param name="outObject">The going object</param>
    protected override void ObjectTest_impl(out XPBootstrap outObject) {
      // Hands back this same instance, not a new object.
      outObject = this;
    }
    /// <summary>
    /// Operation UserDefinedTypeTest
    /// </summary>
    /// <param name="anEnum">The coming UnitTestEnum value</param>
    /// <param name="aStruct">The coming UnitTestStruct value</param>
    /// <param name="aList">The coming UnitTestList value</param>
    protected override void TestUserDefinedTypeScope_impl(ref XPUnitTestSkeleton.eUnitTestEnum anEnum, ref XPUnitTestSkeleton.UnitTestStruct aStruct, ref XPUnitTestSkeleton.UnitTestList aList) {
    }

    protected override void CreateTestObject_impl(out XPUnitTest unitTest) {
	SessionContext sctx = new SessionContext("test", "testuser", "some session", 0);
	Session sess = new Session();

	// Each call creates a fresh XPUnitTest.
	unitTest = new XPUnitTest();
    }

    protected override void FileTest_impl(FileTransferContext i_inFile, out FileTransferContext o_outFile) {
	string path = i_inFile.GetFilePath();

	// FileMode.Open requires the file to exist and throws FileNotFoundException otherwise. The
	// stream is not closed here.
	System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open);

	// The open stream is passed to FileDownloadContext.
	o_outFile = new FileDownloadContext(stream);
    }
  }

}
