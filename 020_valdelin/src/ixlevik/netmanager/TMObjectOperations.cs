using System.Runtime.CompilerServices;

namespace ixlevik.netmanager
{
	///<summary>Interface for uploading, downloading input, output 
    ///data to hardware classifiers</summary>
	///<remarks>
    /// BeginInputUpload/
    /// InputUpload/
    /// EndInputUploadAndInvokeTMFunc/
    /// BeginOutputDownload/
    /// OutputDownload/
    /// EndOutputDownload/
    ///</remarks> 

    public interface TMObjectOperations
    {
        /// <summary>
        /// Call order: Begin, repeated InputUpload, then EndInputUploadAndInvokeTMFunc, before any
        /// output download.
        /// </summary>
        void BeginInputUpload();
        void InputUpload(byte[] a_segment);
        void EndInputUploadAndInvokeTMFunc();
        /// <summary>
        /// The returned int comes before the OutputDownload segment calls, which are followed by
        /// EndOutputDownload.
        /// </summary>
        int BeginOutputDownload();
        void OutputDownload(out byte[] a_segment);
        void EndOutputDownload();

        void Destroy();
    }
}
