using System;
using System.Threading;

// DO NOT EDIT! Automatically generated code.

namespace valdelin.clcs
{
    public partial class XProtocolObject : ClientObjectBase
    {
	#region Metaschema
	public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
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
        #endregion

        #region Factory
        public static XProtocolObject _Create(ITransactionContext i_context)
        {
            return (XProtocolObject)(i_context.CreateNewObject(typeof(XProtocolObject)));
        }
        public static XProtocolObject _Create(ITransactionContext i_context, Int64 i_objectId)
        {
            return (XProtocolObject)(i_context.CreateOrGetObject(typeof(XProtocolObject), i_objectId));
        }
        protected XProtocolObject(ITransactionContext i_context, Int64 i_objectId) :
            base(i_context, i_objectId)
        {
            init();
        }

        void init()
        {
        }

        #endregion

        #region Constants

        #endregion

        #region Enums and flags
        public enum eSerializationDepth
        {
            kShallow = 0, 
            kNode = 1, 
            kDeep = 2, 
            kPrefetch = 3, 
            kIdOnly = 4, 
            kInterfaceManager = 5, 
        }
        
        public enum eValidateMode
        {
            kDefaultValidation = 100, 
        }
        
        #endregion

        #region Struct types

        #endregion

        #region List types
      public class ObjectIdList : UdtList {
            public ObjectIdList()
                : base()
            {
            }
            new public Int64 this[Int32 i_index] { get { return (Int64)this.InnerList[i_index]; } set { this.InnerList[i_index] = value; } }
            new public Int32 Add(Int64 i_value) { return this.InnerList.Add(i_value); }
            new public void  Insert(Int32 i_index, Int64 i_value){  this.InnerList.Insert(i_index, i_value); }
            new public Int64 Get(Int32 i_index) { return (Int64)this.InnerList[i_index]; }
            new public Int64[] ToArray() { return (Int64[])(this.InnerList.ToArray(typeof(Int64))); }
            new public void CopyTo(Int64[] i_array) { this.InnerList.CopyTo(i_array); }
            new public void CopyTo(Int64[] i_array, Int32 i_start) { this.InnerList.CopyTo(i_array, i_start); }
            new public void CopyTo(Int32 i_from, Int64[] i_array, Int32 i_start, Int32 i_count) { this.InnerList.CopyTo(i_from, i_array, i_start, i_count); }
            new public void AddRange(Int64[] i_array) { this.InnerList.AddRange(i_array); }
            new public void InsertRange(Int32 i_index, Int64[] i_array) { this.InnerList.InsertRange(i_index, i_array); }
            public override System.Type ElementType { get { return typeof(Int64); } }
        }
      public class XmlList : UdtList {
            public XmlList()
                : base()
            {
            }
            new public string this[Int32 i_index] { get { return (string)this.InnerList[i_index]; } set { this.InnerList[i_index] = value; } }
            new public Int32 Add(string i_value) { return this.InnerList.Add(i_value); }
            new public void  Insert(Int32 i_index, string i_value){  this.InnerList.Insert(i_index, i_value); }
            new public string Get(Int32 i_index) { return (string)this.InnerList[i_index]; }
            new public string[] ToArray() { return (string[])(this.InnerList.ToArray(typeof(string))); }
            new public void CopyTo(string[] i_array) { this.InnerList.CopyTo(i_array); }
            new public void CopyTo(string[] i_array, Int32 i_start) { this.InnerList.CopyTo(i_array, i_start); }
            new public void CopyTo(Int32 i_from, string[] i_array, Int32 i_start, Int32 i_count) { this.InnerList.CopyTo(i_from, i_array, i_start, i_count); }
            new public void AddRange(string[] i_array) { this.InnerList.AddRange(i_array); }
            new public void InsertRange(Int32 i_index, string[] i_array) { this.InnerList.InsertRange(i_index, i_array); }
            public override System.Type ElementType { get { return typeof(string); } }
        }
        #endregion

        #region Property Implementations
        #endregion

