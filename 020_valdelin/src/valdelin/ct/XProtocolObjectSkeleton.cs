/*
 * Exposes a fixed set of remotely callable operations on server objects. A static table maps each
 * method fingerprint string to an XRemoteMethod, and that entry's handler decodes positional
 * arguments from an XmlRequestContext, calls an implementation, and writes the out-values back as
 * the response. Nested enums, typed list wrappers and the ClassVersion record mirror the types
 * declared in the embedded XML meta schema, which is parsed once into a shared SchemaNode that
 * every instance reports as its schema. Instance handlers hold a Lock created on the target object
 * for the whole call. Handlers registered as static skip the lock and delegate to static members
 * of XProtocolObject, while subclasses supply per-object behaviour through the protected abstract
 * _impl methods.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace valdelin.ct
{
    /// <summary>
    /// Abstract server object base. Its static constructor fills ms_Methods, and its private static
    /// Xml__ handlers each adapt one registered fingerprint to one abstract _impl method or one
    /// static XProtocolObject member. A caller resolves a fingerprint through GetRemoteMethod or
    /// GetRemoteMethodStatic and then invokes the handler with the target object and request
    /// context. Every instance handler casts the ServerObjectBase it receives back to this class,
    /// so an object of any other type routed to one of them raises InvalidCastException before any
    /// argument is read.
    /// </summary>
    public abstract class XProtocolObjectSkeleton : ServerObjectBase
    {
        /// <summary>Documentation for eSerializationDepth</summary>
        /// <remarks><p>
        /// Serialization options: Shallow returns just the basic members, but not lists. 
        /// Node returns members including lists. Deep returns all data under a node.
        /// Prefetch returns member nodes and list of nodes as ids.</p></remarks>
        public enum eSerializationDepth
        {
            /// <summary>
            /// These numbers are repeated verbatim as the eSerializationDepth Choices in
            /// kMetaSchema, values 0 through 5. Handlers cast the decoded argument straight to this
            /// enum, so the C# values and the schema values must change together to keep describing
            /// the same member.
            /// </summary>
            kShallow = 0,
            kNode = 1,
            kDeep = 2,
            kPrefetch = 3,
            /// <summary>
            /// kIdOnly and kInterfaceManager have no description in the remarks above; the schema
            /// also gives only their symbols and their values, 4 and 5.
            /// </summary>
            kIdOnly = 4,
            kInterfaceManager = 5
        }

        /// <summary>Documentation for eValidateMode</summary>
        /// <remarks><p>Validation mode</p></remarks>
        public enum eValidateMode
        {
            /// <summary>
            /// This is the only defined validation mode, and its value 100 matches the single
            /// Choice in kMetaSchema. A cast to an enum type in C# does not check that the value is
            /// a defined member, so the handler passes on whatever value it decodes.
            /// </summary>
            kDefaultValidation = 100
        }

        /// <summary>DocumentationForClass: ObjectIdList</summary>
        /// <remarks>
        /// <p>List of long</p><p>A list of object ids</p>
        /// </remarks>		
        public class ObjectIdList : Udt1List
        {
            /// <summary>
            /// Overrides the element type exposed through Udt1List. Long here corresponds to type
            /// int64 on the schema's ObjectIdList entry, and it is the element type that the other
            /// members of this class accept.
            /// </summary>
            public override Type ElementType
            {
                get { return typeof(long); }
            }
            /// <summary>
            /// Unboxes the stored object to long. The unboxing cast succeeds only for entries held
            /// as boxed long, which is what every writing member of this class stores. An entry of
            /// another numeric type, such as a boxed int placed in m_list by other code, would
            /// raise InvalidCastException on read.
            /// </summary>
            public long this[int i_index]
            {
                get { return (long)m_list[i_index]; }
                set { m_list[i_index] = value; }
            }

            /// <summary>
            /// Every writing member, this one included, takes only long, so each element written
            /// through this class is a boxed long and the indexer's cast holds. The index is passed
            /// to m_list unchanged, without checks here.
            /// </summary>
            public void Insert(int i_index, long i_value)
            {
                m_list.Insert(i_index, i_value);
            }

            public void Remove(long i_value)
            {
                m_list.Remove(i_value);
            }

            /// <summary>
            /// Lookup members forward the value to m_list as a boxed long and return its answer
            /// unchanged; this class keeps no state of its own beyond m_list.
            /// </summary>
            public bool Contains(long i_value)
            {
                return m_list.Contains(i_value);
            }

            public int IndexOf(long i_value)
            {
                return m_list.IndexOf(i_value);
            }

            /// <summary>
            /// Appends and returns whatever m_list.Add returns. Insert is the only way in this
            /// class to place an element at a chosen position.
            /// </summary>
            public int Add(long i_value)
            {
                return m_list.Add(i_value);
            }
        }

        /// <summary>DocumentationForClass: XmlList</summary>
        /// <remarks>
        /// <p>List of string</p><p>A list of xml documents</p>
        /// </remarks>		
        public class XmlList : Udt1List
        {
            /// <summary>
            /// Declares string as the element type, matching type string on the schema's XmlList
            /// entry, whose help text describes the entries as xml documents.
            /// </summary>
            public override Type ElementType
            {
                get { return typeof(string); }
            }
            /// <summary>
            /// A reference cast to string, so a null entry reads back as null instead of throwing;
            /// an entry of any other type raises InvalidCastException.
            /// </summary>
            public string this[int i_index]
            {
                get { return (string)m_list[i_index]; }
                set { m_list[i_index] = value; }
            }

            /// <summary>
            /// Inserts the string at the given position. Content is stored as given, without
            /// parsing, so malformed xml is accepted here.
            /// </summary>
            public void Insert(int i_index, string i_value)
            {
                m_list.Insert(i_index, i_value);
            }

            public void Remove(string i_value)
            {
                m_list.Remove(i_value);
            }

            public bool Contains(string i_value)
            {
                return m_list.Contains(i_value);
            }

            public int IndexOf(string i_value)
            {
                return m_list.IndexOf(i_value);
            }

            /// <summary>
            /// Appends the string and returns m_list.Add's result. Together with Insert and the
            /// setter, this keeps every element written through this class a string or null.
            /// </summary>
            public int Add(string i_value)
            {
                return m_list.Add(i_value);
            }
        }

        /// <summary>DocumentationForStruct: ClassVersion</summary>
        /// <remarks><p>Structure representing a class (internal use only)</p></remarks>
		
        public class ClassVersion : Udt1Struct
        {
            /// <summary>DocumentationForMember: name</summary>
            /// <remarks><p>The name of the class</p></remarks>
            public string name
            {
                // Plain accessor over m_name. The setter accepts null or any string, and this
                // class performs no validation.
                get { return m_name; }
                set { m_name = value; }
            }
            /// <summary>DocumentationForMember: version</summary>
            /// <remarks><p>The version code of the class</p></remarks>
            public int version
            {
                // Version code read and written as given. The default of 1 from m_version matches
                // default="1" on the schema member.
                get { return m_version; }
                set { m_version = value; }
            }
            /// <summary>DocumentationForMember: serverInstantiate</summary>
            /// <remarks><p>Whether this class must he instantiated on the server</p></remarks>
            public bool serverInstantiate
            {
                // Backed by m_serverInstantiate, which starts true. That default matches
                // default="1" for the bool member in the schema.
                get { return m_serverInstantiate; }
                set { m_serverInstantiate = value; }
            }

            /// <summary>
            /// The initial values of these three fields mirror the defaults declared in the
            /// ClassVersion Struct of kMetaSchema: an empty name, version 1 and serverInstantiate
            /// true. If either side changes, the other must be updated to keep them aligned.
            /// </summary>
            string m_name = "";
            int m_version = 1;
            bool m_serverInstantiate = true;
        }

        /// <summary>DocumentationForClass: ClassVersionList</summary>
        /// <remarks>
        /// <p>List of struct ClassVersion</p><p>List of class information structures (internal use only)</p>
        /// </remarks>		
        public class ClassVersionList : Udt1List
        {
            /// <summary>
            /// Declares the nested ClassVersion record as the element type, matching type
            /// XProtocolObject.ClassVersion on the schema's ClassVersionList entry.
            /// </summary>
            public override Type ElementType
            {
                get { return typeof(XProtocolObjectSkeleton.ClassVersion); }
            }
            /// <summary>
            /// A reference cast to ClassVersion. A null entry reads as null, and an entry of
            /// another type raises InvalidCastException.
            /// </summary>
            public XProtocolObjectSkeleton.ClassVersion this[int i_index]
            {
                get { return (XProtocolObjectSkeleton.ClassVersion)m_list[i_index]; }
                set { m_list[i_index] = value; }
            }

            /// <summary>
            /// Stores the ClassVersion reference itself. Because ClassVersion is a class, later
            /// changes made through that same reference show up when the entry is read back.
            /// </summary>
            public void Insert(int i_index, XProtocolObjectSkeleton.ClassVersion i_value)
            {
                m_list.Insert(i_index, i_value);
            }

            public void Remove(XProtocolObjectSkeleton.ClassVersion i_value)
            {
                m_list.Remove(i_value);
            }

            public bool Contains(XProtocolObjectSkeleton.ClassVersion i_value)
            {
                return m_list.Contains(i_value);
            }

            public int IndexOf(XProtocolObjectSkeleton.ClassVersion i_value)
            {
                return m_list.IndexOf(i_value);
            }

            /// <summary>
            /// Appends the record and returns m_list.Add's result. This and the other typed members
            /// are the only paths in this class that add elements.
            /// </summary>
            public int Add(XProtocolObjectSkeleton.ClassVersion i_value)
            {
                return m_list.Add(i_value);
            }
        }

        /*************************  meta schema  *************************/
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""XProtocolObject"" baseType="""" namespace=""valdelin.ct"">
                <help>
                    Implicit base class for all objects driven through the x-protocol infrastructure.
                </help>
            
                <List name=""ObjectIdList"" type=""int64"">
                    <help>A list of object ids</help>
                </List>
            
                <List name=""XmlList"" type=""string"">
                    <help>A list of xml documents</help>
                </List>
            
                <Enum name=""eSerializationDepth"">
                    <help>
                        Serialization options: Shallow returns just the basic members, but not lists. 
                        Node returns members including lists. Deep returns all data under a node.
                        Prefetch returns member nodes and list of nodes as ids.</help>
                    <Choices>
                        <Choice symbol=""kShallow"" value=""0"" />
                        <Choice symbol=""kNode"" value=""1"" />
                        <Choice symbol=""kDeep"" value=""2"" />
                        <Choice symbol=""kPrefetch"" value=""3"" />
                        <Choice symbol=""kIdOnly"" value=""4"" />
                        <Choice symbol=""kInterfaceManager"" value=""5"" />
                        
                    </Choices>
                </Enum>
            
                <Enum name=""eValidateMode"">
                    <help>Validation mode</help>
                    <Choices>
                        <Choice symbol=""kDefaultValidation"" value=""100"" />
                    </Choices>
                </Enum>
            
                <Method2 name=""_GetXml"">
                    <help>Get xml representation of the object</help>
                    <Argument name=""depth"" direction=""in"" type=""XProtocolObject.eSerializationDepth"">
                        <help>Flag indicating the serialization depth</help>
                    </Argument>
                    <Argument name=""forPersistentStorage"" direction=""in"" type=""bool"">
                        <help>
                            Flag indicating if the xml is going to be used as persistent storage. If set, it
                            removes ephemeral information such as IORs.
                        </help>
                    </Argument>
                    <Argument name=""xml"" direction=""out"" type=""string"">
                        <help>The xml representation of the object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_SetXml"">
                    <help>Deserialize xml representation of object into object</help>
                    <Argument name=""xml"" direction=""in"" type=""string"">
                        <help>The xml representation of the object</help>
                    </Argument>
                    <Argument name=""merge"" direction=""in"" type=""bool"">
                        <help>Whether to clean the object prior to serialization or merge data</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_ImportXml"">
                    <help>
                        Deserialize xml representation of object into object and deal
                        with backward compatibility issues.
                    </help>
                    <Argument name=""xml"" direction=""in"" type=""string"">
                        <help>The xml representation of the object</help>
                    </Argument>
                    <Argument name=""merge"" direction=""in"" type=""bool"">
                        <help>Whether to clean the object prior to serialization or merge data</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_Disposed"">
                    <help>
                        Client API must calls this method to indicate object is not used by client any more
                    </help>
                </Method2>
                
                
            
                <Method2 name=""_GetObjectListXml"">
                    <help>
                        Get xml representation of a list of objects
                    </help>
                    <Argument name=""listName"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""depth"" direction=""in"" type=""XProtocolObject.eSerializationDepth"">
                        <help>The serialization depth</help>
                    </Argument>
                    <Argument name=""forPersistentStorage"" direction=""in"" type=""bool"">
                        <help>
                            Flag indicating if the xml is going to be used as persistent storage. If set, it
                            removes ephemeral information such as IORs.
                        </help>
                    </Argument>
                    <Argument name=""xml"" direction=""out"" type=""string"">
                        <help>The xml representation of the object list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_SetObjectListXml"">
                    <help>
                        Set a list of objects using its xml representation
                    </help>
                    <Argument name=""listName"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""xml"" direction=""in"" type=""string"">
                        <help>The xml representation of the object list</help>
                    </Argument>
                    <Argument name=""merge"" direction=""in"" type=""bool"">
                        <help>Whether to clean the object prior to serialization or merge data</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_GetManagedDataXml"">
                    <help>Get xml representation of the object. Wrapper for _GetXml.</help>
                    <Argument name=""isDeep"" direction=""in"" type=""bool"">
                        <help>Whether the depth is kDeed or kPrefetch</help>
                    </Argument>
                    <Argument name=""xml"" direction=""out"" type=""string"">
                        <help>The xml representation of the object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_SetManagedDataXml"" type=""sync"">
                    <help>Set object data using xml representation of the object. Wrapper for _SetXml.</help>
                    <Argument name=""xml"" direction=""in"" type=""string"">
                        <help>The xml representation of the object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_GetInstantiationXml"" type=""static""> 
                    <help>Get xml representation of a freshly created instance of a particular type (internal use only)</help>
                    <Argument name=""typeName"" direction=""in"" type=""string"">
                        <help>The name of the class</help>
                    </Argument>
                    <Argument name=""xml"" direction=""out"" type=""string"">
                        <help>The xml representation of the object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_AppendListMember"" type=""sync"">
                    <help>Append new object to object list (internal use only)</help>
                    <Argument name=""listName"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""objecType"" direction=""in"" type=""string"">
                        <help>The type of the object being added</help>
                    </Argument>
                    <Argument name=""clientObjectId"" direction=""in"" type=""int64"">
                        <help>The client side assigned object id of the new object</help>
                    </Argument>
                    <Argument name=""xml"" direction=""in"" type=""string"">
                        <help>The xml representation of the object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_DeleteListMember"" type=""sync"">
                    <help>Delete object from object list (internal use only)</help>
                    <Argument name=""listName"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""id"" direction=""in"" type=""int64"">
                        <help>The id of the object being deleted</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PrefetchListMembers"">
                    <help>Get xml representation of list contents (internal use only)</help>
                    <Argument name=""listName"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""idList"" direction=""in"" type=""XProtocolObject.ObjectIdList"">
                        <help>List of ids of objects to be retrieved</help>
                    </Argument>
                    <Argument name=""xmlList"" direction=""out"" type=""XProtocolObject.XmlList"">
                        <help>Xml representation of the objects being retrieved.</help>
                    </Argument>
                </Method2>
            
                <Struct name=""ClassVersion"" version=""1"">
                    <help>Structure representing a class (internal use only)</help>
                    <Member name=""name"" type=""string"" default="""" version=""1"">
                        <help>The name of the class</help>
                    </Member>
                    <Member name=""version"" type=""int32"" default=""1"" version=""1"">
                        <help>The version code of the class</help>
                    </Member>
                    <Member name=""serverInstantiate"" type=""bool"" default=""1"" version=""1"">
                        <help>Whether this class must he instantiated on the server</help>
                    </Member>
                </Struct>
            
                <List name=""ClassVersionList"" type=""XProtocolObject.ClassVersion"">
                    <help>List of class information structures (internal use only)</help>
                </List>
            
                <Method2 name=""_GetClassVersionList"" type=""static"">
                    <help>Get list of class information structures (internal use only)</help>
                    <Argument name=""versionList"" direction=""out"" type=""XProtocolObject.ClassVersionList"">
                        <help>The returned list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_GetNewObjectIdRange"" type=""static"">
                    <help>Reserve range of ids for client side instantiation (internal use only)</help>
                    <Argument name=""start"" direction=""out"" type=""int64"">
                        <help>The beginning of the range</help>
                    </Argument>
                    <Argument name=""count"" direction=""out"" type=""int64"">
                        <help>The number of ids in the range</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_GetCorbaIor"">
                    <help>Get CORBA IOR for this object (internal use only)</help>
                    <Argument name=""ior"" direction=""out"" type=""string"">
                        <help>String form of the IOR for this object</help>
                    </Argument>
                </Method2>
            
            
                <Method2 name=""_Validate"">
                    <help>Validate this object (internal use only)</help>
                    <Argument name=""mode"" type=""XProtocolObject.eValidateMode"">
                        <help>Validation mode</help>
                    </Argument>
                </Method2>
            
                <!-- ************************************************************  -->
                <!-- File transfer methods  -->
                <Method2 name=""_CreateFileTransferContext"" type=""static"">
                    <help>Create context for sending file to server (internal use only)</help>
                    <Argument name=""id"" direction=""out"" type=""int64"">
                        <help>The ID of the transfer context</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_WriteFileBlock"" type=""sync"">
                    <help>Write to transfer file (internal use only)</help>
                    <Argument name=""id"" direction=""in"" type=""int64"">
                        <help>The ID of the transfer context</help>
                    </Argument>
                    <Argument name=""data"" direction=""in"" type=""octets"">
                        <help>Data to write</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_ReadFileBlock"" type=""static"">
                    <help>Read from transfer file (internal use only)</help>
                    <Argument name=""id"" direction=""in"" type=""int64"">
                        <help>The ID of the transfer context</help>
                    </Argument>
                    <Argument name=""maxBytes"" direction=""in"" type=""int32"">
                        <help>Maximum number of bytes to read</help>
                    </Argument>
                    <Argument name=""data"" direction=""out"" type=""octets"">
                        <help>Data read</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_CloseFileTransferContext"" type=""static"">
                    <help>Close file transfer context (internal use only)</help>
                    <Argument name=""id"" direction=""in"" type=""int64"">
                        <help>The ID of the transfer context</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_WriteLock"">
                    <help>locks object for modification</help>
                    <Argument name=""timeout"" direction=""in"" type=""int32"">
                        <help>Timeout in milliseconds.</help>
                    </Argument>
                </Method2>
                
            
                <!-- ************************************************************  -->
            
                <!-- *******************  -->
                <Method2 name=""_GetThisId"">
                    <help>Get ID of this object (internal use only)</help>
                    <Argument name=""id"" direction=""out"" type=""int64"">
                        <help>The ID of the object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_GetPropertyObjectId"">
                    <help>Get ID of child object (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the child object</help>
                    </Argument>
                    <Argument name=""id"" direction=""out"" type=""int64"">
                        <help>The ID of the object</help>
                    </Argument>
                </Method2>
                <Method2 name=""_GetPropertyObjectIdAndType"">
                    <help>Get ID and type of child object (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the child object</help>
                    </Argument>
                    <Argument name=""id"" direction=""out"" type=""int64"">
                        <help>The ID of the object</help>
                    </Argument>
                    <Argument name=""type"" direction=""out"" type=""string"">
                        <help>The type of the object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeInstantiate"">
                    <help>Instantiate child object (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the child object</help>
                    </Argument>
                    <Argument name=""type"" direction=""in"" type=""string"">
                        <help>The type of the new object</help>
                    </Argument>
                    <Argument name=""id"" direction=""out"" type=""int64"">
                        <help>The id of the child object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeBind"">
                    <help>Bind child object (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the child object</help>
                    </Argument>
                    <Argument name=""id"" direction=""in"" type=""int64"">
                        <help>The id of the src object being bound to _name_</help>
                    </Argument>
                    <Argument name=""type"" direction=""out"" type=""string"">
                        <help>The type of the newly bound object</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeCharacterizationData"">
                    <help>Get type and ID of a child object (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the child object</help>
                    </Argument>
                    <Argument name=""type"" direction=""out"" type=""string"">
                        <help>The type of the new object</help>
                    </Argument>
                    <Argument name=""id"" direction=""out"" type=""int64"">
                        <help>The id of the child object</help>
                    </Argument>
                </Method2>
            
                <!-- *******************  -->
            
                <!-- *******************  -->
            
                <!-- **** PropertyNodeList ****  -->
                <Method2 name=""_PropertyNodeListEmpty"">
                    <help>Clear node list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the node list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeListSize"">
                    <help>Get size of node list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the node list</help>
                    </Argument>
                    <Argument name=""size"" direction=""out"" type=""int32"">
                        <help>The size of the node list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeListDelete"">
                    <help>Delete entry in node list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the node list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>Index of entry to be deleted</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeListPopHead"">
                    <help>Delete first entry in node list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the node list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeListPopTail"">
                    <help>Delete last entry in node list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the node list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeListAddHead"">
                    <help>Add entry in node list in first position (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the node list</help>
                    </Argument>
                    <Argument name=""type"" direction=""in"" type=""string"">
                        <help>The type of object to add</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeListAddTail"">
                    <help>Add entry in node list in last position (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the node list</help>
                    </Argument>
                    <Argument name=""type"" direction=""in"" type=""string"">
                        <help>The type of object to add</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyNodeListGet"">
                    <help>Get type and ID for node list entry (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the node list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry</help>
                    </Argument>
                    <Argument name=""type"" direction=""out"" type=""string"">
                        <help>The type of the entry</help>
                    </Argument>
                    <Argument name=""id"" direction=""out"" type=""int64"">
                        <help>The id of the entry</help>
                    </Argument>
                </Method2>
            
            
                <!-- *******************  -->
                <Method2 name=""_PropertyIntSet"">
                    <help>Set value of int property (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the property</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""int64"">
                        <help>The value to set the property to</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntGet"">
                    <help>Get value of int property (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the property</help>
                    </Argument>
                    <Argument name=""value"" direction=""out"" type=""int64"">
                        <help>The value of the property</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyDoubleSet"">
                    <help>Set value of int property (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the property</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""double"">
                        <help>The value to set the property to</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyDoubleGet"">
                    <help>Get value of double property (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the property</help>
                    </Argument>
                    <Argument name=""value"" direction=""out"" type=""double"">
                        <help>The value of the property</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyStringSet"">
                    <help>Set value of string property (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the property</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""string"">
                        <help>The value to set the property to</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyStringGet"">
                    <help>Get value of string property (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the property</help>
                    </Argument>
                    <Argument name=""value"" direction=""out"" type=""string"">
                        <help>The value of the property</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyBooleanSet"">
                    <help>Set value of bool property (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the property</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""bool"">
                        <help>The value to set the property to</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyBooleanGet"">
                    <help>Get value of bool property (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the property</help>
                    </Argument>
                    <Argument name=""value"" direction=""out"" type=""bool"">
                        <help>The value of the property</help>
                    </Argument>
                </Method2>
            
                <!-- *******************  -->
                <!-- **** IntList ****  -->
                <Method2 name=""_PropertyIntListEmpty"">
                    <help>Clear int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntListSize"">
                    <help>Get size of int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""size"" direction=""out"" type=""int32"">
                        <help>The size of the list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntListGet"">
                    <help>Get entry in int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to get</help>
                    </Argument>
                    <Argument name=""value"" direction=""out"" type=""int64"">
                        <help>The value of the entry</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntListSet"">
                    <help>Set entry in int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to set</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""int64"">
                        <help>The new value of the entry</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntListDelete"">
                    <help>Delete entry in int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to delete</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntListAddHead"">
                    <help>Add entry at head of int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""int64"">
                        <help>The value to add</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntListAddTail"">
                    <help>Add entry at tail of int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""int64"">
                        <help>The value to add</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntListPopHead"">
                    <help>Remove entry from head of int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
            
                <Method2 name=""_PropertyIntListPopTail"">
                    <help>Remove entry from tail of int list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
            
                <!-- **** DoubleList ****  -->
                <Method2 name=""_PropertyDoubleListEmpty"">
                    <help>Clear double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyDoubleListSize"">
                    <help>Get size of double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""size"" direction=""out"" type=""int32"">
                        <help>The size of the list</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyDoubleListGet"">
                    <help>Get entry in double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to get</help>
                    </Argument>
                    <Argument name=""value"" direction=""out"" type=""double"">
                        <help>The value of the entry</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyDoubleListSet"">
                    <help>Set entry in double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to set</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""double"">
                        <help>The new value of the entry</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyDoubleListDelete"">
                    <help>Delete entry in double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to delete</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyDoubleListAddHead"">
                    <help>Add entry at head of double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""double"">
                        <help>The value to add</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyDoubleListAddTail"">
                    <help>Add entry at head of double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""double"">
                        <help>The value to add</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyDoubleListPopHead"">
                    <help>Remove entry from head of double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyDoubleListPopTail"">
                    <help>Remove entry from tail of double list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
            
                <!-- **** StringList ****  -->
                <Method2 name=""_PropertyStringListEmpty"">
                    <help>Clear string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyStringListSize"">
                    <help>Get size of string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""size"" direction=""out"" type=""int32"">
                        <help>The size of the list</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyStringListGet"">
                    <help>Get entry in string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to get</help>
                    </Argument>
                    <Argument name=""value"" direction=""out"" type=""string"">
                        <help>The value of the entry</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyStringListSet"">
                    <help>Set entry in string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to set</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""string"">
                        <help>The new value of the entry</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyStringListDelete"">
                    <help>Delete entry in string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""index"" direction=""in"" type=""int32"">
                        <help>The index of the entry to delete</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyStringListAddHead"">
                    <help>Add entry at head of string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""string"">
                        <help>The value to add</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyStringListAddTail"">
                    <help>Add entry at tail of string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                    <Argument name=""value"" direction=""in"" type=""string"">
                        <help>The value to add</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyStringListPopHead"">
                    <help>Remove entry from head of string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
                
                <Method2 name=""_PropertyStringListPopTail"">
                    <help>Remove entry from tail of string list (internal use only)</help>
                    <Argument name=""name"" direction=""in"" type=""string"">
                        <help>The name of the list</help>
                    </Argument>
                </Method2>
            
                <!-- ********  -->
            
                <!-- ************************************************************  -->
            </Node> 
            
        ";
		
        /// <summary>
        /// Parsed once from kMetaSchema during type initialisation and shared by all instances and
        /// by every subclass that does not override schema. As a field initializer it runs before
        /// the static constructor body that fills ms_Methods. If the SchemaNode constructor throws,
        /// type initialisation fails, and every later use of the class raises
        /// TypeInitializationException.
        /// </summary>
        public static readonly valdelin.scs.SchemaNode ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema);

        /// <summary>
        /// On every construction this reads the property map of the shared schema and discards the
        /// result. No instance field is set here.
        /// </summary>
        public XProtocolObjectSkeleton()
        {
            ms_metaSchema.GetPropertyMap();
        }
        /// <summary>
        /// Guards base.Dispose with the inherited m_disposed flag, so once that flag is true, later
        /// calls return without reaching the base. This class holds no disposable fields of its
        /// own; the Lock objects in the handlers are disposed by their own using blocks.
        /// </summary>
        public override void Dispose()
        {
            if(!m_disposed)
            {
                base.Dispose();
            }
        }

        /// <summary>
        /// Returns schema specifing this class's structure.
        /// </summary>
        public override valdelin.scs.SchemaNode schema
        {
            // Returns the static meta schema and not a per-instance copy, so every object of this
            // type reports the same SchemaNode reference.
            get { return ms_metaSchema; }
        }
        
        /// <summary>
        /// The fingerprint-to-XRemoteMethod table. The null initializer runs first and is then
        /// replaced by the static constructor, so after type initialisation the field refers to the
        /// filled Hashtable. Readonly prevents reassignment only; the table itself remains mutable,
        /// and subclasses can reach it because it is protected.
        /// </summary>
        protected static readonly Hashtable ms_Methods = null;
        /// <summary>
        /// Static lookup for callers without an instance. A fingerprint absent from the table
        /// yields null, because Hashtable's indexer returns null for a missing key and casting null
        /// succeeds. A null fingerprint makes Hashtable throw ArgumentNullException. For example,
        /// "_Disposed" returns the entry for Xml__Disposed_4, while "_Disposed/in_bool" returns
        /// null.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        /// <summary>
        /// Instance override of the base lookup. It reads the same static table as
        /// GetRemoteMethodStatic and consults no other source, so every instance resolves a
        /// fingerprint to the same XRemoteMethod and the same handler.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }
        /// <summary>
        /// Registers 70 handlers in one pass. Hashtable.Add throws ArgumentException on a duplicate
        /// key, which would make type initialisation fail, so each fingerprint here must be unique.
        /// On every line the key string is also passed as the first XRemoteMethod argument, and the
        /// two copies are written identically.
        /// </summary>
        static XProtocolObjectSkeleton()
        {
            // A new, empty Hashtable. String keys compare with string equality, which is ordinal
            // and case-sensitive, so "_getxml/in_..." would not find the _GetXml entry.
            ms_Methods = new Hashtable();
            // Fingerprint format: the method name, then for each argument a slash, its direction
            // (in or out), an underscore and its schema type, in the order the schema declares
            // them. For example, _GetXml with depth, forPersistentStorage and xml gives
            // _GetXml/in_XProtocolObject.eSerializationDepth/in_bool/out_string. Nested types are
            // qualified with XProtocolObject, not with this class's name.
            ms_Methods.Add(@"_GetXml/in_XProtocolObject.eSerializationDepth/in_bool/out_string", new XRemoteMethod("_GetXml/in_XProtocolObject.eSerializationDepth/in_bool/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__GetXml_1)));
            ms_Methods.Add(@"_SetXml/in_string/in_bool", new XRemoteMethod("_SetXml/in_string/in_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__SetXml_2)));
            ms_Methods.Add(@"_ImportXml/in_string/in_bool", new XRemoteMethod("_ImportXml/in_string/in_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__ImportXml_3)));
            // A method without arguments keys on its bare name, with no trailing slash, so
            // "_Disposed" is the entire fingerprint.
            ms_Methods.Add(@"_Disposed", new XRemoteMethod("_Disposed", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__Disposed_4)));
            ms_Methods.Add(@"_GetObjectListXml/in_string/in_XProtocolObject.eSerializationDepth/in_bool/out_string", new XRemoteMethod("_GetObjectListXml/in_string/in_XProtocolObject.eSerializationDepth/in_bool/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__GetObjectListXml_5)));
            ms_Methods.Add(@"_SetObjectListXml/in_string/in_string/in_bool", new XRemoteMethod("_SetObjectListXml/in_string/in_string/in_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__SetObjectListXml_6)));
            ms_Methods.Add(@"_GetManagedDataXml/in_bool/out_string", new XRemoteMethod("_GetManagedDataXml/in_bool/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__GetManagedDataXml_7)));
            // kSync corresponds to type="sync" on the schema entry. Its handler still creates the
            // object Lock exactly as the kDefault handlers do, so within this class the method
            // type differs only in the registration data.
            ms_Methods.Add(@"_SetManagedDataXml/in_string", new XRemoteMethod("_SetManagedDataXml/in_string", XRemoteMethod.eMethodType.kSync, new XRemoteMethod.XRemoteMethodHandler(Xml__SetManagedDataXml_8)));
            // kStatic corresponds to type="static" in the schema. Six handlers are registered this
            // way (numbers 9, 13, 14, 17, 19 and 20). Each takes no Lock, never touches i_object,
            // and calls a static member of XProtocolObject instead of an abstract _impl.
            ms_Methods.Add(@"_GetInstantiationXml/in_string/out_string", new XRemoteMethod("_GetInstantiationXml/in_string/out_string", XRemoteMethod.eMethodType.kStatic, new XRemoteMethod.XRemoteMethodHandler(Xml__GetInstantiationXml_9)));
            ms_Methods.Add(@"_AppendListMember/in_string/in_string/in_int64/in_string", new XRemoteMethod("_AppendListMember/in_string/in_string/in_int64/in_string", XRemoteMethod.eMethodType.kSync, new XRemoteMethod.XRemoteMethodHandler(Xml__AppendListMember_10)));
            ms_Methods.Add(@"_DeleteListMember/in_string/in_int64", new XRemoteMethod("_DeleteListMember/in_string/in_int64", XRemoteMethod.eMethodType.kSync, new XRemoteMethod.XRemoteMethodHandler(Xml__DeleteListMember_11)));
            // List-typed arguments appear under their schema names, XProtocolObject.ObjectIdList
            // and XProtocolObject.XmlList, while the handler reads and returns them as the nested
            // ObjectIdList and XmlList classes.
            ms_Methods.Add(@"_PrefetchListMembers/in_string/in_XProtocolObject.ObjectIdList/out_XProtocolObject.XmlList", new XRemoteMethod("_PrefetchListMembers/in_string/in_XProtocolObject.ObjectIdList/out_XProtocolObject.XmlList", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PrefetchListMembers_12)));
            ms_Methods.Add(@"_GetClassVersionList/out_XProtocolObject.ClassVersionList", new XRemoteMethod("_GetClassVersionList/out_XProtocolObject.ClassVersionList", XRemoteMethod.eMethodType.kStatic, new XRemoteMethod.XRemoteMethodHandler(Xml__GetClassVersionList_13)));
            ms_Methods.Add(@"_GetNewObjectIdRange/out_int64/out_int64", new XRemoteMethod("_GetNewObjectIdRange/out_int64/out_int64", XRemoteMethod.eMethodType.kStatic, new XRemoteMethod.XRemoteMethodHandler(Xml__GetNewObjectIdRange_14)));
            ms_Methods.Add(@"_GetCorbaIor/out_string", new XRemoteMethod("_GetCorbaIor/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__GetCorbaIor_15)));
            // The schema's _Validate entry gives its mode argument no direction attribute. The
            // fingerprint records it as in_, and the handler reads it as input argument 0.
            ms_Methods.Add(@"_Validate/in_XProtocolObject.eValidateMode", new XRemoteMethod("_Validate/in_XProtocolObject.eValidateMode", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__Validate_16)));
            ms_Methods.Add(@"_CreateFileTransferContext/out_int64", new XRemoteMethod("_CreateFileTransferContext/out_int64", XRemoteMethod.eMethodType.kStatic, new XRemoteMethod.XRemoteMethodHandler(Xml__CreateFileTransferContext_17)));
            // The octets type in the fingerprint corresponds to the byte[] that the handler reads
            // at index 1; _ReadFileBlock returns the same type as out_octets.
            ms_Methods.Add(@"_WriteFileBlock/in_int64/in_octets", new XRemoteMethod("_WriteFileBlock/in_int64/in_octets", XRemoteMethod.eMethodType.kSync, new XRemoteMethod.XRemoteMethodHandler(Xml__WriteFileBlock_18)));
            ms_Methods.Add(@"_ReadFileBlock/in_int64/in_int32/out_octets", new XRemoteMethod("_ReadFileBlock/in_int64/in_int32/out_octets", XRemoteMethod.eMethodType.kStatic, new XRemoteMethod.XRemoteMethodHandler(Xml__ReadFileBlock_19)));
            ms_Methods.Add(@"_CloseFileTransferContext/in_int64", new XRemoteMethod("_CloseFileTransferContext/in_int64", XRemoteMethod.eMethodType.kStatic, new XRemoteMethod.XRemoteMethodHandler(Xml__CloseFileTransferContext_20)));
            // Registered as kDefault, so its handler is an instance handler that creates the
            // per-object Lock around the call like the other kDefault entries.
            ms_Methods.Add(@"_WriteLock/in_int32", new XRemoteMethod("_WriteLock/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__WriteLock_21)));
            ms_Methods.Add(@"_GetThisId/out_int64", new XRemoteMethod("_GetThisId/out_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__GetThisId_22)));
            ms_Methods.Add(@"_GetPropertyObjectId/in_string/out_int64", new XRemoteMethod("_GetPropertyObjectId/in_string/out_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__GetPropertyObjectId_23)));
            // Two outputs, id then type. The handler adds return values in exactly this
            // fingerprint order.
            ms_Methods.Add(@"_GetPropertyObjectIdAndType/in_string/out_int64/out_string", new XRemoteMethod("_GetPropertyObjectIdAndType/in_string/out_int64/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__GetPropertyObjectIdAndType_24)));
            ms_Methods.Add(@"_PropertyNodeInstantiate/in_string/in_string/out_int64", new XRemoteMethod("_PropertyNodeInstantiate/in_string/in_string/out_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeInstantiate_25)));
            ms_Methods.Add(@"_PropertyNodeBind/in_string/in_int64/out_string", new XRemoteMethod("_PropertyNodeBind/in_string/in_int64/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeBind_26)));
            // Here the outputs run type then id, the reverse of _GetPropertyObjectIdAndType.
            // Because responses follow fingerprint order, a client must read the two in the order
            // each method declares.
            ms_Methods.Add(@"_PropertyNodeCharacterizationData/in_string/out_string/out_int64", new XRemoteMethod("_PropertyNodeCharacterizationData/in_string/out_string/out_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeCharacterizationData_27)));
            // The node-list family registers eight operations: Empty, Size, Delete, PopHead,
            // PopTail, AddHead, AddTail and Get, with no Set. Its AddHead and AddTail take a type
            // name string instead of a value.
            ms_Methods.Add(@"_PropertyNodeListEmpty/in_string", new XRemoteMethod("_PropertyNodeListEmpty/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeListEmpty_28)));
            ms_Methods.Add(@"_PropertyNodeListSize/in_string/out_int32", new XRemoteMethod("_PropertyNodeListSize/in_string/out_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeListSize_29)));
            ms_Methods.Add(@"_PropertyNodeListDelete/in_string/in_int32", new XRemoteMethod("_PropertyNodeListDelete/in_string/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeListDelete_30)));
            ms_Methods.Add(@"_PropertyNodeListPopHead/in_string", new XRemoteMethod("_PropertyNodeListPopHead/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeListPopHead_31)));
            ms_Methods.Add(@"_PropertyNodeListPopTail/in_string", new XRemoteMethod("_PropertyNodeListPopTail/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeListPopTail_32)));
            ms_Methods.Add(@"_PropertyNodeListAddHead/in_string/in_string", new XRemoteMethod("_PropertyNodeListAddHead/in_string/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeListAddHead_33)));
            ms_Methods.Add(@"_PropertyNodeListAddTail/in_string/in_string", new XRemoteMethod("_PropertyNodeListAddTail/in_string/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeListAddTail_34)));
            // The only list accessor in this table with two outputs, type and id, sent in that
            // order.
            ms_Methods.Add(@"_PropertyNodeListGet/in_string/in_int32/out_string/out_int64", new XRemoteMethod("_PropertyNodeListGet/in_string/in_int32/out_string/out_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyNodeListGet_35)));
            // Scalar property accessors address a property by name. Integer values are declared
            // int64 in the schema and travel as long.
            ms_Methods.Add(@"_PropertyIntSet/in_string/in_int64", new XRemoteMethod("_PropertyIntSet/in_string/in_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntSet_36)));
            ms_Methods.Add(@"_PropertyIntGet/in_string/out_int64", new XRemoteMethod("_PropertyIntGet/in_string/out_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntGet_37)));
            ms_Methods.Add(@"_PropertyDoubleSet/in_string/in_double", new XRemoteMethod("_PropertyDoubleSet/in_string/in_double", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleSet_38)));
            ms_Methods.Add(@"_PropertyDoubleGet/in_string/out_double", new XRemoteMethod("_PropertyDoubleGet/in_string/out_double", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleGet_39)));
            ms_Methods.Add(@"_PropertyStringSet/in_string/in_string", new XRemoteMethod("_PropertyStringSet/in_string/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringSet_40)));
            ms_Methods.Add(@"_PropertyStringGet/in_string/out_string", new XRemoteMethod("_PropertyStringGet/in_string/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringGet_41)));
            ms_Methods.Add(@"_PropertyBooleanSet/in_string/in_bool", new XRemoteMethod("_PropertyBooleanSet/in_string/in_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyBooleanSet_42)));
            ms_Methods.Add(@"_PropertyBooleanGet/in_string/out_bool", new XRemoteMethod("_PropertyBooleanGet/in_string/out_bool", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyBooleanGet_43)));
            // Each typed list family (int, double, string) registers the same nine operations:
            // Empty, Size, Get, Set, Delete, AddHead, AddTail, PopHead and PopTail. Size returns
            // int32 and indices are passed as int32, whatever the element type.
            ms_Methods.Add(@"_PropertyIntListEmpty/in_string", new XRemoteMethod("_PropertyIntListEmpty/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListEmpty_44)));
            ms_Methods.Add(@"_PropertyIntListSize/in_string/out_int32", new XRemoteMethod("_PropertyIntListSize/in_string/out_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListSize_45)));
            ms_Methods.Add(@"_PropertyIntListGet/in_string/in_int32/out_int64", new XRemoteMethod("_PropertyIntListGet/in_string/in_int32/out_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListGet_46)));
            ms_Methods.Add(@"_PropertyIntListSet/in_string/in_int32/in_int64", new XRemoteMethod("_PropertyIntListSet/in_string/in_int32/in_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListSet_47)));
            ms_Methods.Add(@"_PropertyIntListDelete/in_string/in_int32", new XRemoteMethod("_PropertyIntListDelete/in_string/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListDelete_48)));
            ms_Methods.Add(@"_PropertyIntListAddHead/in_string/in_int64", new XRemoteMethod("_PropertyIntListAddHead/in_string/in_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListAddHead_49)));
            ms_Methods.Add(@"_PropertyIntListAddTail/in_string/in_int64", new XRemoteMethod("_PropertyIntListAddTail/in_string/in_int64", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListAddTail_50)));
            ms_Methods.Add(@"_PropertyIntListPopHead/in_string", new XRemoteMethod("_PropertyIntListPopHead/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListPopHead_51)));
            ms_Methods.Add(@"_PropertyIntListPopTail/in_string", new XRemoteMethod("_PropertyIntListPopTail/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyIntListPopTail_52)));
            // The double-list family, structured like the int-list one, with double in place of
            // int64 for values.
            ms_Methods.Add(@"_PropertyDoubleListEmpty/in_string", new XRemoteMethod("_PropertyDoubleListEmpty/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListEmpty_53)));
            ms_Methods.Add(@"_PropertyDoubleListSize/in_string/out_int32", new XRemoteMethod("_PropertyDoubleListSize/in_string/out_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListSize_54)));
            ms_Methods.Add(@"_PropertyDoubleListGet/in_string/in_int32/out_double", new XRemoteMethod("_PropertyDoubleListGet/in_string/in_int32/out_double", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListGet_55)));
            ms_Methods.Add(@"_PropertyDoubleListSet/in_string/in_int32/in_double", new XRemoteMethod("_PropertyDoubleListSet/in_string/in_int32/in_double", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListSet_56)));
            ms_Methods.Add(@"_PropertyDoubleListDelete/in_string/in_int32", new XRemoteMethod("_PropertyDoubleListDelete/in_string/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListDelete_57)));
            ms_Methods.Add(@"_PropertyDoubleListAddHead/in_string/in_double", new XRemoteMethod("_PropertyDoubleListAddHead/in_string/in_double", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListAddHead_58)));
            ms_Methods.Add(@"_PropertyDoubleListAddTail/in_string/in_double", new XRemoteMethod("_PropertyDoubleListAddTail/in_string/in_double", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListAddTail_59)));
            ms_Methods.Add(@"_PropertyDoubleListPopHead/in_string", new XRemoteMethod("_PropertyDoubleListPopHead/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListPopHead_60)));
            ms_Methods.Add(@"_PropertyDoubleListPopTail/in_string", new XRemoteMethod("_PropertyDoubleListPopTail/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyDoubleListPopTail_61)));
            // The string-list family, where both the list name and the element values are strings
            // and are distinguished only by argument position.
            ms_Methods.Add(@"_PropertyStringListEmpty/in_string", new XRemoteMethod("_PropertyStringListEmpty/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListEmpty_62)));
            ms_Methods.Add(@"_PropertyStringListSize/in_string/out_int32", new XRemoteMethod("_PropertyStringListSize/in_string/out_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListSize_63)));
            ms_Methods.Add(@"_PropertyStringListGet/in_string/in_int32/out_string", new XRemoteMethod("_PropertyStringListGet/in_string/in_int32/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListGet_64)));
            ms_Methods.Add(@"_PropertyStringListSet/in_string/in_int32/in_string", new XRemoteMethod("_PropertyStringListSet/in_string/in_int32/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListSet_65)));
            ms_Methods.Add(@"_PropertyStringListDelete/in_string/in_int32", new XRemoteMethod("_PropertyStringListDelete/in_string/in_int32", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListDelete_66)));
            ms_Methods.Add(@"_PropertyStringListAddHead/in_string/in_string", new XRemoteMethod("_PropertyStringListAddHead/in_string/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListAddHead_67)));
            ms_Methods.Add(@"_PropertyStringListAddTail/in_string/in_string", new XRemoteMethod("_PropertyStringListAddTail/in_string/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListAddTail_68)));
            ms_Methods.Add(@"_PropertyStringListPopHead/in_string", new XRemoteMethod("_PropertyStringListPopHead/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListPopHead_69)));
            // The last of the 70 entries. Adding a remote method takes a line like this one, a
            // matching private handler and, for instance methods, a new abstract _impl, with the
            // fingerprint copied from the schema entry.
            ms_Methods.Add(@"_PropertyStringListPopTail/in_string", new XRemoteMethod("_PropertyStringListPopTail/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml__PropertyStringListPopTail_70)));
        }
		
        /// <summary>
        /// Handler for _GetXml. Inside the Lock block it reads argument 0 as eSerializationDepth
        /// and argument 1 as bool, calls ReleaseArgs, runs _GetXml_impl and sends the xml string as
        /// the single return value. The unboxing casts need GetArg to return exactly these types; a
        /// mismatch throws InvalidCastException before the implementation runs.
        /// </summary>
        private static void Xml__GetXml_1(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            // The Lock created on i_object lives for the whole block and is disposed when the
            // block exits, normally or through an exception. The response is therefore built and
            // sent before disposal.
            using(new Lock(i_object))
            {
            eSerializationDepth arg0;
            bool arg1;
            string out0;
            // Argument indices are positional and count only in_ arguments of the fingerprint. Out
            // arguments get no index and are returned through AddRetval instead.
            arg0 = (eSerializationDepth)i_context.GetArg(typeof(eSerializationDepth), 0);
            arg1 = (bool)i_context.GetArg(typeof(bool), 1);
            // Every handler calls ReleaseArgs only after reading all of its arguments and before
            // invoking the implementation, so no GetArg call follows it in any handler.
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._GetXml_impl(arg0, arg1, out out0);
            
            // The response runs in a fixed order: BeginResponse, one AddRetval per out value in
            // schema order, then EndAndSendResponse. If _GetXml_impl throws, none of these steps
            // is reached.
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// Must assign o_xml, and the compiler enforces that for an out parameter. A null string is
        /// still possible and would be passed to AddRetval unchanged.
        /// </summary>
        protected abstract void _GetXml_impl(eSerializationDepth i_depth, bool i_forPersistentStorage, out string o_xml);
		
        /// <summary>
        /// Handler for _SetXml. Argument 0 is the xml string and argument 1 the merge flag. The
        /// reply carries no return values, only the begin and end of an empty response.
        /// </summary>
        private static void Xml__SetXml_2(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            bool arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (bool)i_context.GetArg(typeof(bool), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._SetXml_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// Receives the xml and merge flag exactly as decoded; this class applies no checks to
        /// either before the call.
        /// </summary>
        protected abstract void _SetXml_impl(string i_xml, bool i_merge);
		
        /// <summary>
        /// Same argument layout, lock and empty reply as the _SetXml handler, but routed to
        /// _ImportXml_impl, so the two requests differ only in what the subclass implements.
        /// </summary>
        private static void Xml__ImportXml_3(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            bool arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (bool)i_context.GetArg(typeof(bool), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._ImportXml_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _ImportXml_impl(string i_xml, bool i_merge);
		
        /// <summary>
        /// Handler for _Disposed. It reads no arguments but still calls ReleaseArgs before the
        /// implementation, keeping the same sequence as the other handlers. It calls _Disposed_impl
        /// and not Dispose, so any effect on the object's lifetime comes from the subclass.
        /// </summary>
        private static void Xml__Disposed_4(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._Disposed_impl();
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// Invoked while the request's Lock is held, with no inputs and no outputs; the reply is
        /// empty.
        /// </summary>
        protected abstract void _Disposed_impl();
		
        /// <summary>
        /// Handler for _GetObjectListXml. It reads the list name (index 0, string), the
        /// serialization depth (index 1, eSerializationDepth) and the persistent-storage flag
        /// (index 2, bool), then returns one xml string. The indices follow the fingerprint order
        /// in_string/in_XProtocolObject.eSerializationDepth/in_bool.
        /// </summary>
        private static void Xml__GetObjectListXml_5(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            eSerializationDepth arg1;
            bool arg2;
            string out0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (eSerializationDepth)i_context.GetArg(typeof(eSerializationDepth), 1);
            arg2 = (bool)i_context.GetArg(typeof(bool), 2);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._GetObjectListXml_impl(arg0, arg1, arg2, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// Receives the list name unvalidated; what happens for an unknown list name is decided
        /// entirely by the subclass.
        /// </summary>
        protected abstract void _GetObjectListXml_impl(string i_listName, eSerializationDepth i_depth, bool i_forPersistentStorage, out string o_xml);
		
        /// <summary>
        /// Handler for _SetObjectListXml. Argument 0 is the list name and argument 1 the xml; both
        /// are read as string, so only their position tells them apart. Argument 2 is the merge
        /// flag, and the reply is empty.
        /// </summary>
        private static void Xml__SetObjectListXml_6(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            string arg1;
            bool arg2;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (string)i_context.GetArg(typeof(string), 1);
            arg2 = (bool)i_context.GetArg(typeof(bool), 2);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._SetObjectListXml_impl(arg0, arg1, arg2);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _SetObjectListXml_impl(string i_listName, string i_xml, bool i_merge);
		
        /// <summary>
        /// Handler for _GetManagedDataXml. It reads a single bool (isDeep) at index 0 and returns
        /// one xml string. Turning isDeep into a serialization depth is left to
        /// _GetManagedDataXml_impl; this handler does not touch eSerializationDepth.
        /// </summary>
        private static void Xml__GetManagedDataXml_7(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            bool arg0;
            string out0;
            arg0 = (bool)i_context.GetArg(typeof(bool), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._GetManagedDataXml_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// Receives only the bool. The schema describes this method as a wrapper for _GetXml, but
        /// this class does not call _GetXml_impl itself.
        /// </summary>
        protected abstract void _GetManagedDataXml_impl(bool i_isDeep, out string o_xml);
		
        /// <summary>
        /// Handler for the kSync _SetManagedDataXml. It reads the xml string at index 0 and sends
        /// an empty response once _SetManagedDataXml_impl returns.
        /// </summary>
        private static void Xml__SetManagedDataXml_8(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._SetManagedDataXml_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _SetManagedDataXml_impl(string i_xml);
		
        /// <summary>
        /// Static handler: it creates no Lock and never dereferences i_object, so a null i_object
        /// does not affect it. Argument 0 is the type name, and the xml comes from the static
        /// XProtocolObject._GetInstantiationXml_impl. Here out0 is declared after ReleaseArgs, but
        /// the order of calls matches the locked handlers.
        /// </summary>
        private static void Xml__GetInstantiationXml_9(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            string out0;
            
            // Dispatch here is by type, not by the receiving object, so every caller gets the same
            // static implementation.
            XProtocolObject._GetInstantiationXml_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
        }
		
        /// <summary>
        /// Handler for _AppendListMember with four inputs: list name (index 0), object type (index
        /// 1), client object id (index 2, long) and xml (index 3). Indices 1 and 3 are both
        /// strings, so only position separates type from xml. The reply is empty.
        /// </summary>
        private static void Xml__AppendListMember_10(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            string arg1;
            long arg2;
            string arg3;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (string)i_context.GetArg(typeof(string), 1);
            arg2 = (long)i_context.GetArg(typeof(long), 2);
            arg3 = (string)i_context.GetArg(typeof(string), 3);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._AppendListMember_impl(arg0, arg1, arg2, arg3);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// i_clientObjectId is the int64 from argument 2; no range or uniqueness check happens in
        /// this class.
        /// </summary>
        protected abstract void _AppendListMember_impl(string i_listName, string i_objecType, long i_clientObjectId, string i_xml);
		
        /// <summary>
        /// Handler for _DeleteListMember. It reads the list name at index 0 and the id as long at
        /// index 1. Any long, including zero or negative values, passes through to the
        /// implementation.
        /// </summary>
        private static void Xml__DeleteListMember_11(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            long arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (long)i_context.GetArg(typeof(long), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._DeleteListMember_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _DeleteListMember_impl(string i_listName, long i_id);
		
        /// <summary>
        /// Handler for _PrefetchListMembers. It reads the list name and, at index 1, an
        /// ObjectIdList, then sends back the XmlList the implementation produces.
        /// </summary>
        private static void Xml__PrefetchListMembers_12(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            ObjectIdList arg1;
            XmlList out0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            // A reference cast: GetArg must yield an ObjectIdList for it to succeed, and a null
            // result casts to null and reaches the implementation as null.
            arg1 = (ObjectIdList)i_context.GetArg(typeof(ObjectIdList), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PrefetchListMembers_impl(arg0, arg1, out out0);
            
            i_context.BeginResponse();
            // The XmlList object is handed to AddRetval as a single return value, not element by
            // element.
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// Must assign o_xmlList; the list object, null included, is passed to AddRetval as is.
        /// </summary>
        protected abstract void _PrefetchListMembers_impl(string i_listName, ObjectIdList i_idList, out XmlList o_xmlList);
		
        /// <summary>
        /// Static handler with no inputs. It still calls ReleaseArgs, then gets a ClassVersionList
        /// from XProtocolObject._GetClassVersionList_impl and returns it without taking any Lock.
        /// </summary>
        private static void Xml__GetClassVersionList_13(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            i_context.ReleaseArgs();
            ClassVersionList out0;
            
            XProtocolObject._GetClassVersionList_impl(out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
        }
		
        /// <summary>
        /// Static handler that returns two long values, start first and then count, matching
        /// out_int64/out_int64 in the fingerprint. For example, start 1000 and count 50 are sent as
        /// 1000 then 50, which by the schema's description covers ids 1000 through 1049.
        /// </summary>
        private static void Xml__GetNewObjectIdRange_14(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            i_context.ReleaseArgs();
            long out0;
            long out1;
            
            XProtocolObject._GetNewObjectIdRange_impl(out out0, out out1);
            
            i_context.BeginResponse();
            // The order of these two AddRetval calls is the contract with the client; swapping
            // them would swap start and count on the receiving side.
            i_context.AddRetval(out0);
            i_context.AddRetval(out1);
            i_context.EndAndSendResponse();
        }
		
        /// <summary>
        /// Handler for _GetCorbaIor. It takes no inputs and, inside the Lock block, asks the
        /// subclass for the IOR string and returns it as the single value.
        /// </summary>
        private static void Xml__GetCorbaIor_15(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            i_context.ReleaseArgs();
            string out0;
            
            ((XProtocolObjectSkeleton)i_object)._GetCorbaIor_impl(out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// Must assign o_ior; the string goes back as produced.
        /// </summary>
        protected abstract void _GetCorbaIor_impl(out string o_ior);
		
        /// <summary>
        /// Handler for _Validate. It reads argument 0 as eValidateMode and replies with no values;
        /// the handler does not inspect the mode itself.
        /// </summary>
        private static void Xml__Validate_16(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            eValidateMode arg0;
            arg0 = (eValidateMode)i_context.GetArg(typeof(eValidateMode), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._Validate_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// Receives the mode exactly as decoded, including any value outside the enum's single
        /// defined member.
        /// </summary>
        protected abstract void _Validate_impl(eValidateMode i_mode);
		
        /// <summary>
        /// Static handler that takes no inputs and returns the long id produced by
        /// XProtocolObject._CreateFileTransferContext_impl. This is the id that _WriteFileBlock,
        /// _ReadFileBlock and _CloseFileTransferContext take as argument 0.
        /// </summary>
        private static void Xml__CreateFileTransferContext_17(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            i_context.ReleaseArgs();
            long out0;
            
            XProtocolObject._CreateFileTransferContext_impl(out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
        }
		
        /// <summary>
        /// Handler for the kSync _WriteFileBlock. It reads the context id (index 0, long) and the
        /// data (index 1, byte[]). Unlike the other file-transfer handlers it is an instance
        /// handler: it creates the object Lock and writes through the receiving object's
        /// _WriteFileBlock_impl.
        /// </summary>
        private static void Xml__WriteFileBlock_18(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            long arg0;
            byte[] arg1;
            arg0 = (long)i_context.GetArg(typeof(long), 0);
            // A reference cast to byte[], so a null argument arrives as null rather than as an
            // empty array.
            arg1 = (byte[])i_context.GetArg(typeof(byte[]), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._WriteFileBlock_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// The id is whatever long the client sent; nothing in this class checks that a transfer
        /// context with that id was created.
        /// </summary>
        protected abstract void _WriteFileBlock_impl(long i_id, byte[] i_data);
		
        /// <summary>
        /// Static handler. It reads the context id (long) and maxBytes (int), then returns the
        /// byte[] from XProtocolObject._ReadFileBlock_impl. The handler does not check maxBytes, so
        /// zero or negative values reach the static implementation.
        /// </summary>
        private static void Xml__ReadFileBlock_19(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            long arg0;
            int arg1;
            arg0 = (long)i_context.GetArg(typeof(long), 0);
            // Unboxing to int requires GetArg to yield a boxed int32, matching in_int32 in the
            // fingerprint.
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            byte[] out0;
            
            XProtocolObject._ReadFileBlock_impl(arg0, arg1, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
        }
		
        /// <summary>
        /// Static handler. It reads the context id and calls
        /// XProtocolObject._CloseFileTransferContext_impl, replying with no values.
        /// </summary>
        private static void Xml__CloseFileTransferContext_20(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            long arg0;
            arg0 = (long)i_context.GetArg(typeof(long), 0);
            i_context.ReleaseArgs();
            
            XProtocolObject._CloseFileTransferContext_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
        }
		
        /// <summary>
        /// Handler for _WriteLock. It reads the timeout as int (milliseconds, per the schema) and
        /// calls _WriteLock_impl inside the Lock block. That request-scoped Lock is disposed when
        /// this handler returns, independently of anything _WriteLock_impl sets up.
        /// </summary>
        private static void Xml__WriteLock_21(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            int arg0;
            arg0 = (int)i_context.GetArg(typeof(int), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._WriteLock_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        /// <summary>
        /// The timeout arrives unchecked, so zero and negative values are passed on as they are.
        /// </summary>
        protected abstract void _WriteLock_impl(int i_timeout);
		
        /// <summary>
        /// Handler for _GetThisId. It takes no inputs, calls ReleaseArgs, and returns the long id
        /// supplied by the subclass.
        /// </summary>
        private static void Xml__GetThisId_22(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            i_context.ReleaseArgs();
            long out0;
            
            ((XProtocolObjectSkeleton)i_object)._GetThisId_impl(out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _GetThisId_impl(out long o_id);
		
        /// <summary>
        /// Handler for _GetPropertyObjectId. It reads the child's name at index 0 and returns one
        /// long id.
        /// </summary>
        private static void Xml__GetPropertyObjectId_23(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            long out0;
            
            ((XProtocolObjectSkeleton)i_object)._GetPropertyObjectId_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _GetPropertyObjectId_impl(string i_name, out long o_id);
		
        /// <summary>
        /// Handler for _GetPropertyObjectIdAndType. It reads one name and returns two values, id
        /// then type.
        /// </summary>
        private static void Xml__GetPropertyObjectIdAndType_24(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            long out0;
            string out1;
            
            ((XProtocolObjectSkeleton)i_object)._GetPropertyObjectIdAndType_impl(arg0, out out0, out out1);
            
            i_context.BeginResponse();
            // Id is added before type, mirroring out_int64/out_string in the fingerprint.
            i_context.AddRetval(out0);
            i_context.AddRetval(out1);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _GetPropertyObjectIdAndType_impl(string i_name, out long o_id, out string o_type);
		
        /// <summary>
        /// Handler for _PropertyNodeInstantiate. It reads the child name (index 0) and type (index
        /// 1), both strings, and returns the new child's id as long.
        /// </summary>
        private static void Xml__PropertyNodeInstantiate_25(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            string arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (string)i_context.GetArg(typeof(string), 1);
            i_context.ReleaseArgs();
            long out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeInstantiate_impl(arg0, arg1, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeInstantiate_impl(string i_name, string i_type, out long o_id);
		
        /// <summary>
        /// Handler for _PropertyNodeBind. It reads the child name (string, index 0) and source id
        /// (long, index 1) and returns the bound object's type string. Its inputs and output are
        /// those of _PropertyNodeInstantiate with id and type swapped.
        /// </summary>
        private static void Xml__PropertyNodeBind_26(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            long arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (long)i_context.GetArg(typeof(long), 1);
            i_context.ReleaseArgs();
            string out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeBind_impl(arg0, arg1, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeBind_impl(string i_name, long i_id, out string o_type);
		
        /// <summary>
        /// Handler for _PropertyNodeCharacterizationData. It reads the child name and returns type
        /// then id, the reverse order of _GetPropertyObjectIdAndType.
        /// </summary>
        private static void Xml__PropertyNodeCharacterizationData_27(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            string out0;
            long out1;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeCharacterizationData_impl(arg0, out out0, out out1);
            
            i_context.BeginResponse();
            // Type is added before id, following out_string/out_int64 in this method's
            // fingerprint.
            i_context.AddRetval(out0);
            i_context.AddRetval(out1);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeCharacterizationData_impl(string i_name, out string o_type, out long o_id);
		
        /// <summary>
        /// Handler for _PropertyNodeListEmpty. It reads the list name at index 0 and replies with
        /// no values after the subclass clears the list.
        /// </summary>
        private static void Xml__PropertyNodeListEmpty_28(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeListEmpty_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeListEmpty_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyNodeListSize. It reads the list name and returns the size as an
        /// int, matching out_int32.
        /// </summary>
        private static void Xml__PropertyNodeListSize_29(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            int out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeListSize_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeListSize_impl(string i_name, out int o_size);
		
        /// <summary>
        /// Handler for _PropertyNodeListDelete. It reads the list name (index 0) and an int index
        /// (index 1); the index is not range-checked here.
        /// </summary>
        private static void Xml__PropertyNodeListDelete_30(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeListDelete_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeListDelete_impl(string i_name, int i_index);
		
        /// <summary>
        /// Handler for _PropertyNodeListPopHead. It reads the list name only; the behaviour on an
        /// empty list belongs to _PropertyNodeListPopHead_impl.
        /// </summary>
        private static void Xml__PropertyNodeListPopHead_31(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeListPopHead_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeListPopHead_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyNodeListPopTail, shaped like the PopHead handler but calling the
        /// tail implementation.
        /// </summary>
        private static void Xml__PropertyNodeListPopTail_32(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeListPopTail_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeListPopTail_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyNodeListAddHead. It reads the list name (index 0) and the type name
        /// of the object to add (index 1); both are strings, and nothing is returned.
        /// </summary>
        private static void Xml__PropertyNodeListAddHead_33(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            string arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (string)i_context.GetArg(typeof(string), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeListAddHead_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeListAddHead_impl(string i_name, string i_type);
		
        /// <summary>
        /// Handler for _PropertyNodeListAddTail. It has the same inputs as AddHead and calls the
        /// tail implementation.
        /// </summary>
        private static void Xml__PropertyNodeListAddTail_34(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            string arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (string)i_context.GetArg(typeof(string), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeListAddTail_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeListAddTail_impl(string i_name, string i_type);
		
        /// <summary>
        /// Handler for _PropertyNodeListGet. It reads the list name and an int index and returns
        /// the entry's type and id, in that order.
        /// </summary>
        private static void Xml__PropertyNodeListGet_35(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            string out0;
            long out1;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyNodeListGet_impl(arg0, arg1, out out0, out out1);
            
            i_context.BeginResponse();
            // Type is added first and id second, matching out_string/out_int64.
            i_context.AddRetval(out0);
            i_context.AddRetval(out1);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyNodeListGet_impl(string i_name, int i_index, out string o_type, out long o_id);
		
        /// <summary>
        /// Handler for _PropertyIntSet. It reads the property name and a long value (int64 in the
        /// schema) and replies with no values.
        /// </summary>
        private static void Xml__PropertyIntSet_36(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            long arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (long)i_context.GetArg(typeof(long), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntSet_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntSet_impl(string i_name, long i_value);
		
        /// <summary>
        /// Handler for _PropertyIntGet. It reads the property name and returns the long value from
        /// the subclass.
        /// </summary>
        private static void Xml__PropertyIntGet_37(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            long out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntGet_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntGet_impl(string i_name, out long o_value);
		
        /// <summary>
        /// Handler for _PropertyDoubleSet. It reads the property name and a double, unboxed exactly
        /// as double, and replies with no values.
        /// </summary>
        private static void Xml__PropertyDoubleSet_38(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            double arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (double)i_context.GetArg(typeof(double), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleSet_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleSet_impl(string i_name, double i_value);
		
        /// <summary>
        /// Handler for _PropertyDoubleGet. It reads the property name and returns one double.
        /// </summary>
        private static void Xml__PropertyDoubleGet_39(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            double out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleGet_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleGet_impl(string i_name, out double o_value);
		
        /// <summary>
        /// Handler for _PropertyStringSet. Index 0 is the property name and index 1 the value; both
        /// are strings, so only position separates them.
        /// </summary>
        private static void Xml__PropertyStringSet_40(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            string arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (string)i_context.GetArg(typeof(string), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringSet_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringSet_impl(string i_name, string i_value);
		
        /// <summary>
        /// Handler for _PropertyStringGet. It reads the property name and returns the string value,
        /// which may be null if the subclass assigns null.
        /// </summary>
        private static void Xml__PropertyStringGet_41(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            string out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringGet_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringGet_impl(string i_name, out string o_value);
		
        /// <summary>
        /// Handler for _PropertyBooleanSet. It reads the property name and a bool value and replies
        /// with no values.
        /// </summary>
        private static void Xml__PropertyBooleanSet_42(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            bool arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (bool)i_context.GetArg(typeof(bool), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyBooleanSet_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyBooleanSet_impl(string i_name, bool i_value);
		
        /// <summary>
        /// Handler for _PropertyBooleanGet. It reads the property name and returns one bool.
        /// </summary>
        private static void Xml__PropertyBooleanGet_43(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            bool out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyBooleanGet_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyBooleanGet_impl(string i_name, out bool o_value);
		
        /// <summary>
        /// Handler for _PropertyIntListEmpty. It reads the list name and replies with no values
        /// after the subclass clears that list.
        /// </summary>
        private static void Xml__PropertyIntListEmpty_44(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListEmpty_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListEmpty_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyIntListSize. It reads the list name and returns an int size, while
        /// the elements themselves are long.
        /// </summary>
        private static void Xml__PropertyIntListSize_45(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            int out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListSize_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListSize_impl(string i_name, out int o_size);
		
        /// <summary>
        /// Handler for _PropertyIntListGet. It reads the list name and an int index and returns the
        /// long element; the index goes to the subclass unchecked.
        /// </summary>
        private static void Xml__PropertyIntListGet_46(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            long out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListGet_impl(arg0, arg1, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListGet_impl(string i_name, int i_index, out long o_value);
		
        /// <summary>
        /// Handler for _PropertyIntListSet with three inputs: list name (index 0), int index (index
        /// 1) and long value (index 2). The element index and the value are unboxed to different
        /// types, int and long.
        /// </summary>
        private static void Xml__PropertyIntListSet_47(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            long arg2;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            arg2 = (long)i_context.GetArg(typeof(long), 2);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListSet_impl(arg0, arg1, arg2);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListSet_impl(string i_name, int i_index, long i_value);
		
        /// <summary>
        /// Handler for _PropertyIntListDelete. It reads the list name and the int index of the
        /// entry to remove.
        /// </summary>
        private static void Xml__PropertyIntListDelete_48(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListDelete_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListDelete_impl(string i_name, int i_index);
		
        /// <summary>
        /// Handler for _PropertyIntListAddHead. It reads the list name and the long value to place
        /// first.
        /// </summary>
        private static void Xml__PropertyIntListAddHead_49(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            long arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (long)i_context.GetArg(typeof(long), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListAddHead_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListAddHead_impl(string i_name, long i_value);
		
        /// <summary>
        /// Handler for _PropertyIntListAddTail. It has the same inputs as AddHead and calls the
        /// tail implementation.
        /// </summary>
        private static void Xml__PropertyIntListAddTail_50(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            long arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (long)i_context.GetArg(typeof(long), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListAddTail_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListAddTail_impl(string i_name, long i_value);
		
        /// <summary>
        /// Handler for _PropertyIntListPopHead. It reads only the list name; nothing is returned,
        /// so the removed value is not sent back.
        /// </summary>
        private static void Xml__PropertyIntListPopHead_51(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListPopHead_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListPopHead_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyIntListPopTail, the tail counterpart of PopHead, also returning no
        /// value.
        /// </summary>
        private static void Xml__PropertyIntListPopTail_52(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyIntListPopTail_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyIntListPopTail_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyDoubleListEmpty. It reads the list name and replies with no values.
        /// </summary>
        private static void Xml__PropertyDoubleListEmpty_53(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListEmpty_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListEmpty_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyDoubleListSize. It returns the size as int, like the int and string
        /// list size handlers.
        /// </summary>
        private static void Xml__PropertyDoubleListSize_54(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            int out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListSize_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListSize_impl(string i_name, out int o_size);
		
        /// <summary>
        /// Handler for _PropertyDoubleListGet. It reads the list name and int index and returns the
        /// double element.
        /// </summary>
        private static void Xml__PropertyDoubleListGet_55(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            double out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListGet_impl(arg0, arg1, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListGet_impl(string i_name, int i_index, out double o_value);
		
        /// <summary>
        /// Handler for _PropertyDoubleListSet. It reads the list name, int index and double value
        /// at indices 0, 1 and 2.
        /// </summary>
        private static void Xml__PropertyDoubleListSet_56(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            double arg2;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            arg2 = (double)i_context.GetArg(typeof(double), 2);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListSet_impl(arg0, arg1, arg2);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListSet_impl(string i_name, int i_index, double i_value);
		
        /// <summary>
        /// Handler for _PropertyDoubleListDelete. It reads the list name and the int index to
        /// remove.
        /// </summary>
        private static void Xml__PropertyDoubleListDelete_57(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListDelete_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListDelete_impl(string i_name, int i_index);
		
        /// <summary>
        /// Handler for _PropertyDoubleListAddHead. It reads the list name and a double to insert
        /// first.
        /// </summary>
        private static void Xml__PropertyDoubleListAddHead_58(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            double arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (double)i_context.GetArg(typeof(double), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListAddHead_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListAddHead_impl(string i_name, double i_value);
		
        /// <summary>
        /// Handler for _PropertyDoubleListAddTail. It reads the same inputs as AddHead and calls
        /// _PropertyDoubleListAddTail_impl.
        /// </summary>
        private static void Xml__PropertyDoubleListAddTail_59(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            double arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (double)i_context.GetArg(typeof(double), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListAddTail_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListAddTail_impl(string i_name, double i_value);
		
        /// <summary>
        /// Handler for _PropertyDoubleListPopHead. It reads the list name and returns nothing, so
        /// the removed double is not sent back.
        /// </summary>
        private static void Xml__PropertyDoubleListPopHead_60(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListPopHead_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListPopHead_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyDoubleListPopTail, the tail counterpart of PopHead.
        /// </summary>
        private static void Xml__PropertyDoubleListPopTail_61(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyDoubleListPopTail_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyDoubleListPopTail_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyStringListEmpty. It reads the list name and replies with no values.
        /// </summary>
        private static void Xml__PropertyStringListEmpty_62(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListEmpty_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListEmpty_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyStringListSize. It reads the list name and returns an int size.
        /// </summary>
        private static void Xml__PropertyStringListSize_63(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            int out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListSize_impl(arg0, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListSize_impl(string i_name, out int o_size);
		
        /// <summary>
        /// Handler for _PropertyStringListGet. It reads the list name and an int index and returns
        /// the string element.
        /// </summary>
        private static void Xml__PropertyStringListGet_64(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            string out0;
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListGet_impl(arg0, arg1, out out0);
            
            i_context.BeginResponse();
            i_context.AddRetval(out0);
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListGet_impl(string i_name, int i_index, out string o_value);
		
        /// <summary>
        /// Handler for _PropertyStringListSet. It reads the list name (string), index (int) and
        /// value (string) at indices 0, 1 and 2; the two strings differ only in position.
        /// </summary>
        private static void Xml__PropertyStringListSet_65(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            string arg2;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            arg2 = (string)i_context.GetArg(typeof(string), 2);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListSet_impl(arg0, arg1, arg2);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListSet_impl(string i_name, int i_index, string i_value);
		
        /// <summary>
        /// Handler for _PropertyStringListDelete. It reads the list name and the int index to
        /// remove.
        /// </summary>
        private static void Xml__PropertyStringListDelete_66(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            int arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (int)i_context.GetArg(typeof(int), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListDelete_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListDelete_impl(string i_name, int i_index);
		
        /// <summary>
        /// Handler for _PropertyStringListAddHead. Index 0 is the list name and index 1 the string
        /// to insert first.
        /// </summary>
        private static void Xml__PropertyStringListAddHead_67(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            string arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (string)i_context.GetArg(typeof(string), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListAddHead_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListAddHead_impl(string i_name, string i_value);
		
        /// <summary>
        /// Handler for _PropertyStringListAddTail. It has the same inputs as AddHead and calls the
        /// tail implementation.
        /// </summary>
        private static void Xml__PropertyStringListAddTail_68(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            string arg1;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            arg1 = (string)i_context.GetArg(typeof(string), 1);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListAddTail_impl(arg0, arg1);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListAddTail_impl(string i_name, string i_value);
		
        /// <summary>
        /// Handler for _PropertyStringListPopHead. It reads only the list name and returns nothing.
        /// </summary>
        private static void Xml__PropertyStringListPopHead_69(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListPopHead_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListPopHead_impl(string i_name);
		
        /// <summary>
        /// Handler for _PropertyStringListPopTail, the last registered handler and the tail
        /// counterpart of PopHead.
        /// </summary>
        private static void Xml__PropertyStringListPopTail_70(ServerObjectBase i_object, XmlRequestContext i_context)
        {
            using(new Lock(i_object))
            {
            string arg0;
            arg0 = (string)i_context.GetArg(typeof(string), 0);
            i_context.ReleaseArgs();
            
            ((XProtocolObjectSkeleton)i_object)._PropertyStringListPopTail_impl(arg0);
            
            i_context.BeginResponse();
            i_context.EndAndSendResponse();
                
            }
        }
		
        protected abstract void _PropertyStringListPopTail_impl(string i_name);
		
        /// <summary>
        /// Returns false for every request context without inspecting it, so no request is matched
        /// at this level.
        /// </summary>
        public override bool EventMatcher(XmlRequestContext i_context)
        {
            return false;
        }
        
        /// <summary>
        /// Builds a new ClassInfo on every read, with a fresh ArrayList, so no two reads share the
        /// subTypes list. It records two user-defined types at version 1,
        /// XProtocolObject.ClassVersion and XProtocolObject itself. The runtime type it names is
        /// valdelin.ct.XProtocolObject, not this skeleton.
        /// </summary>
        public static PackageManager.ClassInfo _classInfo 
        { 
            get
            {
                ArrayList subTypes = new ArrayList();
                // The version 1 here matches version="1" on the ClassVersion Struct in
                // kMetaSchema.
                subTypes.Add(new PackageManager.UserDefinedTypeVersion(@"XProtocolObject.ClassVersion", 1, false));
                subTypes.Add(new PackageManager.UserDefinedTypeVersion(@"XProtocolObject", 1, false));
                // The name "XProtocolObject" matches the nodeType attribute on the schema's root
                // Node.
                return new PackageManager.ClassInfo(null, typeof(valdelin.ct.XProtocolObject), @"XProtocolObject", 1, false, subTypes, @"");
            } 
        } 
            
    }
}
