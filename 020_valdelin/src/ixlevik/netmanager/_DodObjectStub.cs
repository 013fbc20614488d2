/*
 * Client-side CORBA proxy for the remote DodObject: each method packs its arguments into a request
 * named after the operation, sends it with _invoke, reads any result from the reply, and releases
 * the reply stream in a finally block. When the ORB raises RemarshalException, the loop builds and
 * sends the whole request again. User exceptions arrive as ApplicationException. The valdelin
 * Error id is decoded with ErrorHelper, and any other id becomes MARSHAL. The proxy keeps no
 * per-call state, so the caller must keep the upload order the summaries describe: BeginUpload,
 * then UpLoad once per segment, then EndUpload.
 */
using System;

namespace ixlevik.netmanager
{
    public class _DodObjectStub : Middsol.CORBA.portable.ObjectImpl, DodObject
    {
        /// <summary>
        /// Returns the repository ids this proxy claims to implement; the ObjectImpl base class
        /// compares against this list when answering _is_a type checks.
        /// </summary>
        public override string[] _ids()
        {
            return ids;
        }

        /// <summary>
        /// Writes the chassis path first and the file name second; the server reads the two strings
        /// by position, so swapping the writes would swap the arguments on the remote side.
        /// </summary>
        public void GenericFileUpload(string a_chassisPath, string a_fileNameWithExt)
        {
            // The loop repeats only on RemarshalException; every other path either returns or
            // throws on the first pass.
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    // Passing true asks for a reply, so _invoke blocks until the server answers or
                    // raises an exception.
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("GenericFileUpload", true);
                    out_Renamed.write_string(a_chassisPath);
                    out_Renamed.write_string(a_fileNameWithExt);
                    // No result is read; the reply stream is kept in in_Renamed only so the
                    // finally block can release it.
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException )
                {
                    // A fresh request is built on the next pass; there is no retry count, so the
                    // loop keeps resending for as long as remarshalling is requested.
                    continue;
                }
                catch (Middsol.CORBA.portable.ApplicationException ax)
                {
                    // getId gives the repository id of the user exception the server raised; a
                    // matching valdelin Error is read from the exception's stream and thrown as a
                    // typed exception, and any other id is thrown as MARSHAL with the id as its
                    // message.
                    String _id = ax.getId();
                    if (_id.Equals("IDL:valdelin/Error:1.0"))
                        throw valdelin.ErrorHelper.read(ax.getInputStream());
                    else
                        throw new Middsol.CORBA.MARSHAL(_id);
                }
                finally
                {
                    // Runs on return, retry and throw alike; in_Renamed is still null here when
                    // _request or _invoke failed before a reply arrived.
                    this._releaseReply(in_Renamed);
                }
            }
        } // GenericFileUpload

        /// <summary>
        /// Begin the upload operation, namely create a file object for uploading package file. 
        /// Note - this common upload method is used for client side only
        /// </summary>
        /// <param name="a_packageName">The path and name of the package file to create</param>
        public void BeginUpload(string a_packageName)
        {
            // Only the package name is sent; the server creates the target file, and later UpLoad
            // calls append to it through the server's own state.
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("BeginUpload", true);
                    // The path and name travel as one string, so any split into directory and file
                    // happens on the server.
                    out_Renamed.write_string(a_packageName);
                    in_Renamed = _invoke(out_Renamed);
                    // Nothing is read back, so success is signalled only by the absence of an
                    // exception.
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException )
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
        }

        /// <summary>
        /// Upload package file to the remote DOD object. The file is transfered in segments.
        /// Note - this common upload method is used for client side only
        /// </summary>
        /// <param name="a_segment">The segment to send to remote DOD object</param>
        public void UpLoad(byte[] a_segment)
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("UpLoad", true);
                    // FileSegmentHelper writes the bytes as the FileSegment IDL type, one segment
                    // per call; a 10,000-byte file sent in 4,096-byte pieces takes three calls of
                    // 4,096, 4,096 and 1,808 bytes, all made after BeginUpload and before
                    // EndUpload.
                    ixlevik.netmanager.FileSegmentHelper.write(out_Renamed, a_segment);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException )
                {
                    // The same segment is written again on a remarshal retry, so the server
                    // receives it once per completed request.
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
        } // UpLoad


        /// <summary>
        /// End the upload operation, namely enable the DOD remote object to send the uploaded file to remote chassis.
        /// </summary>
        public void EndUpload()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    // The request carries only the operation name; the server acts on the file
                    // collected by the preceding UpLoad calls.
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("EndUpload", true);
                    in_Renamed = _invoke(out_Renamed);
                    return ;
                }
                catch (Middsol.CORBA.portable.RemarshalException )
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
        } // EndUpload

        /// <summary>
        /// Function to download package files to a list of ports.
        /// </summary>
        /// <param name="a_packages">packages to download.</param>
        /// <param name="a_ports">Ports to use.</param>
        /// <param name="a_timeOut">Timeout. if -1 we wait forever else a period in milliseconds.</param>
        public ixlevik.netmanager.SyncObject DownLoadPackagesToPorts(string[] a_packages,stPortAddress[] a_ports,int a_timeOut)
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("DownLoadPackagesToPorts", true);
                    
					// The wire order is package list, port list, then timeout; the server reads by
					// position, so these three writes must stay in this order.
					stringListHelper.write(out_Renamed,a_packages);
					seqPortAddressVectorHelper.write(out_Renamed, a_ports);
					
					// write_long writes a 32-bit IDL long, which matches the C# int, so -1 and
					// millisecond values pass through unchanged.
					out_Renamed.write_long(a_timeOut);
                    in_Renamed = _invoke(out_Renamed);
                    
					// The reply holds an object reference to a SyncObject; it is read before the
					// finally block releases the reply, and the caller can then Wait on it or
					// Abort it.
					ixlevik.netmanager.SyncObject __result = ixlevik.netmanager.SyncObjectHelper.read(in_Renamed);
                    
					return __result;
                }
                catch (Middsol.CORBA.portable.RemarshalException )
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
        } // DownLoadPackagesToPorts

		/// <summary>
		/// Function to delete package files from ports.
		/// </summary>
		/// <param name="a_packages">packages to delete.</param>
		public ixlevik.netmanager.SyncObject DeletePackagesFromPorts(string[] a_packages)
		{
			while (true)
			{
				Middsol.CORBA.portable.InputStream in_Renamed = null;
				try
				{
					Middsol.CORBA.portable.OutputStream out_Renamed = _request("DeletePackagesFromPorts", true);
                    
					// Only the package list is sent, with no ports and no timeout.
					stringListHelper.write(out_Renamed, a_packages);

					in_Renamed = _invoke(out_Renamed);

					ixlevik.netmanager.SyncObject __result = ixlevik.netmanager.SyncObjectHelper.read(in_Renamed);

					return __result;
				}
				catch (Middsol.CORBA.portable.RemarshalException )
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
		} // DeletePackagesFromPorts

		/// <summary>
		/// Function to delete package files from a list of ports.
		/// </summary>
		/// <param name="a_packages">packages to delete.</param>
		/// <param name="a_ports">Ports to use.</param>
		public ixlevik.netmanager.SyncObject DeletePackagesFromPorts_V2(string[] a_packages, stPortAddress[] a_ports)
		{
			while (true)
			{
				Middsol.CORBA.portable.InputStream in_Renamed = null;
				try
				{
					Middsol.CORBA.portable.OutputStream out_Renamed = _request("DeletePackagesFromPorts_V2", true);

                    // Same layout as DeletePackagesFromPorts, with the port list written after the
                    // package list.
                    stringListHelper.write(out_Renamed, a_packages);

                    seqPortAddressVectorHelper.write(out_Renamed, a_ports);

					in_Renamed = _invoke(out_Renamed);

					ixlevik.netmanager.SyncObject __result = ixlevik.netmanager.SyncObjectHelper.read(in_Renamed);

					return __result;
				}
				catch (Middsol.CORBA.portable.RemarshalException )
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
		} // DeletePackagesFromPorts_V2

        /// <summary>
        /// Uses the same wire layout as DownLoadPackagesToPorts (packages, ports, 32-bit timeout)
        /// under a different operation name, so any difference in behaviour is decided by the
        /// server; the reply is again a SyncObject reference.
        /// </summary>
        public ixlevik.netmanager.SyncObject DownLoadPackagesToPortsWithStatusCheck(string[] a_packages, stPortAddress[] a_ports, int a_timeOut)
        {
            
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("DownLoadPackagesToPortsWithStatusCheck", true);

                    stringListHelper.write(out_Renamed, a_packages);
                    seqPortAddressVectorHelper.write(out_Renamed, a_ports);

                    out_Renamed.write_long(a_timeOut);
                    in_Renamed = _invoke(out_Renamed);

                    ixlevik.netmanager.SyncObject __result = ixlevik.netmanager.SyncObjectHelper.read(in_Renamed);

                    return __result;
                }
                catch (Middsol.CORBA.portable.RemarshalException)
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
        } // DownLoadPackagesToPortsWithStatusCheck


        /// <summary>
        /// Releases the remote object; application errors are never decoded as valdelin Error here.
        /// </summary>
        public void Destroy()
        {
            while (true)
            {
                Middsol.CORBA.portable.InputStream in_Renamed = null;
                try
                {
                    Middsol.CORBA.portable.OutputStream out_Renamed = _request("Destroy", true);
                    // Nothing is read from the reply; the call returns once the server has
                    // acknowledged it.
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
        private string[] ids = new string[] { "IDL:ixlevik/netmanager/DodObject:1.0" };

    } // DodObjectStub
}
