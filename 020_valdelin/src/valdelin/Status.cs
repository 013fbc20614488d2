/*
 * Status codes are ushort constants on empty IDLEntity structs, each read as Status_X.value.
 */
using Middsol.CORBA.portable;

namespace valdelin
{
	/// <summary>
	/// Ok is 0 and the rest run Fatal 10, Error 20, RetryableError 30, Warning 40, Informational
	/// 50, Internal 100, Internal_UnitTest 101, Debug 200.
	/// </summary>
	public struct Status_Debug : IDLEntity
	{
		public const ushort value = 200;
	}

	public struct Status_Error : IDLEntity
	{
		public const ushort value = 20;
	}

	public struct Status_Fatal : IDLEntity
	{
		public const ushort value = 10;
	}

	public struct Status_Informational : IDLEntity
	{
		public const ushort value = 50;
	}

	public struct Status_Internal : IDLEntity
	{
		public const ushort value = 100;
	}

	public struct Status_Internal_UnitTest : IDLEntity
	{
		public const ushort value = 101;
	}

	public struct Status_Ok : IDLEntity
	{
		public const ushort value = 0;
	}

	public struct Status_RetryableError : IDLEntity
	{
		public const ushort value = 30;
	}

	public struct Status_Warning : IDLEntity
	{
		public const ushort value = 40;
	}
}
