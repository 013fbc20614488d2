namespace ixlevik.netmanager {
	using Middsol.CORBA;
	using Middsol.CORBA.portable;
	
	/// <summary>
	/// Topology object
	/// </summary>
	public class _IxTopologyStub : ObjectImpl, IxTopology {
		
		/// <summary>
		/// Returns the repository ids this stub claims, so narrowing to IxTopology succeeds only
		/// for objects that advertise this id.
		/// </summary>
		public override string[] _ids() {
			return __ids; 
		}

		/// <summary>
		/// adds a chassis to the list of chassis under control of this server
		/// </summary>
		/// <param name="a_chassisIp"> ip of chassis you want to add</param>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void addChassis(string a_chassisIp) {
			// Every stub method loops so that a RemarshalException (the request must be sent
			// again, for example after a location forward) resends the whole request; the loop
			// leaves only by break after a reply or by a thrown exception.
			while(true) {
				// Set to null before each attempt so the finally block can release it even when
				// _invoke throws before a reply arrives.
				InputStream _input = null;
				try {
					// The true flag asks for a reply, so the call blocks until the server answers
					// or raises an exception.
					OutputStream _output = this._request("addChassis", true);
					_output.write_string(a_chassisIp);
					 // Arguments must be written in the same order and types as the server reads
					 // them; reordering the writes breaks the call on the wire.
					 _input = this._invoke(_output);
					// The operation has no result, so the reply body is not read before leaving
					// the loop.
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					// Retries with no limit and no delay; a server that keeps asking for remarshal
					// keeps this caller looping.
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					// The repository id of the user exception decides how its body is decoded;
					// only the declared exception type is turned back into a typed exception.
					string id = _exception.getId();
						// The id string must match the IDL declaration exactly, including the
						// version suffix, or a real IxException surfaces as MARSHAL.
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							// Any other user exception was not declared for this operation, so it
							// is reported as a marshalling error carrying the id.
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					// Runs on every path, including continue and throw, so each attempt's reply
					// stream is handed back; _input may still be null here.
					this._releaseReply(_input);
			     }
			}
			
		} // addChassis


		/// <summary>
		/// removes a chassis from the list of chassis under control of this server
		/// </summary>
		/// <param name="a_chassisIp"> ip of chassis you want to remove</param>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void delChassis(string a_chassisIp) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("delChassis", true);
					_output.write_string(a_chassisIp);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // delChassis


		/// <summary>
		/// removes all chassis from the server list
		/// </summary>
		public void delAllChassis() {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("delAllChassis", true);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // delAllChassis


		/// <summary>
		/// returns the topology of the specified chassis
		/// </summary>
		/// <param name="a_chassisIp">ip address of the chassis</param>
		/// <param name="a_chassis">struct that is filled with the topology </param>
		/// <exception cref="ixlevik.IxException">is thrown with appropriate error message if failure</exception>
		public void getChassisTopology(string a_chassisIp, out stChassis a_chassis) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("getChassisTopology", true);
					_output.write_string(a_chassisIp);
					 _input = this._invoke(_output);
					 // The out parameter is assigned only after a successful reply; on any
					 // exception the caller gets no value.
					 a_chassis = stChassisHelper.read(_input);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // getChassisTopology


		/// <summary>
		/// sets the base ip address of the given chassis ip. The cards ip address is
		/// consecutive of the base address. The base address format is Y.X.0.0,
		/// like 10.10.0.0, 10.1.0.0, 172.100.0.0, etc. 
		/// The cards address start from 10.10.6.1 for 10.10.x.x network.
		/// To change base address, you need to make sure the base address is
		/// not already in use in the chassis
		/// </summary>
		/// <param name="a_chassisIp">ip of the chassis</param>
		/// <param name="a_baseIpAddress">the new ip base address of the given chassis for all its sub-components</param>
		/// <exception cref="ixlevik.IxException">is thrown with appropriate error message if failure</exception>
		public void setBaseAddress(string a_chassisIp, string a_baseIpAddress) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("setBaseAddress", true);
					_output.write_string(a_chassisIp);

					// The chassis ip goes first and the base address second; swapping them sends
					// each value in the other's place.
					_output.write_string(a_baseIpAddress);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // setBaseAddress


		/// <summary>
		/// Resets the CPU specified in the parameters. Stops the CPU, deletes the previous group and creates a new one.
		/// </summary>
		/// <param name="a_chassisIp">ip address of the chassis</param>
		/// <param name="a_cardId">card number</param>
		/// <param name="a_portId">port number</param>
		/// <exception cref="ixlevik.IxException">is thrown with appropriate error message if failure</exception>
		public void resetPortCpu(string a_chassisIp, int a_cardId, int a_portId) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("resetPortCpu", true);
					_output.write_string(a_chassisIp);

					// write_long sends a 32-bit CORBA long, matching the C# int of the card and
					// port ids.
					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // resetPortCpu


		/// <summary>
		/// sets the port cpu factory default: clears the queue, and sets the number of
		/// pktgrps to 0.
		/// </summary>
		/// <param name="a_chassisIp">ip address of the chassis</param>
		/// <param name="a_cardId">card number</param>
		/// <param name="a_portId">port number</param>
		/// <exception cref="ixlevik.IxException">is thrown with appropriate error message if failure</exception>
		public void setPortCpuFactoryDefault(string a_chassisIp, int a_cardId, int a_portId) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("setPortCpuFactoryDefault", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // setPortCpuFactoryDefault


		/// <summary>
		/// loads the package onto the port and records it in local memory
		/// </summary>
		/// <param name="a_package"> package config</param>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void loadPackage(stPackage a_package) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("loadPackage", true);
					// The whole package struct is marshalled by its helper, so field order follows
					// the generated helper, not this method.
					stPackageHelper.write(_output, a_package);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // loadPackage


		/// <summary>
		/// clears the pkt grp time stamps on the port groups on all ports
		/// on all chassis on which it has ownership.
		/// </summary>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void clearPcpuGrpTimeStamp() {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("clearPcpuGrpTimeStamp", true);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // clearPcpuGrpTimeStamp


		/// <summary>
		/// unloads the package off the port's list
		/// </summary>
		/// <param name="a_package"> package config</param>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void unloadPackage(stPackage a_package) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("unloadPackage", true);
					stPackageHelper.write(_output, a_package);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // unloadPackage


		/// <summary>
		/// gets the installed packages on the given chassis, card, port.
		/// </summary>
		/// <param name="a_chassisIp"> ip address of chassis</param>
		/// <param name="a_cardId"> card number</param>
		/// <param name="a_portId"> port number</param>
		/// <param name="a_packageVector"> vector of packages</param>
		/// <exception cref="valdelin.Error"> is thrown with appropriate error code</exception>
		public void getInstalledPackages(string a_chassisIp, int a_cardId, int a_portId, out stPackage[] a_packageVector) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("getInstalledPackages", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					 // The sequence length is read from the reply, so an empty array means the
					 // port reports no packages.
					 a_packageVector = seqPackageVectorHelper.read(_input);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						// This operation declares valdelin.Error rather than IxException, so only
						// that id is decoded into a typed exception.
						if (id.Equals("IDL:valdelin/Error:1.0")) {
							valdelin.Error __ex0 = valdelin.ErrorHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // getInstalledPackages


		/// <summary>
		/// adds the port to the port group for tx operations
		/// </summary>
		/// <param name="a_chassisIp">ip adress of chassis</param>
		/// <param name="a_cardId">card number</param>
		/// <param name="a_portId">port number</param>
		/// <exception cref="ixlevik.IxException">is thrown with appropriate error message if failure</exception>
		public void portGroupAdd(string a_chassisIp, int a_cardId, int a_portId) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("portGroupAdd", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // portGroupAdd


		/// <summary>
		/// deletes the port from the port group for tx operations
		/// </summary>
		/// <param name="a_chassisIp">ip adress of chassis</param>
		/// <param name="a_cardId">card number</param>
		/// <param name="a_portId">port number</param>
		/// <exception cref="ixlevik.IxException">is thrown with appropriate error message if failure</exception>
		public void portGroupDel(string a_chassisIp, int a_cardId, int a_portId) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("portGroupDel", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // portGroupDel


		/// <summary>
		/// removes all ports the port group
		/// </summary>
		/// <exception cref="ixlevik.IxException">is thrown with appropriate error message if failure</exception>
		public void portGroupDestroy() {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("portGroupDestroy", true);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // portGroupDestroy


		/// <summary>
		/// Writes the packet group changes immediately i.e. queues up and starts
		/// transmitting. This should be done only after all the port config and pktgrp config
		/// are done. Other config objects can be changed (interface, route, arp) after this
		/// call. If pktgrp config is modified, the port group must call this function to
		/// get the pktgrp changes.
		/// </summary>
		/// <param name="a_chassisIp">ip adress of chassis</param>
		/// <param name="a_cardId">card number</param>
		/// <param name="a_portId">port number</param>
		/// <exception cref="ixlevik.IxException">is thrown on failure</exception>
		public void writeChangesToPort(string a_chassisIp, int a_cardId, int a_portId) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("writeChangesToPort", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // writeChangesToPort


		/// <summary>
		/// executes the given pcpu command
		/// </summary>
		/// <param name="a_pcpuCommand">the exact pcpu command to execute</param>
		/// <exception cref="ixlevik.IxException">is thrown if failure</exception>
		public void executePcpuCommand(string a_pcpuCommand) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("executePcpuCommand", true);
					_output.write_string(a_pcpuCommand);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // executePcpuCommand


		/// <summary>
		/// sets arp enable for all interfaces on the port
		/// </summary>
		/// <param name="a_chassisIp">chassis ip</param>
		/// <param name="a_cardId">card id</param>
		/// <param name="a_portId">port number</param>
		/// <exception cref="IxException">is thrown with error message.</exception>
		public void enableArp(string a_chassisIp, int a_cardId, int a_portId) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("enableArp", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // enableArp


		/// <summary>
		/// takes ownership of the chassis with all cards and ports under control
		/// of this instance of the server object.
		/// </summary>
		/// <param name="a_userId"> userid of o/w </param>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void takeOwnership(string a_userId) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("takeOwnership", true);
					_output.write_string(a_userId);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // takeOwnership


		/// <summary>
		/// clears ownership of all chassis controled by this instance of the server obj.
		/// </summary>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void clearOwnership() {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("clearOwnership", true);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // clearOwnership


		/// <summary>
		/// creates interfaces on the port
		/// </summary>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void addInterfaces(string a_chassisIp, int a_cardId, int a_portId, bool a_enableIPv6, bool a_enableVlan, int[] a_vlanIdList, stInterfaces a_interfaces, stInterfaceIncrement a_interfaceIncrement) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("addInterfaces", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);

					_output.write_boolean(a_enableIPv6);

					_output.write_boolean(a_enableVlan);
					// The vlan id list goes as a sequence after the two flags; it is sent even
					// when a_enableVlan is false.
					seqVlanIdListHelper.write(_output, a_vlanIdList);

					stInterfacesHelper.write(_output, a_interfaces);

					stInterfaceIncrementHelper.write(_output, a_interfaceIncrement);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // addInterfaces


		/// <summary>
		/// returns all interfaces from the port
		/// </summary>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void getInterfaces(string a_chassisIp, int a_cardId, int a_portId, out stInterfaces[] a_interfaceVector) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("getInterfaces", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					 // One stInterfaces entry per interface on the port; the array length comes
					 // from the reply.
					 a_interfaceVector = seqInterfaceVectorHelper.read(_input);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // getInterfaces


		/// <summary>
		/// deletes interfaces on the port
		/// </summary>
		/// <exception cref="ixlevik.IxException"> is thrown with appropriate error message if failure</exception>
		public void delInterfaces(string a_chassisIp, int a_cardId, int a_portId) {
			while(true) {
				InputStream _input = null;
				try {
					OutputStream _output = this._request("delInterfaces", true);
					_output.write_string(a_chassisIp);

					_output.write_long(a_cardId);

					_output.write_long(a_portId);
					 _input = this._invoke(_output);
					break;
				} catch(Middsol.CORBA.portable.RemarshalException _exception) {
					continue;
				} catch(Middsol.CORBA.portable.ApplicationException _exception) {
					string id = _exception.getId();
						if (id.Equals("IDL:ixlevik/IxException:1.0")) {
							ixlevik.IxException __ex0 = ixlevik.IxExceptionHelper.read(_exception.getInputStream());
							throw __ex0;
						} else {
							throw new Middsol.CORBA.MARSHAL(id);
						}
				}
				finally {
					this._releaseReply(_input);
			     }
			}
			
		} // delInterfaces


		/// <summary>
		/// Instance field rather than static, so each stub holds its own copy of the single id.
		/// </summary>
		private string[] __ids = {"IDL:ixlevik/netmanager/IxTopology:1.0"};
	} // _IxTopologyStub
} // ixlevik.netmanager
