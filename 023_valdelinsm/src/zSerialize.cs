/*
 * Per-type XML serializers used through an XmlSerializeContext: each writes a "type" attribute
 * naming the CLR type plus content, and reads an element back into a value. Fonts, enums and
 * bitmaps become text: a name with size and style attributes, a numeric value, or base64 PNG.
 * Arrays, hashtables and general objects recurse through the context's GetSerializer for each
 * child, written as "element" or property-named children. Hashtables and reference-type objects
 * get GUIDs stored in the context, so a repeated instance is written as a "ref" attribute and read
 * back as the same object.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Reflection;

namespace valdelin.sm
{
	internal class SlzFont : ITypeSerializer
	{
		private const string kAttrSize	= "size";
		private const string kAttrStyle	= "style";
		public object Default(Type i_type) { return null; }
	
		public void Serialize(XmlTextWriter i_writer,object i_value)
			{
				Font font=(Font)i_value;
				i_writer.WriteAttributeString("type",i_value.GetType().FullName);
				i_writer.WriteAttributeString(kAttrSize,XmlConvert.ToString(font.Size));
				// Style is stored as its integer flag value, for example Bold|Italic gives 3, and
				// is cast back the same way when read.
				i_writer.WriteAttributeString(kAttrStyle,XmlConvert.ToString((int)font.Style));
				i_writer.WriteString(font.Name);
			}
		public object Deserialize(XmlElement i_parent,object i_oldValue)
			{
				// The old value is ignored; a new Font is built from the family name in the
				// element text.
				float size=XmlConvert.ToSingle(i_parent.GetAttribute(kAttrSize));
				FontStyle style=(FontStyle)XmlConvert.ToInt32(i_parent.GetAttribute(kAttrStyle));
				return new Font(i_parent.InnerText,size,style); 
			}
	}
	
	internal class SlzEnum : ITypeSerializer
	{
		/// <summary>
		/// Parsing the text "0" gives the enum value whose number is zero, whether or not a member
		/// is named for it.
		/// </summary>
		public object Default(Type i_type) { return Enum.Parse(i_type,"0"); }
		public void Serialize(XmlTextWriter i_writer,object i_value)	
			{
				Enum v=(Enum)i_value;
				i_writer.WriteAttributeString("type",i_value.GetType().FullName);
				// The "d" format writes the number, so a flags combination such as 5 round-trips
				// without member names.
				i_writer.WriteString(v.ToString("d"));
			}
		public object Deserialize(XmlElement i_parent,object i_oldValue)
			{
				  string strType=i_parent.GetAttribute("type");
                // The numeric text alone cannot say which enum it belongs to, so the type comes
                // from the attribute.
                Type type = XmlSerializeContext.ResolveType(strType);
                return Enum.Parse(type , i_parent.InnerText);
			}
	}
	
	internal class SlzBitmap : ITypeSerializer
	{
		public object Default(Type i_type) { return null; }
		public void Serialize(XmlTextWriter i_writer,object i_value)
			{
				MemoryStream outMemory=new MemoryStream();
				Bitmap bm=(Bitmap)i_value;
				// The bitmap is always stored as PNG bytes, encoded as base64 text.
				bm.Save(outMemory,System.Drawing.Imaging.ImageFormat.Png);
				byte[] data=outMemory.ToArray();
				i_writer.WriteAttributeString("type",i_value.GetType().FullName);
				i_writer.WriteString(Convert.ToBase64String(data,0,data.Length));
				outMemory.Close();
			}
		public object Deserialize(XmlElement i_parent,object i_oldValue)
			{
				byte[] buf=Convert.FromBase64String(i_parent.InnerText);
				MemoryStream inMemory=new MemoryStream(buf);
				// The stream is left open because a Bitmap built from a stream needs it for the
				// bitmap's lifetime.
				inMemory.Position=0;
				Bitmap bm=new Bitmap(inMemory);
				return bm;
			}
	}
	
	internal class SlzArray : ITypeSerializer
	{
		private const string kAttrElementType = "elementType";
		private XmlSerializeContext m_context;
		public object Default(Type i_type) 
			{
				// The default for an array type is an empty array of its element type.
				Type type=i_type.GetElementType();
				return Array.CreateInstance(type,0);
			}
		
		internal SlzArray(XmlSerializeContext i_serializer)
			{m_context=i_serializer;}
	
		public void Serialize(XmlTextWriter i_writer,object i_value)	
			{
				Array array=(Array)i_value;
				Type type=i_value.GetType();
								   
				i_writer.WriteAttributeString("type",type.FullName);
				// Element type and count let Deserialize allocate the array before reading any
				// child.
				i_writer.WriteAttributeString(kAttrElementType,type.GetElementType().FullName);
				i_writer.WriteAttributeString("count",XmlConvert.ToString(array.Length));
								   
				IEnumerator etor=array.GetEnumerator();
				while(etor.MoveNext())
					{
						object value=etor.Current;
						// Each item picks its own serializer, so its runtime type is written in
						// its own "type" attribute.
						ITypeSerializer serializer=m_context.GetSerializer(value);
						i_writer.WriteStartElement("element");
						serializer.Serialize(i_writer,value);
						i_writer.WriteEndElement();
					}
			}
		public object Deserialize(XmlElement i_parent,object i_oldValue)
			{
				string strElementType=i_parent.GetAttribute(kAttrElementType);
				int length=XmlConvert.ToInt32(i_parent.GetAttribute("count"));

                Array array = Array.CreateInstance(XmlSerializeContext.ResolveType(strElementType), length);
                int k = 0;
				// Stops at count or at the last child. Non-element nodes and elements not named
				// "element" use no slot, so fewer children than count leaves trailing slots at
				// their default.
				for (XmlNode node=i_parent.FirstChild; k<length && node!=null; node=node.NextSibling)
					{
						if (node is XmlElement)
                        {
							XmlElement e=(XmlElement)node;
							if (e.Name!="element")
								continue;
                            string strType = e.GetAttribute("type");
						    object value=m_context.GetSerializer(strType).Deserialize(e,null);
						    array.SetValue(value,k++);
                        }
                    }
				return array;
			}
	}
	
	internal class SlzHashtable : ITypeSerializer
	{
		private XmlSerializeContext m_context;
		public object Default(Type i_type) 
			{return Activator.CreateInstance(i_type,true);}
		
		internal SlzHashtable(XmlSerializeContext i_serializer)
			{m_context=i_serializer;}
	
		public void Serialize(XmlTextWriter i_writer,object i_object)
			{
				bool needToSerializeContent;
				// The context reports whether this instance still needs its contents written; when
				// it does not, only a ref to the GUID it returns is emitted.
				Guid uuid=m_context.GetGuid(i_object,out needToSerializeContent);

				i_writer.WriteAttributeString("type",i_object.GetType().FullName);
                
				if (needToSerializeContent)
				{
					// A GUID is made when the context has none and registered before any entry is
					// written.
					if (uuid==Guid.Empty)
						uuid=Guid.NewGuid();
					m_context.SetGuid(i_object,uuid);
					i_writer.WriteAttributeString("uuid",XmlConvert.ToString(uuid));

					Hashtable hashtable=(Hashtable)i_object;
					Type valueType=i_object.GetType();
					
					// Enumerating a Hashtable yields DictionaryEntry values, so each "element"
					// holds one key/value pair, matching the DictionaryEntry check in Deserialize.
					IEnumerator etor=hashtable.GetEnumerator();
					while(etor.MoveNext())
					{
						object value=etor.Current;
						ITypeSerializer serializer=m_context.GetSerializer(value);
						i_writer.WriteStartElement("element");
						serializer.Serialize(i_writer,value);
						i_writer.WriteEndElement();
					}
				} else {
					i_writer.WriteAttributeString("ref",XmlConvert.ToString(uuid));
				}
			}
			
		public object Deserialize(XmlElement i_parent,object i_oldValue)
			{
				// A ref attribute returns the instance already registered under that GUID instead
				// of reading content.
				string strGuid=i_parent.GetAttribute("ref");
				if (strGuid!="")
					return m_context.GetObject(XmlConvert.ToGuid(strGuid));
		
				string strType=i_parent.GetAttribute("type");
				Type type=XmlSerializeContext.ResolveType(strType);

				Hashtable ht=(Hashtable)i_oldValue;
				strGuid=i_parent.GetAttribute("uuid");
				// A table of exactly the recorded type is cleared and refilled in place, keeping
				// references others hold to it; otherwise a new instance is created.
				if (ht==null || ht.GetType()!=type) 
					ht=(Hashtable)Activator.CreateInstance(type,true);
				else
				{
					ht.Clear();
				}
				// Registering the GUID before reading entries lets refs inside those entries find
				// this table.
				if (strGuid!="")
					m_context.SetGuid(ht,XmlConvert.ToGuid(strGuid));

				for(XmlNode node=i_parent.FirstChild; node!=null; node=node.NextSibling)
				{
					if (node is XmlElement)
					{
						XmlElement e=(XmlElement)node;
						string attr=e.GetAttribute("type");

						if (e.Name=="element")
						{
							// An entry that throws, or does not come back as a DictionaryEntry, is
							// dropped and reading continues.
							try
							{
								object parms=m_context.GetSerializer(attr).Deserialize(e,null);
								if (parms is DictionaryEntry)
								{
									DictionaryEntry de=(DictionaryEntry)parms;
									ht[de.Key]=de.Value;
								}
							}
							catch(Exception)
							{
							}
						}
					}
				}

				return ht;
			}
	}

	internal class SlzObject : ITypeSerializer
	{
		private XmlSerializeContext m_context;
		public object Default(Type i_type)
			{
				object val;
				// A factory set on the context wins; otherwise Activator with nonPublic true, so a
				// type with only a private parameterless constructor can still be made.
				if (m_context.CreateInstance!=null)
					val=m_context.CreateInstance(i_type);
				else
					val=Activator.CreateInstance(i_type,true);

				return val;
			}
		
		internal SlzObject(XmlSerializeContext i_serializer)
			{m_context=i_serializer;}
	
    	/// <summary>
    	/// Maps property name to PropertyInfo. Only the first property seen under a name is kept,
    	/// so a name listed twice, such as a hiding property, does not throw on Add.
    	/// </summary>
    	private Hashtable getProperties(Type i_type)
    		{
    			Hashtable hash=new Hashtable();
    			PropertyInfo[] pis=i_type.GetProperties(BindingFlags.Public|BindingFlags.Instance);
    			foreach(PropertyInfo pi in pis)
    				if (!hash.Contains(pi.Name))
    					hash.Add(pi.Name,pi);
    			return hash;
    		}
    
		/// <summary>
		/// Top-level objects always get their uuid or ref attribute written.
		/// </summary>
		public void Serialize(XmlTextWriter i_writer,object i_object)
			{Serialize(i_writer,i_object,true);}
		private void Serialize(XmlTextWriter i_writer,object i_object,bool i_needGuid)
			{
				bool needToSerializeContent;
				Guid uuid=m_context.GetGuid(i_object,out needToSerializeContent);

				i_writer.WriteAttributeString("type",i_object.GetType().FullName);
				if (needToSerializeContent)
				{
					Type valueType=i_object.GetType();
					// Value types get no GUID because they are copied and cannot be shared by
					// reference.
					if (!valueType.IsValueType)
					{
						if (uuid==Guid.Empty)
							uuid=Guid.NewGuid();
						m_context.SetGuid(i_object,uuid);
					
						// i_needGuid is false for read-only properties: on reading, such values
						// are filled in place and cannot be replaced, so they get no identity
						// attribute.
						if (i_needGuid)
							i_writer.WriteAttributeString("uuid",XmlConvert.ToString(uuid));
					}

					Hashtable classProps=getProperties(valueType);
					
					Hashtable serializedProps=new Hashtable();
					PropertyInfo[] pis=valueType.GetProperties(BindingFlags.Public|BindingFlags.Instance);

					// A fresh instance supplies defaults, and properties equal to them are
					// skipped. If the type cannot be created, every property is written.
					object valueDefault=null;
					try
					{
						valueDefault=Activator.CreateInstance(valueType,true);
					}
					catch (Exception)
					{}
					for(int i=0;i<2;i++)
					{   /*
						 * We serialize twice.  First serialize those props that are not lists.
						 * Then we serialize lists.  Lists may reference items created in the 
						 * first pass.
						 */
						foreach(PropertyInfo pi in pis)
						{
							try
							{
								// Properties the context's FilterProperty rejects are never
								// written.
								if (!XmlSerializeContext.FilterProperty(valueType,pi))
									continue;

								object propValue=pi.GetValue(i_object,null);
								if (i==0 && propValue is IList)
									continue;
								if (i!=0 && !(propValue is IList))
									continue;
								if (valueDefault!=null)
								{
									try
									{
										object defValue=pi.GetValue(valueDefault,null);
										if (object.Equals(propValue,defValue))
											continue;
									}
									catch (Exception)
									{}
								}
								// Keeps a property from being written more than once.
								if (serializedProps.Contains(pi))
									continue;
								serializedProps.Add(pi,pi);

								i_writer.WriteStartElement(pi.Name);
								ITypeSerializer serializer=m_context.GetSerializer(propValue);
								// Nested objects handled by this same serializer go through the
								// private overload with CanWrite as i_needGuid.
								if (serializer==this)
									((SlzObject)serializer).Serialize(i_writer,propValue,pi.CanWrite);
								else
									serializer.Serialize(i_writer,propValue);
								i_writer.WriteEndElement();
							}
							catch(Exception e)
							{
								// A property whose read or write throws is logged to the console,
								// and the loop moves on.
								Console.WriteLine(e);
							}
						}
					}

					// special case for IList val, i.e. are we a collection?
					if (i_object is IList)
					{
						// List items come after all properties as "element" children, each with
						// its own serializer.
						IEnumerator etor=((IList)i_object).GetEnumerator();
						while(etor.MoveNext())
						{
							object value=etor.Current;
							ITypeSerializer serializer=m_context.GetSerializer(value);
							i_writer.WriteStartElement("element");
							serializer.Serialize(i_writer,value);
							i_writer.WriteEndElement();
						}
					}
				}
				else
					if (i_needGuid)
						i_writer.WriteAttributeString("ref",XmlConvert.ToString(uuid));
			}
			
		/// <summary>
		/// Finds the instance for an element without reading its children. A ref returns the
		/// registered object with o_processed true. Otherwise i_oldValue is reused when its type
		/// matches exactly, else Default makes one, and any uuid is registered.
		/// </summary>
		private object getOrCreate(XmlElement i_parent,object i_oldValue,out bool o_processed)
			{
				string strGuid=i_parent.GetAttribute("ref");
				if (strGuid!="")
				{
					o_processed=true;
					return m_context.GetObject(XmlConvert.ToGuid(strGuid));
				}
				o_processed=false;

				string strType=i_parent.GetAttribute("type");
				Type type=XmlSerializeContext.ResolveType(strType);

				object val=i_oldValue;
				strGuid=i_parent.GetAttribute("uuid");
				if (val==null || val.GetType()!=type)
					val=Default(type);
				// Registering before children are read lets refs inside them resolve to this
				// instance.
				if (strGuid!="")
					m_context.SetGuid(val,XmlConvert.ToGuid(strGuid));

				return val;
			}

		public object Deserialize(XmlElement i_parent,object i_oldValue)
			{
				bool processed=false;
				object val=getOrCreate(i_parent,i_oldValue,out processed);
				if (processed)		// if we got this guy from the table, return him
					return val;

				Type valType=val.GetType();
				Hashtable propHash=getProperties(valType);
				// The context's pre-initializer runs before any child is read; the
				// post-initializer runs after all are.
				m_context.CallPreInitializer(val);

				for(XmlNode node=i_parent.FirstChild; node!=null; node=node.NextSibling)
				{
					if (node is XmlElement)
					{
						XmlElement e=(XmlElement)node;
						string attr=e.GetAttribute("type");

						if (e.Name=="element")
						{
							/*
							 * The element is a list member.  Go ahead and
							 * append to the list.
							 */
							try
							{
								if (val is IList)
								{
									ITypeSerializer itypeSerial=m_context.GetSerializer(attr);
									object parms=null;
									bool isRef=true;
									// Items of this serializer are created and registered first,
									// added to the list, and filled afterwards, so their children
									// can refer back to them. isRef starts true, so items from
									// other serializers are not read twice.
									if (itypeSerial == this)
										parms=getOrCreate(e,null,out isRef);
									else
										parms=itypeSerial.Deserialize(e,null);
								
									((IList)val).Add(parms);
									if (!isRef)  // is we already handled the deserialization, then don't do it again
										itypeSerial.Deserialize(e,parms);
								}
							}
							catch (Exception)
							{}
						} 
						else
						{
							try
							{
								PropertyInfo pi=(PropertyInfo)propHash[e.Name];
								if (pi!=null)
								{
									object val1=pi.GetValue(val,null);
                                    ITypeSerializer se = m_context.GetSerializer(attr);
									// The current property value is passed as the old value so it
									// can be refilled in place; for a read-only property that
									// in-place fill is the only way its content lands.
									object val2=se.Deserialize(e,val1);
									if (pi.CanWrite)
                                    {
                                        try
                                        {
								            	pi.SetValue(val,val2,null);
                                        }
                                        catch(Exception bge1)
                                        {
                                            Console.WriteLine(bge1);
                                        }
                                    }
                                }
							}
							catch (Exception e3)
							{
								// A failing property is logged, and the remaining children are
								// still read.
								Console.WriteLine(e3);
							}
						}
					}
				}
				m_context.CallPostInitializer(val);
				
				return val;
			}
	}
}
