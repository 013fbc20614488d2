using System;
using System.Xml;
using System.Reflection;


namespace valdelin.ct
{
    /*
    //================================
    //  ObjMngSerializer Class
    //================================
    //
    //  For server objects.
    //
    */
    internal class ObjMngSerializer : ITypeSerializer
    {
        /*
        //================================
        //  Serializer Interface Implementation
        //================================
        */
        internal ServerObjectBase GetOrCreateObject( DeserializationContext i_context, XmlElement i_element, Type i_type, ServerObjectBase i_oldValue )
        {
            // Object id stays -1 when neither attribute is present; "new-objectid" wins over
            // "objectid" when both are given.
            long objId = -1;
            string objIdStr = i_element.GetAttribute( "new-objectid" );
            if ( objIdStr.Length == 0 )
                objIdStr = i_element.GetAttribute( "objectid" );
            if ( objIdStr.Length != 0 )
                objId = XmlConvert.ToInt64( objIdStr );
            // An id of 0 is how Serialize writes a null reference, so it reads back as null.
            if ( objId == 0 )
                return null;

            // Ids already seen in this request come first, so two references to the same negative
            // id resolve to one instance.
            ServerObjectBase ret = objIdStr.Length != 0 ? i_context.GetDeserialized( objId ) : null;

            // Only positive ids are looked up in the broker; negative ids name objects new to this
            // request.
            if ( ret == null && objId > 0 )
                ret = ServerObjectBroker.GetObject( objId );
            // With no known object, a fresh one is built from the declared or narrowed type, which
            // must derive from ServerObjectBase.
            if ( ret == null && i_type != null && typeof( ServerObjectBase ).IsAssignableFrom( i_type ) )
                ret = Activator.CreateInstance( i_type ) as ServerObjectBase;

            Assert.Verify( ret != null );
            // A positive id from the message overrides the id of a newly created instance, so it
            // matches the broker's numbering.
            if ( objId > 0 && objId != ret.objectId )
                    ret.SetObjectId( objId );
            // Negative ids that were given are registered so later elements in the same request with
            // that id get this instance; a missing id is never registered.
            if ( objId < 0 && objIdStr.Length != 0 )
                i_context.Register( objId, ret );

            return ret;
        }


        /*
        //--------------------------------
        //  Deserialize
        //
        //  i_type param is not used, because the caller might have passed "GraphNode" in for the i_type parameter
        //  for a heterogeneous collection.
        //  So all property declarations are ignored, and the value is checked to get
        //  the real data for each element.
        //--------------------------------
        */
        public Object Deserialize(
                DeserializationContext          i_context,
                XmlElement                      i_element,
                Type                            i_type,
                Object                          i_oldValue )
        {
            ServerObjectBase oldObj = (ServerObjectBase)i_oldValue;
            if ( oldObj == null )
                return null;

            // The lock is held for the whole property walk so other threads do not see a
            // half-updated object.
            using ( Lock l = new Lock( oldObj ) )
            {
                //do NOT use the passed object's type for the type.
                i_type = oldObj.GetType();

                for (   XmlElement prop = XmlSerializer.GetChildElement( i_element, null );  //get any element
                        prop != null;
                        prop = XmlSerializer.GetNextElement( prop, null ) )
                {
                        // Child elements are matched to public instance properties by element
                        // name; elements with no such property are skipped.
                        PropertyInfo propInfo = i_type.GetProperty(
                                prop.Name,
                                BindingFlags.Public | BindingFlags.Instance
                        );

                        if ( propInfo == null )  //unknown property
                                continue;

                        ITypeSerializer serializer = XmlManagedSerializer.GetSerializer( propInfo.PropertyType );

                        // The current value is passed on so nested serializers can update it in
                        // place rather than replace it.
                        Object value = propInfo.GetValue( oldObj, null );
                        string typeName = prop.GetAttribute( "type" );
                        Type newType = propInfo.PropertyType;
                        if ( typeName.Length != 0 )
                        {
                                Type namedType = XmlManagedSerializer.GetType( typeName );
                                //the named type may only narrow the declared property type:
                                if ( namedType != null && propInfo.PropertyType.IsAssignableFrom( namedType ) )
                                        newType = namedType;
                        }

                        // Nested server objects are swapped in first and then filled, so the
                        // filled instance is the one stored on the property.
                        if ( serializer is ObjMngSerializer && propInfo.CanWrite )
                        {
                            //first get the new obj:
                            value = ((ObjMngSerializer)serializer).GetOrCreateObject( i_context, prop, newType, (ServerObjectBase)value );
                            //now overwrite whatever we had serialized on the client side:
                            propInfo.SetValue( oldObj, value, null );
                            //now serialize into the new:
                            serializer.Deserialize( i_context, prop, newType, value );
                        }
                        else
                        {
                            // Read-only properties are still deserialized into their current
                            // value, but the result is never assigned back.
                            value = serializer.Deserialize( i_context, prop, newType, value );
                            //a publisher can't overwrite the server object - but it may add to it:
                            if ( propInfo.CanWrite )
                                propInfo.SetValue( oldObj, value, null );
                        }
                }
            }
            // The caller's instance is returned even when properties were replaced, so references
            // to it stay valid.
            return i_oldValue; //always return the same object
        }


