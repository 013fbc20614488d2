/*
 * Declares an address contract queried per slash mask and returning addresses, strings or ulongs,
 * plus a network pairing a base address with a slash mask.
 */
namespace valdelin.scs
{
	public interface INetAddress
	{
		string AsString();
		INetAddress NextBaseAddress(ulong slashMask);
		ulong MinSlashMask();
		ulong MaxSlashMask(); 
		ulong DefaultSlashMask();
		string TypeString();
		ulong HostCountInMask(ulong slashMask);
		ulong MaskFromSlashMask(ulong slashMask);
		ulong AsUlong();
		ulong High();
		INetAddress DefaultGateway(ulong slashMask);
		INetAddress Add(int count);
	}

	public interface INetNetwork
	{
		INetAddress GetBaseAddress();
		ulong GetSlashMask();
	}
}
