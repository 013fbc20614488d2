/*
 * Builds a SchemaNode from schema XML. LoadSchemaString takes the first Node element and copies
 * its nodeType, baseType, serverInstantiate and version attributes. It then maps each direct child
 * element name through a shared token table to a typed parser. Each typed parser fills the shared
 * fields through ParseBase, then its own defaults and bounds. List parsers reuse the scalar parser
 * on a list object and then add list-length bounds through ParseList. Names such as Include,
 * Method or Enum are recognised but add no property, and unknown names are skipped.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace valdelin.scs
{
	public class SchemaParser
	{
        /// <summary>
        /// Element and attribute names read from the schema XML; s_nodeTag marks the root element
        /// whose child elements become properties.
        /// </summary>
        private const string s_nodeTag = "Node";
        private const string s_nodeTypeTag = "nodeType";
        private const string s_baseTypeTag = "baseType";
        private const string s_serverInstantiateTag = "serverInstantiate";
        private const string s_VersionTag = "version";
        private const string s_polymorphicTag = "polymorphic";
        private const string s_nameTag = "name";
        private const string s_helpTag = "help";
        private const string s_descriptionTag = "description";
        private const string s_defaultTag = "default";
        private const string s_minTag = "min";
        private const string s_maxTag = "max";
        private const string s_minLengthTag = "minLength";
        private const string s_maxLengthTag = "maxLength";
        private const string s_RegExpression = "regex";
        private const string s_RegExError = "regexDescription";
        private const string s_minListLengthTag = "minListLength";
        private const string s_maxListLengthTag = "maxListLength";
        private const string s_choicesTag = "choices";
        private const string s_choiceTag = "choice";
        private const string s_choiceValueTag = "value";
        private const string s_choiceNameTag = "name";
        private const string s_choiceDescriptionTag = "description";

        /// <summary>
        /// Child element names of a Node; each is mapped to an integer token in s_tokenTable, and
        /// the token selects the parser in LoadSchemaString.
        /// </summary>
        private const string s_propertyIntTag = "PropertyInt";
        private const string s_propertyBooleanTag = "PropertyBoolean";
        private const string s_propertyDoubleTag = "PropertyDouble";
        private const string s_propertyStringTag = "PropertyString";
        private const string s_propertyIntListTag = "PropertyIntList";
        private const string s_propertyDoubleListTag = "PropertyDoubleList";
        private const string s_propertyStringListTag = "PropertyStringList";
        private const string s_propertyNodeTag = "PropertyNode";
        private const string s_propertyNodeListTag = "PropertyNodeList";
        private const string s_includeTag = "Include";
        private const string s_methodTag = "Method";
        private const string s_methodTag2 = "Method2";
        private const string s_enumTag = "Enum";
        private const string s_structTag = "Struct";
        private const string s_listTag = "List";
        private const string s_eventTag = "Event";

        /// <summary>
        /// Maps child element names to tokens 0 to 17; built on the first LoadSchemaString call and
        /// then shared by every parser instance.
        /// </summary>
        private static Hashtable s_tokenTable;

		/// <summary>
		/// Joins only the direct Text children, so CDATA, whitespace nodes and text inside nested
		/// elements are dropped: "&lt;name&gt;a&lt;b&gt;x&lt;/b&gt;c&lt;/name&gt;" yields "ac", and
		/// an empty element yields "".
		/// </summary>
		private static string GetText(XmlNode i_element)
		{
			string text = "";
			foreach (XmlNode leaf in i_element.ChildNodes)
			{
				if (leaf.NodeType == XmlNodeType.Text)
				{
					text += leaf.Value;
				}
			}
			return text;
		}
		
		/// <summary>
		/// GetElementsByTagName searches every descendant, not just direct children, so a matching
		/// tag nested deeper also counts. With no match, the default is returned, and a null
		/// default marks the value as required. More than one match throws.
		/// </summary>
		private static string GetSubElement(XmlElement i_element, string i_name, string i_default)
		{
			XmlNodeList subElements = i_element.GetElementsByTagName(i_name);
			if (subElements.Count == 0)
			{
				if (i_default == null)
				{
					throw new System.ArgumentNullException("i_default");
				}
				return i_default;
			}
			
			else if (subElements.Count != 1)
			{
				throw new System.InvalidOperationException("Must be only one sub-element");
			}
			else
			{
				return GetText(subElements[0]);
			}
		}
		
		/// <summary>
		/// The name is required and throws when absent, while help and description default to "".
		/// Choices are read only when exactly one choices element exists; zero or several are
		/// silently ignored.
		/// </summary>
		private void ParseBase(Schema io_schema, XmlElement i_element)
		{
			io_schema.PropertyName = GetSubElement(i_element, s_nameTag, null);
			io_schema.Help = GetSubElement(i_element, s_helpTag, "");
			io_schema.Description = GetSubElement(i_element, s_descriptionTag, "");
			
			XmlNodeList choices = i_element.GetElementsByTagName(s_choicesTag);
			if (choices.Count == 1)
			{
				XmlNodeList choiceList = ((XmlElement)choices[0]).GetElementsByTagName(s_choiceTag);

				foreach (XmlElement choiceElement in choiceList)
				{
					string value = choiceElement.GetAttribute(s_choiceValueTag);
					string name = choiceElement.GetAttribute(s_choiceNameTag);
					
					Schema.Choice choice = new Schema.Choice();
					choice.Name = name;
					// GetAttribute returns "" for a missing attribute, so an absent or empty value
					// leaves Choice.Value as the Choice constructor set it.
					if (value.Length > 0)
					{
						choice.Value = value;
					}
					choice.Description = choiceElement.GetAttribute(s_choiceDescriptionTag);
					io_schema.Choices.Add(choice);
				}
			}
		}
		
		/// <summary>
		/// Takes the object to fill and returns that same object, so ParseIntList can pass a
		/// SchemaIntList and cast the result back.
		/// </summary>
		private SchemaInt ParseInt(SchemaInt schemaInt, XmlElement i_element)
		{
			ParseBase(schemaInt, i_element);
																														   
			// The bare catch turns any failure into 0, including unparsable text or two default
			// elements, whereas bad min or max text below throws to the caller.
			try 
			{
				schemaInt.Default = XmlConvert.ToInt64(GetSubElement(i_element, 
					s_defaultTag, "0"));
			}
			catch
			{
				schemaInt.Default = 0;
			}

			// Without min or max elements the bounds are -10^18 and 10^18.
			schemaInt.Min = XmlConvert.ToInt64(GetSubElement(i_element, 
				s_minTag, "-1000000000000000000"));
			schemaInt.Max = XmlConvert.ToInt64(GetSubElement(i_element, 
				s_maxTag, "1000000000000000000"));
			return schemaInt;
		}

		/// <summary>
		/// Exactly "true" or "false" (case-sensitive) is accepted, or any integer, where nonzero
		/// means true. For example, "2" gives true, a missing default gives "0" and so false, and
		/// "True" makes XmlConvert.ToInt32 throw.
		/// </summary>
		private SchemaBoolean ParseBoolean(SchemaBoolean schemaBoolean, XmlElement i_element)
		{
			ParseBase(schemaBoolean, i_element);

			string strDefault = GetSubElement(i_element, s_defaultTag, "0");
			if ( strDefault == "true" )
			{
				schemaBoolean.Default = true;
			}
			else if ( strDefault == "false" )
			{
				schemaBoolean.Default = false;
			}
			else
			{
				schemaBoolean.Default = (XmlConvert.ToInt32(strDefault) != 0);
			}

			return schemaBoolean;
		}		

		/// <summary>
		/// Unlike ParseInt, a bad default here is not caught and propagates. Missing bounds default
		/// to ±1.7E308, just inside the double range.
		/// </summary>
		private SchemaDouble ParseDouble(SchemaDouble schemaDouble, XmlElement i_element)
		{
			ParseBase(schemaDouble, i_element);
			schemaDouble.Default = XmlConvert.ToDouble(GetSubElement(i_element, 
				s_defaultTag, "0"));
			schemaDouble.Min = XmlConvert.ToDouble(GetSubElement(i_element, 
				s_minTag, "-1.7E308"));
			schemaDouble.Max = XmlConvert.ToDouble(GetSubElement(i_element, 
				s_maxTag, "1.7E308"));
			return schemaDouble;
		}
		
		/// <summary>
		/// Missing bounds give a minimum length of 0 and a maximum of int.MaxValue; the regex and
		/// its error text default to empty strings.
		/// </summary>
		private SchemaString ParseString(SchemaString schemaString, XmlElement i_element)
		{
			ParseBase(schemaString, i_element);
			schemaString.Default = GetSubElement(i_element, s_defaultTag, "");
			schemaString.MinLength = XmlConvert.ToInt32(GetSubElement(i_element, 
				s_minLengthTag, "0"));
			schemaString.MaxLength = XmlConvert.ToInt32(GetSubElement(i_element, 
				s_maxLengthTag, "2147483647"));
            schemaString.RegExpression = GetSubElement(i_element,
                s_RegExpression, String.Empty);
            schemaString.RegExpError = GetSubElement(i_element,
                s_RegExError, String.Empty);
            return schemaString;
		}
		
		/// <summary>
		/// Runs after the scalar parser, adding list-length bounds to the same object; defaults are
		/// 0 and int.MaxValue.
		/// </summary>
		private void ParseList(ISchemaList test, XmlElement i_element)
		{
			test.MinListLength = XmlConvert.ToInt32(GetSubElement(i_element, 
				s_minListLengthTag, "0"));
            string sMaxIntListLen = GetSubElement(i_element,
                s_maxListLengthTag, "2147483647");

            test.MaxListLength = XmlConvert.ToInt32(sMaxIntListLen);
		}
		
		/// <summary>
		/// Because the scalar parser fills the list object, a PropertyIntList also gets the
		/// default, min and max read by ParseInt.
		/// </summary>
		private SchemaIntList ParseIntList(XmlElement i_element)
		{
			SchemaIntList retVal = (SchemaIntList)ParseInt(new SchemaIntList(), i_element);
			ParseList(retVal, i_element);
			return retVal;
		}

		private SchemaDoubleList ParseDoubleList(XmlElement i_element)
		{
			SchemaDoubleList retVal = (SchemaDoubleList)ParseDouble(new SchemaDoubleList(), i_element);
			ParseList(retVal, i_element);
			return retVal;
		}

        private SchemaStringList ParseStringList(XmlElement i_element)
        {
            SchemaStringList retVal = (SchemaStringList)ParseString(new SchemaStringList(), i_element);
            ParseList(retVal, i_element);
            return retVal;
        }
		
		/// <summary>
		/// The nodeType attribute is required: the Attributes indexer yields null when it is
		/// absent, and reading InnerText then throws.
		/// </summary>
		private SchemaSubnode ParseNode(SchemaSubnode schemaNode, XmlElement i_element)
		{
			ParseBase(schemaNode, i_element);
			
			schemaNode.NodeType = i_element.Attributes[s_nodeTypeTag].InnerText;

			try
			{
				// A missing attribute gives "", which XmlConvert.ToInt32 rejects, so the catch
				// makes it false; "1" gives true and "0" false.
				string polyStr = i_element.GetAttribute(s_polymorphicTag);
				schemaNode.polymorphic = XmlConvert.ToInt32(polyStr) != 0;
			}
			catch
			{
				schemaNode.polymorphic = false;
			}

			return schemaNode;
		}

        private SchemaSubnodeList ParseNodeList(XmlElement i_element)
        {
            SchemaSubnodeList retVal = (SchemaSubnodeList)ParseNode(new SchemaSubnodeList(), i_element);
            ParseList(retVal, i_element);
            return retVal;
        }
		
		public SchemaNode LoadSchema(string i_path)
		{
			// Reads the whole file as text and parses it exactly as LoadSchemaString would.
			string metaSchemaString = File.OpenText(i_path).ReadToEnd();
			return LoadSchemaString(metaSchemaString);
		}

		public SchemaNode LoadSchemaString(string i_metaSchemaString)
		{
			// Fills a fresh node; the overload below can instead fill a caller-supplied node.
			SchemaNode schemaNode = new SchemaNode();
			LoadSchemaString(schemaNode, i_metaSchemaString);
			return schemaNode;
		}

		/// <summary>
		/// Errors are written to stderr and rethrown; a failed load can leave the node partly
		/// filled and MetaSchema unset.
		/// </summary>
		public void LoadSchemaString(SchemaNode i_schemaNode, string i_metaSchemaString)
		{
            // Built only once; the capacity and load factor of 0.5 size the table for the 18 names
            // added.
            if (s_tokenTable == null)
            {
                Hashtable token = new Hashtable(38, 0.5f);

                token.Add(s_propertyIntTag, 0);
                token.Add(s_propertyBooleanTag, 1);
                token.Add(s_propertyDoubleTag, 2);
                token.Add(s_propertyStringTag, 3);
                token.Add(s_propertyIntListTag, 4);
                token.Add(s_propertyDoubleListTag, 5);
                token.Add(s_propertyStringListTag, 6);
                token.Add(s_propertyNodeTag, 7);
                token.Add(s_propertyNodeListTag, 8);
                token.Add(s_includeTag, 9);
                token.Add(s_methodTag, 10);
                token.Add(s_methodTag2, 11);
                token.Add(s_eventTag, 12);
                token.Add(s_enumTag, 13);
                token.Add(s_structTag, 14);
                token.Add(s_listTag, 15);
                token.Add(s_descriptionTag, 16);
                token.Add(s_helpTag, 17);
                s_tokenTable = token;
            }
			
			try
			{
				// Leading whitespace before an XML declaration makes XmlDocument.Load fail, so it
				// is trimmed. The trimmed text is also what gets stored in MetaSchema.
				i_metaSchemaString = i_metaSchemaString.TrimStart();
				StringReader metaSchemaReader = new StringReader(i_metaSchemaString);
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched while loading.
				doc.XmlResolver = null;
				doc.Load(metaSchemaReader);

				// Takes the first Node element found anywhere in the document. If there is none,
				// the indexer returns null and the next line throws NullReferenceException, which
				// is logged and rethrown below.
				XmlNode nodeElement = doc.GetElementsByTagName(s_nodeTag)[0];
				// Both nodeType and baseType are required; GetNamedItem returns null when one is
				// missing, so reading .Value throws.
				i_schemaNode.NodeType = nodeElement.Attributes.GetNamedItem(s_nodeTypeTag).Value;
				i_schemaNode.BaseType = nodeElement.Attributes.GetNamedItem(s_baseTypeTag).Value;
				XmlNode serverInstNode = nodeElement.Attributes.GetNamedItem(s_serverInstantiateTag);
				if (serverInstNode != null)
				{
					// Only the exact text "1" enables server instantiation; "true" or "yes" give
					// false.
					i_schemaNode.ServerInstantiate = (serverInstNode.Value == "1");
				}
				else
				{
					i_schemaNode.ServerInstantiate = false;
				}
				XmlNode verNode = nodeElement.Attributes.GetNamedItem(s_VersionTag);
				if (verNode != null)
				{
					// When the version attribute is absent, Version keeps whatever value the node
					// already had.
					i_schemaNode.Version = XmlConvert.ToInt32(verNode.Value);
				}

				// Only direct children are walked, and comments, whitespace and text nodes are
				// filtered out by the element check.
				foreach (XmlNode leaf in nodeElement.ChildNodes)
				{
					if (leaf.NodeType == XmlNodeType.Element)
					{
						string leafType = leaf.Name;
						XmlElement leafElement = (XmlElement)leaf;
						Schema schema = null;
                        // An unknown name returns null from the Hashtable and is skipped. Tokens 9
                        // to 17 fall to the default case, leaving schema null.
                        object o = s_tokenTable[leafType];
                        if( o != null) 
                        {
                            switch( (int) o )
                            {
                                case 0:
                                    schema = ParseInt(new SchemaInt(), leafElement);
                                    break;
                                case 1:
						            schema = ParseBoolean(new SchemaBoolean(), leafElement);
						            break;
                                case 2:
						            schema = ParseDouble(new SchemaDouble(), leafElement);
						            break;
                                case 3:
						            schema = ParseString(new SchemaString(), leafElement);
						            break;
                                case 4:
						            schema = ParseIntList(leafElement);
						            break;
                                case 5: 
						            schema = ParseDoubleList(leafElement);
						            break;
                                case 6:
						            schema = ParseStringList(leafElement);
						            break;
                                case 7: 
						            schema = ParseNode(new SchemaSubnode(), leafElement);
						            break;
                                case 8: 
						            schema = ParseNodeList(leafElement);
						            break;
                                default:
						            break;
                            }
						}
						if(schema != null)
						{
							i_schemaNode.AddProperty(schema);
						}
					}
				}
				// MetaSchema is set only after every property has been parsed, so it stays unset
				// if any parser throws.
				i_schemaNode.MetaSchema = i_metaSchemaString;
			}
			catch (System.Exception e)
			{
				System.Console.Error.WriteLine(e);
				// A bare throw keeps the original exception and stack trace for the caller.
				throw;
			}
		}
	}
}