        /*
        //--------------------------------
        //  Serialize
        //
        //  Serializes all non-obsolete com-attribute properties.
        //--------------------------------
        */
        public void Serialize( SerializationContext i_context, XmlTextWriter i_xmlWriter, Object i_value )
        {
            ServerObjectBase serialObj = (ServerObjectBase)i_value;
            if ( serialObj == null )
            {
                    // Null is written as object id 0, which GetOrCreateObject turns back into
                    // null.
                    i_xmlWriter.WriteAttributeString( "objectid", XmlConvert.ToString( 0L ) );
                    return;
            }

            // The lock keeps the object's properties consistent while they are read and written
            // out.
            using ( Lock l = new Lock( serialObj ) )
            {
                //writes object id
                if ( i_context.forStorage )
                    i_xmlWriter.WriteAttributeString( "objectid", XmlConvert.ToString( -serialObj.objectId ) );
                else
                    i_xmlWriter.WriteAttributeString( "objectid", XmlConvert.ToString( serialObj.objectId ) );

                // An object already written, or one past the depth limit, gets only its id; this
                // stops cycles from recursing without end.
                if ( !i_context.IsSerialized( serialObj ) &&
                     i_context.depth < i_context.maxDepth )
                {
                    i_context.depth++;
                    // Registering before the properties are written means a property pointing back
                    // to this object writes only its id.
                    i_context.Register( serialObj );

                    //serializes all public properties:
                    PropertyInfo[] properties = serialObj.GetType().GetProperties(
                        BindingFlags.Public | BindingFlags.Instance
                    );

                    foreach ( PropertyInfo prop in properties )
                    {
                        // Only properties marked SerializableProperty are written, and obsolete
                        // ones only when the context asks for them.
                        if ( isSerializable( prop ) && ( i_context.includeObsolete || !isObsolete( prop ) ) )
                        {
                            ITypeSerializer serializer = XmlManagedSerializer.GetSerializer( prop.PropertyType );

                            Object value = prop.GetValue( serialObj, null );
                            Type realType = prop.PropertyType;
                            // The runtime type is written so the reader can narrow the declared
                            // property type, as Deserialize allows.
                            if ( value != null ) realType = value.GetType();

                            i_xmlWriter.WriteStartElement( prop.Name );
                            i_xmlWriter.WriteAttributeString( "type", XmlManagedSerializer.GetTypeName( realType ) );
                            serializer.Serialize( i_context, i_xmlWriter, value );
                            i_xmlWriter.WriteEndElement();
                        }
                    }
                    // Depth goes back down only on this branch, because it went up only here.
                    i_context.depth--;
                }
            }
        }

        private static bool isSerializable( PropertyInfo i_property )
        {
            return System.Attribute.GetCustomAttribute( i_property, typeof(SerializablePropertyAttribute) ) != null;
        }
        private static bool isObsolete( PropertyInfo i_property )
        {
            return System.Attribute.GetCustomAttribute( i_property, typeof(System.ObsoleteAttribute) ) != null;
        }
    }
}
