using ixlevik.netmanager;
using valdelin;

namespace ixlevik.netmanager
{


	/// <summary>
	/// <para>
	// interface HCObject {
	// 	void BeginInputUpload();
	// 	void InputUpload(in FileSegment a_segment);
	// 	void EndInputUploadAndInvokeHCFunc();
	// 	unsigned long BeginOutputDownload();
	// 	void OutputDownload(out FileSegment a_segment);
	// 	void EndOutputDownload();
	// 	void Destroy();
	// };
	/// </para>
	/// </summary>
	public abstract class HCObjectPOA: Middsol.PortableServer.Servant
		, HCObjectOperations
		, Middsol.CORBA.portable.InvokeHandler
	{
		/// <summary>
		/// Reports the single repository id in ids as every interface this servant supports,
		/// whatever POA or object id is passed.
		/// </summary>
		public override string[] _all_interfaces(Middsol.PortableServer.POA poa
			, byte[] objectId)
		{
			return ids;
		}
	
		public HCObject _this() 
		{
			// Narrowing the reference returned by the base servant gives callers a typed HCObject
			// proxy for this servant.
			return HCObjectHelper.narrow(base._this_object());
		}
		
		public HCObject _this(Middsol.CORBA.ORB orb)
		{
			return HCObjectHelper.narrow(base._this_object(orb));
		}
	
		// ** method void BeginInputUpload **
			/// <summary>
			/// Called when --void BeginInputUpload-- is invoked.
			/// </summary>
			public virtual void BeginInputUpload()
			{
			}
		
		// ** method void InputUpload **
			/// <summary>
			/// Called when --void InputUpload-- is invoked.
			/// </summary>
			public virtual void InputUpload(byte[] a_segment)
			{
			}
		
		// ** method void EndInputUploadAndInvokeHCFunc **
			/// <summary>
			/// Called when --void EndInputUploadAndInvokeHCFunc-- is invoked.
			/// </summary>
			public virtual void EndInputUploadAndInvokeHCFunc()
			{
			}
		
		// ** method int BeginOutputDownload **
			/// <summary>
			/// Called when --unsigned long BeginOutputDownload-- is invoked.
			/// </summary>
			public virtual int BeginOutputDownload()
			{
				// Default servants report a count of zero; subclasses override to report the real
				// value sent back to the client.
				int ret_val = 0;
				return ret_val;
			}
		
		// ** method void OutputDownload **
			/// <summary>
			/// Called when --void OutputDownload-- is invoked.
			/// </summary>
			public virtual void OutputDownload(out byte[] a_segment)
			{
			// An out parameter must be assigned, so the default hands back null; the dispatcher
			// writes whatever the override leaves here.
			a_segment = null;}
		
		// ** method void EndOutputDownload **
			/// <summary>
			/// Called when --void EndOutputDownload-- is invoked.
			/// </summary>
			public virtual void EndOutputDownload()
			{
			}
		
		// ** method void Destroy **
			/// <summary>
			/// Called when --void Destroy-- is invoked.
			/// </summary>
			public virtual void Destroy()
			{
			}

		// Method dispatcher
		public Middsol.CORBA.portable.OutputStream _invoke(string method
			, Middsol.CORBA.portable.InputStream ins
			, Middsol.CORBA.portable.ResponseHandler resh)
		{
			// This section depends on the number of methods.
			Middsol.CORBA.portable.OutputStream outputStream = null;

			// The operation name is matched exactly and case-sensitively against the IDL names;
			// any other name falls to the default branch.
			switch (method)
		{
			case "BeginInputUpload": 
			{
			// BeginInputUpload 
				try 
				{
					BeginInputUpload();
					// The reply is created only after the call returns, so a valdelin.Error thrown
					// by the servant is answered with an exception reply instead of a normal one.
					outputStream = resh.createReply();
				}
				catch (valdelin.Error err)
				{
					outputStream = resh.createExceptionReply();
					valdelin.ErrorHelper.write(outputStream, err);
				}
				break;
			}
			case "InputUpload": 
			{
			// InputUpload 
				try 
				{
					// The segment is unmarshalled before the servant runs, so a read failure never
					// reaches InputUpload.
					byte[] a_segment = FileSegmentHelper.read(ins);
					InputUpload(a_segment);
					outputStream = resh.createReply();
				}
				catch (valdelin.Error err)
				{
					outputStream = resh.createExceptionReply();
					valdelin.ErrorHelper.write(outputStream, err);
				}
				break;
			}
			case "EndInputUploadAndInvokeHCFunc": 
			{
			// EndInputUploadAndInvokeHCFunc 
				try 
				{
					EndInputUploadAndInvokeHCFunc();
					outputStream = resh.createReply();
				}
				catch (valdelin.Error err)
				{
					outputStream = resh.createExceptionReply();
					valdelin.ErrorHelper.write(outputStream, err);
				}
				break;
			}
			case "BeginOutputDownload": 
			{
			// BeginOutputDownload 
				try 
				{
					// The IDL result is unsigned long but is held as a signed int, so values above
					// 2147483647 arrive here as negatives and are written back with the same bits.
					int r_e_t_val;

					r_e_t_val = BeginOutputDownload();
					outputStream = resh.createReply();
					// The result must be written after createReply, since the reply stream does
					// not exist before that.
					outputStream.write_long(r_e_t_val);
				}
				catch (valdelin.Error err)
				{
					outputStream = resh.createExceptionReply();
					valdelin.ErrorHelper.write(outputStream, err);
				}
				break;
			}
			case "OutputDownload": 
			{
			// OutputDownload 
				try 
				{
					byte[] a_segment;
					OutputDownload(out a_segment);
					outputStream = resh.createReply();
					FileSegmentHelper.write(outputStream, a_segment);
				}
				catch (valdelin.Error err)
				{
					outputStream = resh.createExceptionReply();
					valdelin.ErrorHelper.write(outputStream, err);
				}
				break;
			}
			case "EndOutputDownload": 
			{
			// EndOutputDownload 
				EndOutputDownload();
				outputStream = resh.createReply();
				break;
			}
			case "Destroy": 
			{
			// Destroy 
				Destroy();
				outputStream = resh.createReply();
				break;
			}
			default:
				// Unknown operation names are rejected with a CORBA system exception rather than a
				// reply.
				throw new Middsol.CORBA.BAD_OPERATION();
		} // switch
		return outputStream;
	} // _invoke
	
	/// <summary>
	/// This repository id must match the IDL interface name and version that clients use.
	/// </summary>
	private string[] ids = {"IDL:ixlevik/netmanager/HCObject:1.0"};
	
	} // end of HCObjectPOA
} // package ixlevik.netmanager // ixlevik/netmanager/HCObjectPOA.cs
