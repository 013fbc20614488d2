/*
 * Client proxy for a remote TMObject that uploads an input file in segments, runs TMFunc on the
 * chassis, and downloads the output file in segments. Each method sends one named request, reads
 * at most one result (the output size or one segment), and releases the reply in a finally block;
 * RemarshalException resends the same request. Going by the summaries, the order is
 * BeginInputUpload, InputUpload per segment, EndInputUploadAndInvokeTMFunc, BeginOutputDownload,
 * OutputDownload until the size is covered, then EndOutputDownload; the proxy keeps no state to
 * enforce it. The valdelin Error id is decoded in the methods up to OutputDownload, while
 * EndOutputDownload and Destroy turn every user exception into MARSHAL.
 */
using System;

namespace ixlevik.netmanager
{
    public class _TMObjectStub : Middsol.CORBA.portable.ObjectImpl, TMObject
    {
        /// <summary>
        /// Returns the repository id list that the ObjectImpl base class uses for _is_a checks.
        /// </summary>
        public override string[] _ids()
        {
            return ids;
        }

        /// <summary>
        /// Starts the input upload; it takes no arguments and returns no result.
        /// </summary>
        public void BeginInputUpload()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    // true requests a reply, so the call blocks until the server confirms.
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("BeginInputUpload", true);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException _exception)
                {
                    // Retries by building a new request on the next loop pass.
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    String _id = ax.getId();
                    // A valdelin Error is read from the exception stream and thrown as its typed
                    // exception; any other id becomes MARSHAL.
                    if (_id.Equals("IDL:valdelin/Error:1.0"))
                        throw valdelin.ErrorHelper.read(ax.getInputStream());
                    else
                        throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    // Called on every exit path; in_Renamed stays null if _invoke never returned a
                    // reply.
                    this._releaseReply(in_Renamed);
                }
            }
        } // BeginInputUpload

        /// <summary>
        /// Upload TM_IN file to the remote TMServer. The file is transfered in segments.
        /// </summary>
        /// <param name="a_segment">The segment of the TM_IN file to upload</param>
        public void InputUpload(byte[] a_segment)
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("InputUpload", true);
                    // Sends one segment per call as the FileSegment IDL type; the proxy sends no
                    // offset, so the order of the calls is the order of the file.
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
        /// End the upload stage and begin the invocation of TMFunc on remote chassis.
        /// </summary>
        public void EndInputUploadAndInvokeTMFunc()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    // An empty request; the server closes the upload and starts TMFunc on the data
                    // it received.
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("EndInputUploadAndInvokeTMFunc", true);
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
        } // EndUpload and InvokeTMFunc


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
                    // The size arrives as a 32-bit long; for a 5,000-byte output in 2,048-byte
                    // segments, the caller makes three OutputDownload calls of 2,048, 2,048 and
                    // 904 bytes.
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
        /// Each call returns whatever segment the server sends next, and the caller stops once the
        /// lengths add up to the reported size.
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
                    // Read before the finally block releases the reply stream.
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

        /// <summary>
        /// Ends the download; application errors are not decoded as valdelin Error here, unlike the
        /// earlier stages.
        /// </summary>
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
                    // Resends the end request on the next loop pass.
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
        } // EndDownload

        /// <summary>
        /// Releases the remote object; any user exception becomes MARSHAL.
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
        private string[] ids = new string[] { "IDL:ixlevik/netmanager/TMObject:1.0" };

    } // TMObjectStub
}
