/*
 * Client proxy for a remote HCObject that takes an input file in segments, runs HCFunc on the
 * chassis, and returns the output file in segments. Each method sends one named request, reads at
 * most one result (an int size or one segment), and releases the reply in a finally block;
 * RemarshalException resends the request. By the summaries, the order is BeginInputUpload,
 * InputUpload per segment, EndInputUploadAndInvokeHCFunc, BeginOutputDownload, OutputDownload
 * until the size is covered, then EndOutputDownload; nothing here enforces that order. The
 * valdelin Error id is decoded in the methods up to OutputDownload, while EndOutputDownload and
 * Destroy turn every user exception into MARSHAL.
 */
using System;

namespace ixlevik.netmanager
{
    public class _HCObjectStub : Middsol.CORBA.portable.ObjectImpl, HCObject
    {
        /// <summary>
        /// Returns the repository id list that the ObjectImpl base class checks in _is_a.
        /// </summary>
        public override string[] _ids()
        {
            return ids;
        }

        /// <summary>
        /// Opens the input upload on the server; it takes no arguments and returns no result.
        /// </summary>
        public void BeginInputUpload()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    // true requests a reply, so this call blocks until the server has acknowledged
                    // the start of the upload.
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("BeginInputUpload", true);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    // The request is rebuilt from scratch on the next loop pass.
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    // A valdelin Error is re-thrown as its typed exception, so callers can catch
                    // upload failures separately from transport failures.
                    if (_id.Equals("IDL:valdelin/Error:1.0"))
                        throw valdelin.ErrorHelper.read(ax.getInputStream());
                    else
                        throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    // Releases the reply even when the call threw; in_Renamed is null if no reply
                    // was obtained.
                    this._releaseReply(in_Renamed);
                }
            }
        } // BeginInputUpload

        /// <summary>
        /// Upload HC_IN file to the remote HCServer. The file is transfered in segments.
        /// </summary>
        /// <param name="a_segment">The segment of the HC_IN file to upload</param>
        public void InputUpload(byte[] a_segment)
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("InputUpload", true);
                    // One call sends one segment as the FileSegment IDL type; segments must be
                    // sent in file order, because the proxy adds no offset.
                    ixlevik.netmanager.FileSegmentHelper.write(out_Renamed, a_segment);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0"))
                        throw valdelin.ErrorHelper.read(ax.getInputStream());
                    else
                        throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        } // InputUpload

        /// <summary>
        /// End the upload stage and begin the invocation of HCFunc on remote chassis.
        /// </summary>
        public void EndInputUploadAndInvokeHCFunc()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    // The request carries no data; the server uses the segments it has received so
                    // far, then starts HCFunc.
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("EndInputUploadAndInvokeHCFunc", true);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0"))
                        throw valdelin.ErrorHelper.read(ax.getInputStream());
                    else
                        throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        } // EndUpload and InvokeHCFunc


        /// <summary>
        /// Start the output download stage from remote chassis.
        /// </summary>
        /// <returns> The file size of the remote output file.</returns>
        public int BeginOutputDownload()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("BeginOutputDownload", true);
                    in_Renamed = _invoke(out_Renamed);
                    // read_long decodes a 32-bit size, so the reported output size cannot exceed
                    // int range; with a 9,000-byte output and 4,096-byte segments, the caller
                    // needs three OutputDownload calls of 4,096, 4,096 and 808 bytes.
                    int __result = in_Renamed.read_long();
                    return __result;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0"))
                        throw valdelin.ErrorHelper.read(ax.getInputStream());
                    else
                        throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        } // BeginOutputDownload

        /// <summary>
        /// Each call returns the next segment chosen by the server; the caller adds up the segment
        /// lengths until they reach the size from BeginOutputDownload.
        /// </summary>
        public void OutputDownload(out byte[] a_segment)
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("OutputDownload", true);
                    in_Renamed = _invoke(out_Renamed);
                    // The segment is read from the reply before the finally block releases the
                    // stream.
                    a_segment = ixlevik.netmanager.FileSegmentHelper.read(in_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0"))
                        throw valdelin.ErrorHelper.read(ax.getInputStream());
                    else
                        throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        } // OutputDownload

        public void EndOutputDownload()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("EndOutputDownload", true);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    // Every user exception, including a valdelin Error, reaches the caller as
                    // MARSHAL carrying its repository id.
                    throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        } // EndDownload

        /// <summary>
        /// Releases the remote object; user exceptions become MARSHAL as in EndOutputDownload.
        /// </summary>
        public void Destroy()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("Destroy", true);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    this._releaseReply(in_Renamed);
                }
            }
        }

        /// <summary>
        /// The single repository id this proxy reports through _ids.
        /// </summary>
        private string[] ids = new string[] { "IDL:ixlevik/netmanager/HCObject:1.0" };

    } // HCObjectStub
}
