using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
	using ixlevik.netmanager.SyncObjectPackage;

	// This interface keeps track of status of Asynchornous method calls. 
	// Client uses this interface to keep track of the ongoing method.
	// Sequence SetClientId, Wait (or WaitNoThrow), getPortList, and Destroy must follow. 
	public interface SyncObjectOperations 
	{
		///<summary> 
		/// 	Sets the client id and required memory for book keeping.
		///</summary>		
		void SetClientId(string a_id);				

		///<summary>
        /// 		Waits for certain time for the command results.
		///<param name="a_timeoutms">time outtp wait for th command</param>
		/// 		<returns>Returns the commands status.</returns>
		///</summary>		
		///<remarks>
		/// 	<see cref="ixlevik.netmanager.SyncObjectPackage.SyncStatus"/>
		///</remarks>
		SyncStatus Wait(int a_timeoutms);				


		///<summary>
		///		Does the same thing as wait operation, but thows no exceptions.
		///<param name="a_timeoutms">time outtp wait for th command</param>
		///		<returns>Returns the boolean status.</returns>
		///</summary>				
		bool WaitNoThrow(int a_timeoutms);				


        ///<summary>Aborts commands in the queue of packetssender.</summary>
		void Abort();				

		///<summary>Returns the id of the sender asynchronous method call.</summary>
		///		<returns>Returns the id of the the async call.</returns>
		string GetId();			


		///<summary>Destory the object.</summary>
		///<remarks>Deallocate the memory</remarks>
		void Destroy();				
		///<summary>Get port list for which this asynchrous call encounters</summary>
		void getPortList(out stPortAddress[] a_ports_out);				
	}
}

namespace ixlevik.netmanager.SyncObjectPackage
{
	/// <summary>
	/// Values are explicit; zero means completed without error, so a default value reads as
	/// success.
	/// </summary>
	public enum SyncStatus
	{
		/// <summary>
		/// The only success value; S_RUNNING and S_NOTSTARTED mean the call has not finished yet.
		/// </summary>
		S_COMPLETED_NO_ERROR = 0,
		S_ERROR = 1,
		S_ABORTED = 2,
		S_RUNNING = 3,
		S_NOTSTARTED = 4
	}
}
