using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
	using ixlevik.netmanager.SyncObjectPackage;
	
	///<summary>Interface for uploading, downloading input, output 
    ///data to hardware classifiers</summary>
	///<remarks>
    /// BeginInputUpload/
    /// InputUpload/
    /// EndInputUploadAndInvokeHCFunc/
    /// BeginOutputDownload/
    /// OutputDownload/
    /// EndOutputDownload/
    ///</remarks> 

   public interface HCObjectOperations
	{
        /// <summary>
        /// Upload calls run in order: Begin, InputUpload repeated per segment, then the End call,
        /// which invokes the function on the uploaded input.
        /// </summary>
        void BeginInputUpload();
		void InputUpload(byte [] a_segment);
        void EndInputUploadAndInvokeHCFunc();
        /// <summary>
        /// The returned int comes before the OutputDownload segment calls, which are followed by
        /// EndOutputDownload.
        /// </summary>
        int BeginOutputDownload();
        void OutputDownload(out byte [] a_segment);
        void EndOutputDownload();

        void Destroy();
	}
}