        #region Method Implementations
        static internal Boolean ms_serverInstantiate = false;
        static internal Int32 ms_serverClassVersion = 1;
        public override void _GetXml (XProtocolObject.eSerializationDepth i_depth, Boolean i_forPersistentStorage, string o_xml, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetXml");
            t_request.AddArg(i_depth, typeof(XProtocolObject.eSerializationDepth), eArgumentDirection.kIn);
            t_request.AddBoolArg(i_forPersistentStorage, eArgumentDirection.kIn);
            t_request.AddStringArg(o_xml, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public override void _GetXml (XProtocolObject.eSerializationDepth i_depth, Boolean i_forPersistentStorage, ref string o_xml)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetXml(i_depth, i_forPersistentStorage, o_xml, t_callback.Callback);
            t_callback.WaitOne();
            
            o_xml = (string)t_callback[0];
        }

        public void _GetXml (out GenericCallback o_sync, XProtocolObject.eSerializationDepth i_depth, Boolean i_forPersistentStorage, string o_xml)
        {
            o_sync = new GenericCallback();
            _GetXml(i_depth, i_forPersistentStorage, o_xml, o_sync.Callback);
        }
        public void _GetXml(GenericCallback i_sync, ref string o_xml)
        {
            i_sync.WaitOne();
            o_xml = (string)i_sync[0];
        }
        public override void _SetXml (string i_xml, Boolean i_merge, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_SetXml");
            t_request.AddStringArg(i_xml, eArgumentDirection.kIn);
            t_request.AddBoolArg(i_merge, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public override void _SetXml (string i_xml, Boolean i_merge)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _SetXml(i_xml, i_merge, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _SetXml (out GenericCallback o_sync, string i_xml, Boolean i_merge)
        {
            o_sync = new GenericCallback();
            _SetXml(i_xml, i_merge, o_sync.Callback);
        }
        public void _SetXml(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public override void _ImportXml (string i_xml, Boolean i_merge, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_ImportXml");
            t_request.AddStringArg(i_xml, eArgumentDirection.kIn);
            t_request.AddBoolArg(i_merge, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public override void _ImportXml (string i_xml, Boolean i_merge)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _ImportXml(i_xml, i_merge, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _ImportXml (out GenericCallback o_sync, string i_xml, Boolean i_merge)
        {
            o_sync = new GenericCallback();
            _ImportXml(i_xml, i_merge, o_sync.Callback);
        }
        public void _ImportXml(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        protected override void _Disposed (ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_Disposed");
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        protected override void _Disposed ()
        {
            GenericCallback t_callback = new GenericCallback();
            
            _Disposed(t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _Disposed (out GenericCallback o_sync)
        {
            o_sync = new GenericCallback();
            _Disposed(o_sync.Callback);
        }
        public void _Disposed(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _GetObjectListXml (string i_listName, XProtocolObject.eSerializationDepth i_depth, Boolean i_forPersistentStorage, string o_xml, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetObjectListXml");
            t_request.AddStringArg(i_listName, eArgumentDirection.kIn);
            t_request.AddArg(i_depth, typeof(XProtocolObject.eSerializationDepth), eArgumentDirection.kIn);
            t_request.AddBoolArg(i_forPersistentStorage, eArgumentDirection.kIn);
            t_request.AddStringArg(o_xml, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _GetObjectListXml (string i_listName, XProtocolObject.eSerializationDepth i_depth, Boolean i_forPersistentStorage, ref string o_xml)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetObjectListXml(i_listName, i_depth, i_forPersistentStorage, o_xml, t_callback.Callback);
            t_callback.WaitOne();
            
            o_xml = (string)t_callback[0];
        }

        public void _GetObjectListXml (out GenericCallback o_sync, string i_listName, XProtocolObject.eSerializationDepth i_depth, Boolean i_forPersistentStorage, string o_xml)
        {
            o_sync = new GenericCallback();
            _GetObjectListXml(i_listName, i_depth, i_forPersistentStorage, o_xml, o_sync.Callback);
        }
        public void _GetObjectListXml(GenericCallback i_sync, ref string o_xml)
        {
            i_sync.WaitOne();
            o_xml = (string)i_sync[0];
        }
        public void _SetObjectListXml (string i_listName, string i_xml, Boolean i_merge, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_SetObjectListXml");
            t_request.AddStringArg(i_listName, eArgumentDirection.kIn);
            t_request.AddStringArg(i_xml, eArgumentDirection.kIn);
            t_request.AddBoolArg(i_merge, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _SetObjectListXml (string i_listName, string i_xml, Boolean i_merge)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _SetObjectListXml(i_listName, i_xml, i_merge, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _SetObjectListXml (out GenericCallback o_sync, string i_listName, string i_xml, Boolean i_merge)
        {
            o_sync = new GenericCallback();
            _SetObjectListXml(i_listName, i_xml, i_merge, o_sync.Callback);
        }
        public void _SetObjectListXml(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        internal override void _GetManagedDataXml (Boolean i_isDeep, string o_xml, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetManagedDataXml");
            t_request.AddBoolArg(i_isDeep, eArgumentDirection.kIn);
            t_request.AddStringArg(o_xml, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        internal override void _GetManagedDataXml (Boolean i_isDeep, ref string o_xml)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetManagedDataXml(i_isDeep, o_xml, t_callback.Callback);
            t_callback.WaitOne();
            
            o_xml = (string)t_callback[0];
        }

        public void _GetManagedDataXml (out GenericCallback o_sync, Boolean i_isDeep, string o_xml)
        {
            o_sync = new GenericCallback();
            _GetManagedDataXml(i_isDeep, o_xml, o_sync.Callback);
        }
        public void _GetManagedDataXml(GenericCallback i_sync, ref string o_xml)
        {
            i_sync.WaitOne();
            o_xml = (string)i_sync[0];
        }
        internal override void _SetManagedDataXml (string i_xml, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_SetManagedDataXml");
            t_request.AddStringArg(i_xml, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        internal override void _SetManagedDataXml (string i_xml)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _SetManagedDataXml(i_xml, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _SetManagedDataXml (out GenericCallback o_sync, string i_xml)
        {
            o_sync = new GenericCallback();
            _SetManagedDataXml(i_xml, o_sync.Callback);
        }
        public void _SetManagedDataXml(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        internal override void _GetInstantiationXml (string i_typeName, string o_xml, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetInstantiationXml");
            t_request.AddStringArg(i_typeName, eArgumentDirection.kIn);
            t_request.AddStringArg(o_xml, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null, true);
        }
        internal override void _GetInstantiationXml (string i_typeName, ref string o_xml)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetInstantiationXml(i_typeName, o_xml, t_callback.Callback);
            t_callback.WaitOne();
            
            o_xml = (string)t_callback[0];
        }

        public void _GetInstantiationXml (out GenericCallback o_sync, string i_typeName, string o_xml)
        {
            o_sync = new GenericCallback();
            _GetInstantiationXml(i_typeName, o_xml, o_sync.Callback);
        }
        public void _GetInstantiationXml(GenericCallback i_sync, ref string o_xml)
        {
            i_sync.WaitOne();
            o_xml = (string)i_sync[0];
        }
        internal override void _AppendListMember (string i_listName, string i_objecType, Int64 i_clientObjectId, string i_xml, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_AppendListMember");
            t_request.AddStringArg(i_listName, eArgumentDirection.kIn);
            t_request.AddStringArg(i_objecType, eArgumentDirection.kIn);
            t_request.AddInt64Arg(i_clientObjectId, eArgumentDirection.kIn);
            t_request.AddStringArg(i_xml, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        internal override void _AppendListMember (string i_listName, string i_objecType, Int64 i_clientObjectId, string i_xml)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _AppendListMember(i_listName, i_objecType, i_clientObjectId, i_xml, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _AppendListMember (out GenericCallback o_sync, string i_listName, string i_objecType, Int64 i_clientObjectId, string i_xml)
        {
            o_sync = new GenericCallback();
            _AppendListMember(i_listName, i_objecType, i_clientObjectId, i_xml, o_sync.Callback);
        }
        public void _AppendListMember(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        internal override void _DeleteListMember (string i_listName, Int64 i_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_DeleteListMember");
            t_request.AddStringArg(i_listName, eArgumentDirection.kIn);
            t_request.AddInt64Arg(i_id, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        internal override void _DeleteListMember (string i_listName, Int64 i_id)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _DeleteListMember(i_listName, i_id, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _DeleteListMember (out GenericCallback o_sync, string i_listName, Int64 i_id)
        {
            o_sync = new GenericCallback();
            _DeleteListMember(i_listName, i_id, o_sync.Callback);
        }
        public void _DeleteListMember(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        internal override void _PrefetchListMembers (string i_listName, XProtocolObject.ObjectIdList i_idList, XProtocolObject.XmlList o_xmlList, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PrefetchListMembers");
            t_request.AddStringArg(i_listName, eArgumentDirection.kIn);
            t_request.AddArg(i_idList, typeof(XProtocolObject.ObjectIdList), eArgumentDirection.kIn);
            t_request.AddArg(o_xmlList, typeof(XProtocolObject.XmlList), eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        internal override void _PrefetchListMembers (string i_listName, XProtocolObject.ObjectIdList i_idList, ref XProtocolObject.XmlList o_xmlList)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PrefetchListMembers(i_listName, i_idList, o_xmlList, t_callback.Callback);
            t_callback.WaitOne();
            
            o_xmlList = (XProtocolObject.XmlList)t_callback[0];
        }

        public void _PrefetchListMembers (out GenericCallback o_sync, string i_listName, XProtocolObject.ObjectIdList i_idList, XProtocolObject.XmlList o_xmlList)
        {
            o_sync = new GenericCallback();
            _PrefetchListMembers(i_listName, i_idList, o_xmlList, o_sync.Callback);
        }
        public void _PrefetchListMembers(GenericCallback i_sync, ref XProtocolObject.XmlList o_xmlList)
        {
            i_sync.WaitOne();
            o_xmlList = (XProtocolObject.XmlList)i_sync[0];
        }
        public void _GetClassVersionList (XProtocolObject.ClassVersionList o_versionList, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetClassVersionList");
            t_request.AddArg(o_versionList, typeof(XProtocolObject.ClassVersionList), eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _GetClassVersionList (ref XProtocolObject.ClassVersionList o_versionList)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetClassVersionList(o_versionList, t_callback.Callback);
            t_callback.WaitOne();
            
            o_versionList = (XProtocolObject.ClassVersionList)t_callback[0];
        }

        public void _GetClassVersionList (out GenericCallback o_sync, XProtocolObject.ClassVersionList o_versionList)
        {
            o_sync = new GenericCallback();
            _GetClassVersionList(o_versionList, o_sync.Callback);
        }
        public void _GetClassVersionList(GenericCallback i_sync, ref XProtocolObject.ClassVersionList o_versionList)
        {
            i_sync.WaitOne();
            o_versionList = (XProtocolObject.ClassVersionList)i_sync[0];
        }
        public void _GetNewObjectIdRange (Int64 o_start, Int64 o_count, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetNewObjectIdRange");
            t_request.AddInt64Arg(o_start, eArgumentDirection.kOut);
            t_request.AddInt64Arg(o_count, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _GetNewObjectIdRange (ref Int64 o_start, ref Int64 o_count)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetNewObjectIdRange(o_start, o_count, t_callback.Callback);
            t_callback.WaitOne();
            
            o_start = (Int64)t_callback[0]; o_count = (Int64)t_callback[1]; 
        }
        public void _GetNewObjectIdRange (out GenericCallback o_sync, Int64 o_start, Int64 o_count)
        {
            o_sync = new GenericCallback();
            _GetNewObjectIdRange(o_start, o_count, o_sync.Callback);
        }
        public void _GetNewObjectIdRange(GenericCallback i_sync, ref Int64 o_start, ref Int64 o_count)
        {
            i_sync.WaitOne();
            o_start = (Int64)i_sync[0];
            o_count = (Int64)i_sync[1];
        }
        public override void _GetCorbaIor (string o_ior, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetCorbaIor");
            t_request.AddStringArg(o_ior, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public override void _GetCorbaIor (ref string o_ior)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetCorbaIor(o_ior, t_callback.Callback);
            t_callback.WaitOne();
            
            o_ior = (string)t_callback[0];
        }

        public void _GetCorbaIor (out GenericCallback o_sync, string o_ior)
        {
            o_sync = new GenericCallback();
            _GetCorbaIor(o_ior, o_sync.Callback);
        }
        public void _GetCorbaIor(GenericCallback i_sync, ref string o_ior)
        {
            i_sync.WaitOne();
            o_ior = (string)i_sync[0];
        }
        public override void _Validate (XProtocolObject.eValidateMode i_mode, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_Validate");
            t_request.AddArg(i_mode, typeof(XProtocolObject.eValidateMode), eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public override void _Validate (XProtocolObject.eValidateMode i_mode)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _Validate(i_mode, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _Validate (out GenericCallback o_sync, XProtocolObject.eValidateMode i_mode)
        {
            o_sync = new GenericCallback();
            _Validate(i_mode, o_sync.Callback);
        }
        public void _Validate(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _CreateFileTransferContext (Int64 o_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_CreateFileTransferContext");
            t_request.AddInt64Arg(o_id, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _CreateFileTransferContext (ref Int64 o_id)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _CreateFileTransferContext(o_id, t_callback.Callback);
            t_callback.WaitOne();
            
            o_id = (Int64)t_callback[0];
        }

        public void _CreateFileTransferContext (out GenericCallback o_sync, Int64 o_id)
        {
            o_sync = new GenericCallback();
            _CreateFileTransferContext(o_id, o_sync.Callback);
        }
        public void _CreateFileTransferContext(GenericCallback i_sync, ref Int64 o_id)
        {
            i_sync.WaitOne();
            o_id = (Int64)i_sync[0];
        }
        public void _WriteFileBlock (Int64 i_id, byte[] i_data, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_WriteFileBlock");
            t_request.AddInt64Arg(i_id, eArgumentDirection.kIn);
            t_request.AddOctetsArg(i_data, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _WriteFileBlock (Int64 i_id, byte[] i_data)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _WriteFileBlock(i_id, i_data, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _WriteFileBlock (out GenericCallback o_sync, Int64 i_id, byte[] i_data)
        {
            o_sync = new GenericCallback();
            _WriteFileBlock(i_id, i_data, o_sync.Callback);
        }
        public void _WriteFileBlock(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _ReadFileBlock (Int64 i_id, Int32 i_maxBytes, byte[] o_data, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_ReadFileBlock");
            t_request.AddInt64Arg(i_id, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_maxBytes, eArgumentDirection.kIn);
            t_request.AddOctetsArg(o_data, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _ReadFileBlock (Int64 i_id, Int32 i_maxBytes, ref byte[] o_data)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _ReadFileBlock(i_id, i_maxBytes, o_data, t_callback.Callback);
            t_callback.WaitOne();
            
            o_data = (byte[])t_callback[0];
        }

        public void _ReadFileBlock (out GenericCallback o_sync, Int64 i_id, Int32 i_maxBytes, byte[] o_data)
        {
            o_sync = new GenericCallback();
            _ReadFileBlock(i_id, i_maxBytes, o_data, o_sync.Callback);
        }
        public void _ReadFileBlock(GenericCallback i_sync, ref byte[] o_data)
        {
            i_sync.WaitOne();
            o_data = (byte[])i_sync[0];
        }
        public void _CloseFileTransferContext (Int64 i_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_CloseFileTransferContext");
            t_request.AddInt64Arg(i_id, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _CloseFileTransferContext (Int64 i_id)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _CloseFileTransferContext(i_id, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _CloseFileTransferContext (out GenericCallback o_sync, Int64 i_id)
        {
            o_sync = new GenericCallback();
            _CloseFileTransferContext(i_id, o_sync.Callback);
        }
        public void _CloseFileTransferContext(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        internal override void _WriteLock (Int32 i_timeout, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_WriteLock");
            t_request.AddInt32Arg(i_timeout, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        internal override void _WriteLock (Int32 i_timeout)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _WriteLock(i_timeout, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _WriteLock (out GenericCallback o_sync, Int32 i_timeout)
        {
            o_sync = new GenericCallback();
            _WriteLock(i_timeout, o_sync.Callback);
        }
        public void _WriteLock(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _GetThisId (Int64 o_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetThisId");
            t_request.AddInt64Arg(o_id, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _GetThisId (ref Int64 o_id)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetThisId(o_id, t_callback.Callback);
            t_callback.WaitOne();
            
            o_id = (Int64)t_callback[0];
        }

        public void _GetThisId (out GenericCallback o_sync, Int64 o_id)
        {
            o_sync = new GenericCallback();
            _GetThisId(o_id, o_sync.Callback);
        }
        public void _GetThisId(GenericCallback i_sync, ref Int64 o_id)
        {
            i_sync.WaitOne();
            o_id = (Int64)i_sync[0];
        }
        public void _GetPropertyObjectId (string i_name, Int64 o_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetPropertyObjectId");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt64Arg(o_id, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _GetPropertyObjectId (string i_name, ref Int64 o_id)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetPropertyObjectId(i_name, o_id, t_callback.Callback);
            t_callback.WaitOne();
            
            o_id = (Int64)t_callback[0];
        }

        public void _GetPropertyObjectId (out GenericCallback o_sync, string i_name, Int64 o_id)
        {
            o_sync = new GenericCallback();
            _GetPropertyObjectId(i_name, o_id, o_sync.Callback);
        }
        public void _GetPropertyObjectId(GenericCallback i_sync, ref Int64 o_id)
        {
            i_sync.WaitOne();
            o_id = (Int64)i_sync[0];
        }
        public void _GetPropertyObjectIdAndType (string i_name, Int64 o_id, string o_type, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_GetPropertyObjectIdAndType");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt64Arg(o_id, eArgumentDirection.kOut);
            t_request.AddStringArg(o_type, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _GetPropertyObjectIdAndType (string i_name, ref Int64 o_id, ref string o_type)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _GetPropertyObjectIdAndType(i_name, o_id, o_type, t_callback.Callback);
            t_callback.WaitOne();
            
            o_id = (Int64)t_callback[0]; o_type = (string)t_callback[1]; 
        }
        public void _GetPropertyObjectIdAndType (out GenericCallback o_sync, string i_name, Int64 o_id, string o_type)
        {
            o_sync = new GenericCallback();
            _GetPropertyObjectIdAndType(i_name, o_id, o_type, o_sync.Callback);
        }
        public void _GetPropertyObjectIdAndType(GenericCallback i_sync, ref Int64 o_id, ref string o_type)
        {
            i_sync.WaitOne();
            o_id = (Int64)i_sync[0];
            o_type = (string)i_sync[1];
        }
        public void _PropertyNodeInstantiate (string i_name, string i_type, Int64 o_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeInstantiate");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddStringArg(i_type, eArgumentDirection.kIn);
            t_request.AddInt64Arg(o_id, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeInstantiate (string i_name, string i_type, ref Int64 o_id)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeInstantiate(i_name, i_type, o_id, t_callback.Callback);
            t_callback.WaitOne();
            
            o_id = (Int64)t_callback[0];
        }

        public void _PropertyNodeInstantiate (out GenericCallback o_sync, string i_name, string i_type, Int64 o_id)
        {
            o_sync = new GenericCallback();
            _PropertyNodeInstantiate(i_name, i_type, o_id, o_sync.Callback);
        }
        public void _PropertyNodeInstantiate(GenericCallback i_sync, ref Int64 o_id)
        {
            i_sync.WaitOne();
            o_id = (Int64)i_sync[0];
        }
        public void _PropertyNodeBind (string i_name, Int64 i_id, string o_type, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeBind");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt64Arg(i_id, eArgumentDirection.kIn);
            t_request.AddStringArg(o_type, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeBind (string i_name, Int64 i_id, ref string o_type)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeBind(i_name, i_id, o_type, t_callback.Callback);
            t_callback.WaitOne();
            
            o_type = (string)t_callback[0];
        }

        public void _PropertyNodeBind (out GenericCallback o_sync, string i_name, Int64 i_id, string o_type)
        {
            o_sync = new GenericCallback();
            _PropertyNodeBind(i_name, i_id, o_type, o_sync.Callback);
        }
        public void _PropertyNodeBind(GenericCallback i_sync, ref string o_type)
        {
            i_sync.WaitOne();
            o_type = (string)i_sync[0];
        }
        public void _PropertyNodeCharacterizationData (string i_name, string o_type, Int64 o_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeCharacterizationData");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddStringArg(o_type, eArgumentDirection.kOut);
            t_request.AddInt64Arg(o_id, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeCharacterizationData (string i_name, ref string o_type, ref Int64 o_id)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeCharacterizationData(i_name, o_type, o_id, t_callback.Callback);
            t_callback.WaitOne();
            
            o_type = (string)t_callback[0]; o_id = (Int64)t_callback[1]; 
        }
        public void _PropertyNodeCharacterizationData (out GenericCallback o_sync, string i_name, string o_type, Int64 o_id)
        {
            o_sync = new GenericCallback();
            _PropertyNodeCharacterizationData(i_name, o_type, o_id, o_sync.Callback);
        }
        public void _PropertyNodeCharacterizationData(GenericCallback i_sync, ref string o_type, ref Int64 o_id)
        {
            i_sync.WaitOne();
            o_type = (string)i_sync[0];
            o_id = (Int64)i_sync[1];
        }
        public void _PropertyNodeListEmpty (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeListEmpty");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeListEmpty (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeListEmpty(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyNodeListEmpty (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyNodeListEmpty(i_name, o_sync.Callback);
        }
        public void _PropertyNodeListEmpty(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyNodeListSize (string i_name, Int32 o_size, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeListSize");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(o_size, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeListSize (string i_name, ref Int32 o_size)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeListSize(i_name, o_size, t_callback.Callback);
            t_callback.WaitOne();
            
            o_size = (Int32)t_callback[0];
        }

        public void _PropertyNodeListSize (out GenericCallback o_sync, string i_name, Int32 o_size)
        {
            o_sync = new GenericCallback();
            _PropertyNodeListSize(i_name, o_size, o_sync.Callback);
        }
        public void _PropertyNodeListSize(GenericCallback i_sync, ref Int32 o_size)
        {
            i_sync.WaitOne();
            o_size = (Int32)i_sync[0];
        }
        public void _PropertyNodeListDelete (string i_name, Int32 i_index, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeListDelete");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeListDelete (string i_name, Int32 i_index)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeListDelete(i_name, i_index, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyNodeListDelete (out GenericCallback o_sync, string i_name, Int32 i_index)
        {
            o_sync = new GenericCallback();
            _PropertyNodeListDelete(i_name, i_index, o_sync.Callback);
        }
        public void _PropertyNodeListDelete(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyNodeListPopHead (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeListPopHead");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeListPopHead (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeListPopHead(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyNodeListPopHead (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyNodeListPopHead(i_name, o_sync.Callback);
        }
        public void _PropertyNodeListPopHead(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyNodeListPopTail (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeListPopTail");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeListPopTail (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeListPopTail(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyNodeListPopTail (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyNodeListPopTail(i_name, o_sync.Callback);
        }
        public void _PropertyNodeListPopTail(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyNodeListAddHead (string i_name, string i_type, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeListAddHead");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddStringArg(i_type, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeListAddHead (string i_name, string i_type)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeListAddHead(i_name, i_type, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyNodeListAddHead (out GenericCallback o_sync, string i_name, string i_type)
        {
            o_sync = new GenericCallback();
            _PropertyNodeListAddHead(i_name, i_type, o_sync.Callback);
        }
        public void _PropertyNodeListAddHead(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyNodeListAddTail (string i_name, string i_type, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeListAddTail");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddStringArg(i_type, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeListAddTail (string i_name, string i_type)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeListAddTail(i_name, i_type, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyNodeListAddTail (out GenericCallback o_sync, string i_name, string i_type)
        {
            o_sync = new GenericCallback();
            _PropertyNodeListAddTail(i_name, i_type, o_sync.Callback);
        }
        public void _PropertyNodeListAddTail(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyNodeListGet (string i_name, Int32 i_index, string o_type, Int64 o_id, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyNodeListGet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.AddStringArg(o_type, eArgumentDirection.kOut);
            t_request.AddInt64Arg(o_id, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyNodeListGet (string i_name, Int32 i_index, ref string o_type, ref Int64 o_id)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyNodeListGet(i_name, i_index, o_type, o_id, t_callback.Callback);
            t_callback.WaitOne();
            
            o_type = (string)t_callback[0]; o_id = (Int64)t_callback[1]; 
        }
        public void _PropertyNodeListGet (out GenericCallback o_sync, string i_name, Int32 i_index, string o_type, Int64 o_id)
        {
            o_sync = new GenericCallback();
            _PropertyNodeListGet(i_name, i_index, o_type, o_id, o_sync.Callback);
        }
        public void _PropertyNodeListGet(GenericCallback i_sync, ref string o_type, ref Int64 o_id)
        {
            i_sync.WaitOne();
            o_type = (string)i_sync[0];
            o_id = (Int64)i_sync[1];
        }
        public void _PropertyIntSet (string i_name, Int64 i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntSet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt64Arg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntSet (string i_name, Int64 i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntSet(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyIntSet (out GenericCallback o_sync, string i_name, Int64 i_value)
        {
            o_sync = new GenericCallback();
            _PropertyIntSet(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyIntSet(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyIntGet (string i_name, Int64 o_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntGet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt64Arg(o_value, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntGet (string i_name, ref Int64 o_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntGet(i_name, o_value, t_callback.Callback);
            t_callback.WaitOne();
            
            o_value = (Int64)t_callback[0];
        }

        public void _PropertyIntGet (out GenericCallback o_sync, string i_name, Int64 o_value)
        {
            o_sync = new GenericCallback();
            _PropertyIntGet(i_name, o_value, o_sync.Callback);
        }
        public void _PropertyIntGet(GenericCallback i_sync, ref Int64 o_value)
        {
            i_sync.WaitOne();
            o_value = (Int64)i_sync[0];
        }
        public void _PropertyDoubleSet (string i_name, double i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleSet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddDoubleArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleSet (string i_name, double i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleSet(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyDoubleSet (out GenericCallback o_sync, string i_name, double i_value)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleSet(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyDoubleSet(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyDoubleGet (string i_name, double o_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleGet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddDoubleArg(o_value, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleGet (string i_name, ref double o_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleGet(i_name, o_value, t_callback.Callback);
            t_callback.WaitOne();
            
            o_value = (double)t_callback[0];
        }

        public void _PropertyDoubleGet (out GenericCallback o_sync, string i_name, double o_value)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleGet(i_name, o_value, o_sync.Callback);
        }
        public void _PropertyDoubleGet(GenericCallback i_sync, ref double o_value)
        {
            i_sync.WaitOne();
            o_value = (double)i_sync[0];
        }
        public void _PropertyStringSet (string i_name, string i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringSet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddStringArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringSet (string i_name, string i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringSet(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyStringSet (out GenericCallback o_sync, string i_name, string i_value)
        {
            o_sync = new GenericCallback();
            _PropertyStringSet(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyStringSet(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyStringGet (string i_name, string o_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringGet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddStringArg(o_value, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringGet (string i_name, ref string o_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringGet(i_name, o_value, t_callback.Callback);
            t_callback.WaitOne();
            
            o_value = (string)t_callback[0];
        }

        public void _PropertyStringGet (out GenericCallback o_sync, string i_name, string o_value)
        {
            o_sync = new GenericCallback();
            _PropertyStringGet(i_name, o_value, o_sync.Callback);
        }
        public void _PropertyStringGet(GenericCallback i_sync, ref string o_value)
        {
            i_sync.WaitOne();
            o_value = (string)i_sync[0];
        }
        public void _PropertyBooleanSet (string i_name, Boolean i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyBooleanSet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddBoolArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyBooleanSet (string i_name, Boolean i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyBooleanSet(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyBooleanSet (out GenericCallback o_sync, string i_name, Boolean i_value)
        {
            o_sync = new GenericCallback();
            _PropertyBooleanSet(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyBooleanSet(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyBooleanGet (string i_name, Boolean o_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyBooleanGet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddBoolArg(o_value, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyBooleanGet (string i_name, ref Boolean o_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyBooleanGet(i_name, o_value, t_callback.Callback);
            t_callback.WaitOne();
            
            o_value = (Boolean)t_callback[0];
        }

        public void _PropertyBooleanGet (out GenericCallback o_sync, string i_name, Boolean o_value)
        {
            o_sync = new GenericCallback();
            _PropertyBooleanGet(i_name, o_value, o_sync.Callback);
        }
        public void _PropertyBooleanGet(GenericCallback i_sync, ref Boolean o_value)
        {
            i_sync.WaitOne();
            o_value = (Boolean)i_sync[0];
        }
        public void _PropertyIntListEmpty (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListEmpty");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListEmpty (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListEmpty(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyIntListEmpty (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyIntListEmpty(i_name, o_sync.Callback);
        }
        public void _PropertyIntListEmpty(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyIntListSize (string i_name, Int32 o_size, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListSize");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(o_size, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListSize (string i_name, ref Int32 o_size)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListSize(i_name, o_size, t_callback.Callback);
            t_callback.WaitOne();
            
            o_size = (Int32)t_callback[0];
        }

        public void _PropertyIntListSize (out GenericCallback o_sync, string i_name, Int32 o_size)
        {
            o_sync = new GenericCallback();
            _PropertyIntListSize(i_name, o_size, o_sync.Callback);
        }
        public void _PropertyIntListSize(GenericCallback i_sync, ref Int32 o_size)
        {
            i_sync.WaitOne();
            o_size = (Int32)i_sync[0];
        }
        public void _PropertyIntListGet (string i_name, Int32 i_index, Int64 o_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListGet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.AddInt64Arg(o_value, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListGet (string i_name, Int32 i_index, ref Int64 o_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListGet(i_name, i_index, o_value, t_callback.Callback);
            t_callback.WaitOne();
            
            o_value = (Int64)t_callback[0];
        }

        public void _PropertyIntListGet (out GenericCallback o_sync, string i_name, Int32 i_index, Int64 o_value)
        {
            o_sync = new GenericCallback();
            _PropertyIntListGet(i_name, i_index, o_value, o_sync.Callback);
        }
        public void _PropertyIntListGet(GenericCallback i_sync, ref Int64 o_value)
        {
            i_sync.WaitOne();
            o_value = (Int64)i_sync[0];
        }
        public void _PropertyIntListSet (string i_name, Int32 i_index, Int64 i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListSet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.AddInt64Arg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListSet (string i_name, Int32 i_index, Int64 i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListSet(i_name, i_index, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyIntListSet (out GenericCallback o_sync, string i_name, Int32 i_index, Int64 i_value)
        {
            o_sync = new GenericCallback();
            _PropertyIntListSet(i_name, i_index, i_value, o_sync.Callback);
        }
        public void _PropertyIntListSet(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyIntListDelete (string i_name, Int32 i_index, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListDelete");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListDelete (string i_name, Int32 i_index)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListDelete(i_name, i_index, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyIntListDelete (out GenericCallback o_sync, string i_name, Int32 i_index)
        {
            o_sync = new GenericCallback();
            _PropertyIntListDelete(i_name, i_index, o_sync.Callback);
        }
        public void _PropertyIntListDelete(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyIntListAddHead (string i_name, Int64 i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListAddHead");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt64Arg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListAddHead (string i_name, Int64 i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListAddHead(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyIntListAddHead (out GenericCallback o_sync, string i_name, Int64 i_value)
        {
            o_sync = new GenericCallback();
            _PropertyIntListAddHead(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyIntListAddHead(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyIntListAddTail (string i_name, Int64 i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListAddTail");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt64Arg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListAddTail (string i_name, Int64 i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListAddTail(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyIntListAddTail (out GenericCallback o_sync, string i_name, Int64 i_value)
        {
            o_sync = new GenericCallback();
            _PropertyIntListAddTail(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyIntListAddTail(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyIntListPopHead (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListPopHead");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListPopHead (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListPopHead(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyIntListPopHead (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyIntListPopHead(i_name, o_sync.Callback);
        }
        public void _PropertyIntListPopHead(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyIntListPopTail (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyIntListPopTail");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyIntListPopTail (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyIntListPopTail(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyIntListPopTail (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyIntListPopTail(i_name, o_sync.Callback);
        }
        public void _PropertyIntListPopTail(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyDoubleListEmpty (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListEmpty");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListEmpty (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListEmpty(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyDoubleListEmpty (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListEmpty(i_name, o_sync.Callback);
        }
        public void _PropertyDoubleListEmpty(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyDoubleListSize (string i_name, Int32 o_size, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListSize");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(o_size, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListSize (string i_name, ref Int32 o_size)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListSize(i_name, o_size, t_callback.Callback);
            t_callback.WaitOne();
            
            o_size = (Int32)t_callback[0];
        }

        public void _PropertyDoubleListSize (out GenericCallback o_sync, string i_name, Int32 o_size)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListSize(i_name, o_size, o_sync.Callback);
        }
        public void _PropertyDoubleListSize(GenericCallback i_sync, ref Int32 o_size)
        {
            i_sync.WaitOne();
            o_size = (Int32)i_sync[0];
        }
        public void _PropertyDoubleListGet (string i_name, Int32 i_index, double o_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListGet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.AddDoubleArg(o_value, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListGet (string i_name, Int32 i_index, ref double o_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListGet(i_name, i_index, o_value, t_callback.Callback);
            t_callback.WaitOne();
            
            o_value = (double)t_callback[0];
        }

        public void _PropertyDoubleListGet (out GenericCallback o_sync, string i_name, Int32 i_index, double o_value)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListGet(i_name, i_index, o_value, o_sync.Callback);
        }
        public void _PropertyDoubleListGet(GenericCallback i_sync, ref double o_value)
        {
            i_sync.WaitOne();
            o_value = (double)i_sync[0];
        }
        public void _PropertyDoubleListSet (string i_name, Int32 i_index, double i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListSet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.AddDoubleArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListSet (string i_name, Int32 i_index, double i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListSet(i_name, i_index, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyDoubleListSet (out GenericCallback o_sync, string i_name, Int32 i_index, double i_value)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListSet(i_name, i_index, i_value, o_sync.Callback);
        }
        public void _PropertyDoubleListSet(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyDoubleListDelete (string i_name, Int32 i_index, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListDelete");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListDelete (string i_name, Int32 i_index)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListDelete(i_name, i_index, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyDoubleListDelete (out GenericCallback o_sync, string i_name, Int32 i_index)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListDelete(i_name, i_index, o_sync.Callback);
        }
        public void _PropertyDoubleListDelete(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyDoubleListAddHead (string i_name, double i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListAddHead");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddDoubleArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListAddHead (string i_name, double i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListAddHead(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyDoubleListAddHead (out GenericCallback o_sync, string i_name, double i_value)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListAddHead(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyDoubleListAddHead(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyDoubleListAddTail (string i_name, double i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListAddTail");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddDoubleArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListAddTail (string i_name, double i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListAddTail(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyDoubleListAddTail (out GenericCallback o_sync, string i_name, double i_value)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListAddTail(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyDoubleListAddTail(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyDoubleListPopHead (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListPopHead");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListPopHead (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListPopHead(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyDoubleListPopHead (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListPopHead(i_name, o_sync.Callback);
        }
        public void _PropertyDoubleListPopHead(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyDoubleListPopTail (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyDoubleListPopTail");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyDoubleListPopTail (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyDoubleListPopTail(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyDoubleListPopTail (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyDoubleListPopTail(i_name, o_sync.Callback);
        }
        public void _PropertyDoubleListPopTail(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyStringListEmpty (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListEmpty");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListEmpty (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListEmpty(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyStringListEmpty (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyStringListEmpty(i_name, o_sync.Callback);
        }
        public void _PropertyStringListEmpty(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyStringListSize (string i_name, Int32 o_size, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListSize");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(o_size, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListSize (string i_name, ref Int32 o_size)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListSize(i_name, o_size, t_callback.Callback);
            t_callback.WaitOne();
            
            o_size = (Int32)t_callback[0];
        }

        public void _PropertyStringListSize (out GenericCallback o_sync, string i_name, Int32 o_size)
        {
            o_sync = new GenericCallback();
            _PropertyStringListSize(i_name, o_size, o_sync.Callback);
        }
        public void _PropertyStringListSize(GenericCallback i_sync, ref Int32 o_size)
        {
            i_sync.WaitOne();
            o_size = (Int32)i_sync[0];
        }
        public void _PropertyStringListGet (string i_name, Int32 i_index, string o_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListGet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.AddStringArg(o_value, eArgumentDirection.kOut);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListGet (string i_name, Int32 i_index, ref string o_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListGet(i_name, i_index, o_value, t_callback.Callback);
            t_callback.WaitOne();
            
            o_value = (string)t_callback[0];
        }

        public void _PropertyStringListGet (out GenericCallback o_sync, string i_name, Int32 i_index, string o_value)
        {
            o_sync = new GenericCallback();
            _PropertyStringListGet(i_name, i_index, o_value, o_sync.Callback);
        }
        public void _PropertyStringListGet(GenericCallback i_sync, ref string o_value)
        {
            i_sync.WaitOne();
            o_value = (string)i_sync[0];
        }
        public void _PropertyStringListSet (string i_name, Int32 i_index, string i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListSet");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.AddStringArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListSet (string i_name, Int32 i_index, string i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListSet(i_name, i_index, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyStringListSet (out GenericCallback o_sync, string i_name, Int32 i_index, string i_value)
        {
            o_sync = new GenericCallback();
            _PropertyStringListSet(i_name, i_index, i_value, o_sync.Callback);
        }
        public void _PropertyStringListSet(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyStringListDelete (string i_name, Int32 i_index, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListDelete");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddInt32Arg(i_index, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListDelete (string i_name, Int32 i_index)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListDelete(i_name, i_index, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyStringListDelete (out GenericCallback o_sync, string i_name, Int32 i_index)
        {
            o_sync = new GenericCallback();
            _PropertyStringListDelete(i_name, i_index, o_sync.Callback);
        }
        public void _PropertyStringListDelete(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyStringListAddHead (string i_name, string i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListAddHead");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddStringArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListAddHead (string i_name, string i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListAddHead(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyStringListAddHead (out GenericCallback o_sync, string i_name, string i_value)
        {
            o_sync = new GenericCallback();
            _PropertyStringListAddHead(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyStringListAddHead(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyStringListAddTail (string i_name, string i_value, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListAddTail");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.AddStringArg(i_value, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListAddTail (string i_name, string i_value)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListAddTail(i_name, i_value, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyStringListAddTail (out GenericCallback o_sync, string i_name, string i_value)
        {
            o_sync = new GenericCallback();
            _PropertyStringListAddTail(i_name, i_value, o_sync.Callback);
        }
        public void _PropertyStringListAddTail(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyStringListPopHead (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListPopHead");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListPopHead (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListPopHead(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyStringListPopHead (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyStringListPopHead(i_name, o_sync.Callback);
        }
        public void _PropertyStringListPopHead(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        public void _PropertyStringListPopTail (string i_name, ArgumentsCallback i_callBack)
        {
            IXProtocolRequest t_request = _Context.CreateProtocolRequest(this);
            t_request.Callback = i_callBack;
            
            t_request.BeginRequest();
            t_request.AddMethod("_PropertyStringListPopTail");
            t_request.AddStringArg(i_name, eArgumentDirection.kIn);
            t_request.EndRequest();
            
            _Context.QueueRequest(t_request, i_callBack != null);
        }
        public void _PropertyStringListPopTail (string i_name)
        {
            GenericCallback t_callback = new GenericCallback();
            
            _PropertyStringListPopTail(i_name, t_callback.Callback);
            t_callback.WaitOne();
        }

        public void _PropertyStringListPopTail (out GenericCallback o_sync, string i_name)
        {
            o_sync = new GenericCallback();
            _PropertyStringListPopTail(i_name, o_sync.Callback);
        }
        public void _PropertyStringListPopTail(GenericCallback i_sync)
        {
            i_sync.WaitOne();
        }
        #endregion

        #region Schema Property
        public override string _Schema { get { return _Metaschema; } }
        #endregion
    }
}
