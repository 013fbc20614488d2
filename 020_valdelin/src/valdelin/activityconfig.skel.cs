/*
 * Declares the ActivityConfig node's schema as an XML string and the C# types that mirror it:
 * three structs (ActivityObjective, Activity, ActivityModel), a list type for each, and the
 * eActivityType enum. The static constructor parses that string into ms_metaSchema, chained to the
 * base XProtocolObject schema, and copies the base remote-method table without adding entries,
 * since the schema declares no methods. Struct classes keep each schema member in a defaulted
 * private field behind a get/set property. List classes wrap the inherited m_list with typed
 * accessors and report their element type. _classInfo tells the package manager which type names
 * and versions this class registers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using valdelin.ct;
using valdelin.scs;

namespace valdelin
{
namespace tscs
{
    /// <summary>
    /// Skeleton class used for server-side implementation of ActivityConfig.
    /// Classes deriving from this class implement methods defined for this object in XML schema.
    /// </summary>
    public abstract class ActivityConfigSkeleton : XProtocolObject
    {
        /// <summary>
        /// schema definition for this object in XML format
        /// </summary>
        public const string kMetaSchema =
            @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""ActivityConfig"" baseType=""XProtocolObject"">
            
            	<Struct name=""ActivityObjective"" version=""1"">
            		<Member name=""type""		type=""string""	version=""1""/>
            		<Member name=""units""	type=""string""	version=""1""/>
            		<Member name=""minLoad""	type=""double""		version=""1""/>
            		<Member name=""maxLoad""	type=""double""		version=""1""/>
            	</Struct>
            	
            	<List name=""ActivityObjectiveVector""	type=""ActivityConfig.ActivityObjective"" version=""1""/>
            	
            	<Enum name=""eActivityType"">
            		<Choices>
                        <Choice symbol=""kTypeClient"" value=""0"" />
                        <Choice symbol=""kTypeServer"" value=""1"" />
            		</Choices>
            	</Enum>
            
                <Struct name=""Activity"" version=""1"" >
                    <Member name=""name""				type=""string""			version=""1"" />
                    <Member name=""type""				type=""ActivityConfig.eActivityType""		version=""1"" />
                    <Member name=""protocol""			type=""string""			version=""1"" />
                    <Member name=""adapterId""		type=""string""			version=""1"" />
                    <Member name=""supportsIterations"" type=""bool""			version=""1"" />
                    <Member name=""supportsRandom""	type=""bool""				version=""1"" />
                    <Member name=""supportsPendingUsers"" type=""bool""			version=""1"" />
                    <Member name=""minInterval""		type=""int32""			version=""1"" />
                    <Member name=""objectives""		type=""ActivityConfig.ActivityObjectiveVector"" version=""1"" />
                </Struct>
            
            	<List name=""ActivityVector""	type=""ActivityConfig.Activity"" version=""1"" />
            
            	<Struct name=""ActivityModel"" version=""1"">
            		<Member name=""name""				type=""string""		version=""1"" />
            		<Member name=""type""				type=""ActivityConfig.eActivityType""	version=""1"" />
            		<Member name=""activities""		type=""ActivityConfig.ActivityVector""	version=""1"" />
            	</Struct>
            	
            	<List name=""ActivityModelVector""	type=""ActivityConfig.ActivityModel"" version=""1""/>
            </Node> 
        ";

        /// <summary>
        /// property type map for this object
        /// </summary>
        public new static readonly SchemaNode ms_metaSchema;
        /// <summary>
        /// Maps a method fingerprint string to its XRemoteMethod; for this class it holds exactly
        /// the entries copied from the base table.
        /// </summary>
        protected static readonly Hashtable ms_Methods;
        /// <summary>
        /// Runs once, before any static member is read or any instance is created, so the schema
        /// and the method table are ready for the instance constructor and for lookups.
        /// </summary>
        static ActivityConfigSkeleton()
        {
            // The base schema is passed as the second argument so this node's schema is built on
            // top of the XProtocolObject one; reading XProtocolObjectSkeleton's static field here
            // makes sure that class is initialized first.
            ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
            ms_Methods = null;

            // Hashtable.Clone makes a shallow copy, so entries added later would not reach the
            // base class's table, but the XRemoteMethod values themselves are shared with it.
            // Nothing is added here because the schema declares no methods.
            ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
        }

        /// <summary>
        /// constructor.
        /// </summary>
        public ActivityConfigSkeleton()
        {
            SortedList localSchemaMap = ms_metaSchema.GetPropertyMap();

        }

        /// <summary>
        /// Destructor.
        /// </summary>
        public override void Dispose()
        {
            // Only called when object is being destructed on the server.
            if (!m_disposed)
            {
                // The class holds no disposable members of its own, so only the base cleanup runs,
                // and it is skipped when m_disposed is already set.
                base.Dispose();
            }
        }
        // Property accessors
        /// <summary>
        /// XML schema for this object.
        /// </summary>
        public override SchemaNode schema
        {
            get
            {
                // Every instance returns the same static schema built in the static constructor,
                // not a per-instance copy.
                return ms_metaSchema;
            }
        }
    
        /// <summary>
        /// Looks a fingerprint up in the shared table without needing an instance; the Hashtable
        /// indexer yields null for an unknown key, so the cast returns null rather than throwing.
        /// </summary>
        public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Instance form of the same lookup over the same table, so the static and instance forms
        /// always agree for a given fingerprint.
        /// </summary>
        public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
        {
            return (XRemoteMethod)ms_Methods[i_fingerprint];
        }

        /// <summary>
        /// Adds no matching of its own; the result is whatever the base EventMatcher decides.
        /// </summary>
        public override bool EventMatcher( XmlRequestContext i_context ) 
        { return base.EventMatcher( i_context ); }

        #region package definition
        /// <summary>
        /// Declared with new, so it hides the base _classInfo and the value read depends on the
        /// static type it is accessed through. Each read builds a fresh ArrayList and ClassInfo.
        /// </summary>
        public new static PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList udts = new ArrayList();
                // The three struct types are registered by their schema-qualified names, each at
                // version 1, matching the version attributes in kMetaSchema. The list types and
                // eActivityType are not named in this list.
                udts.Add( new PackageManager.UserDefinedTypeVersion( "ActivityConfig.ActivityObjective", 1, false ) );
                udts.Add( new PackageManager.UserDefinedTypeVersion( "ActivityConfig.Activity", 1, false ) );
                udts.Add( new PackageManager.UserDefinedTypeVersion( "ActivityConfig.ActivityModel", 1, false ) );
                // The node itself is registered as a type under its bare name.
                udts.Add( new PackageManager.UserDefinedTypeVersion( "ActivityConfig", 1, false ) );
                // Chains to the base class info and binds the name ActivityConfig to the concrete
                // ActivityConfig class, not this abstract skeleton, at version 1 together with the
                // udts list built above.
                return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(ActivityConfig), "ActivityConfig", 1, false, udts, "" );
            }
        }
        #endregion package definition

        /// <summary>
        /// Class implementing registered UDT ActivityObjective. 
        /// </summary>
        public class ActivityObjective : Udt1Struct
        {
            /// <summary>
            /// Accessor.
            /// </summary>
            public string type
            {
                get
                {
                    return m_type;
                }
                set
                {
                    // Setters store whatever they are given. A null replaces the empty-string
                    // default, and nothing compares minLoad with maxLoad, so a minLoad of 5 with a
                    // maxLoad of 2 is kept as is.
                    m_type = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public string units
            {
                get
                {
                    return m_units;
                }
                set
                {
                    m_units = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public double minLoad
            {
                get
                {
                    return m_minLoad;
                }
                set
                {
                    m_minLoad = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public double maxLoad
            {
                get
                {
                    return m_maxLoad;
                }
                set
                {
                    m_maxLoad = value;
                }
            }


            /// <summary>
            /// Field initializers give a new objective empty strings and zero loads, so the getters
            /// return no null unless a setter stored one.
            /// </summary>
            private string m_type = "";

            private string m_units = "";

            private double m_minLoad = 0;

            private double m_maxLoad = 0;



        }

        /// <summary>
        /// Class implementing registered UDT ActivityObjectiveVector. 
        /// </summary>
        public class ActivityObjectiveVector : Udt1List
        {
            /// <summary>
            /// Accessor.
            /// </summary>
            public override Type ElementType
            {
                get
                {
                    // Tells the Udt1List base which type its elements are; m_list itself hands
                    // back plain objects, as the casts below show.
                    return typeof(ActivityObjective);
                }
            }
            
            /// <summary>
            /// Indexor.
            /// </summary>
			public ActivityObjective this[int i_index]
			{
				get
				{
					// The cast throws InvalidCastException if m_list holds an element of another
					// type; the typed members of this class only put ActivityObjective values in.
					return (ActivityObjective)m_list[i_index];
				}
				set
				{
					m_list[i_index] = value;
				}
			}

			/// <summary>
			/// Insert, Remove, Contains, IndexOf and Add forward straight to m_list with the typed
			/// argument. No null or duplicate checks are made, so the same objective can be added
			/// twice.
			/// </summary>
			public void Insert(int i_index,
				ActivityObjective i_value)
			{
				m_list.Insert(i_index, i_value);
			}

			public void Remove(ActivityObjective i_value)
			{
				m_list.Remove(i_value);
			}

			public bool Contains(ActivityObjective i_value)
			{
				return m_list.Contains(i_value);
			}

			public int IndexOf(ActivityObjective i_value)
			{
				return m_list.IndexOf(i_value);
			}

			public int Add(ActivityObjective i_value)
			{
				// Returns whatever m_list.Add returns, unchanged.
				return m_list.Add(i_value);
			}



        }


        /// <summary>
        /// Class implementing registered UDT Activity. 
        /// </summary>
        public class Activity : Udt1Struct
        {
            /// <summary>
            /// Accessor.
            /// </summary>
            public string name
            {
                get
                {
                    return m_name;
                }
                set
                {
                    m_name = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public ActivityConfigSkeleton.eActivityType type
            {
                get
                {
                    return m_type;
                }
                set
                {
                    m_type = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public string protocol
            {
                get
                {
                    return m_protocol;
                }
                set
                {
                    m_protocol = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public string adapterId
            {
                get
                {
                    return m_adapterId;
                }
                set
                {
                    m_adapterId = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public bool supportsIterations
            {
                get
                {
                    return m_supportsIterations;
                }
                set
                {
                    m_supportsIterations = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public bool supportsRandom
            {
                get
                {
                    return m_supportsRandom;
                }
                set
                {
                    m_supportsRandom = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public bool supportsPendingUsers
            {
                get
                {
                    return m_supportsPendingUsers;
                }
                set
                {
                    m_supportsPendingUsers = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public int minInterval
            {
                get
                {
                    return m_minInterval;
                }
                set
                {
                    m_minInterval = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public ActivityConfigSkeleton.ActivityObjectiveVector objectives
            {
                get
                {
                    // Returns the live list, not a copy, so a caller that adds objectives changes
                    // this activity directly.
                    return m_objectives;
                }
                set
                {
                    // Replaces the whole list reference. Assigning null leaves objectives null,
                    // because the initializer only runs at construction.
                    m_objectives = value;
                }
            }


            private string m_name = "";

            /// <summary>
            /// A new activity starts as kTypeClient, value 0, the first choice in the schema's
            /// enum.
            /// </summary>
            private ActivityConfigSkeleton.eActivityType m_type = ActivityConfigSkeleton.eActivityType.kTypeClient;

            private string m_protocol = "";

            private string m_adapterId = "";

            private bool m_supportsIterations = false;

            private bool m_supportsRandom = false;

            private bool m_supportsPendingUsers = false;

            /// <summary>
            /// minInterval starts at 0, and the setter accepts any int, negatives included.
            /// </summary>
            private int m_minInterval = 0;

            /// <summary>
            /// Each Activity gets its own empty objectives list at construction, so two instances
            /// never share one by default.
            /// </summary>
            private ActivityConfigSkeleton.ActivityObjectiveVector m_objectives = new ActivityConfigSkeleton.ActivityObjectiveVector();



        }

        /// <summary>
        /// Class implementing registered UDT ActivityVector. 
        /// </summary>
        public class ActivityVector : Udt1List
        {
            /// <summary>
            /// Accessor.
            /// </summary>
            public override Type ElementType
            {
                get
                {
                    // Element type is Activity; otherwise this list works the same way as
                    // ActivityObjectiveVector.
                    return typeof(Activity);
                }
            }
            
            /// <summary>
            /// Indexor.
            /// </summary>
			public Activity this[int i_index]
			{
				get
				{
					// Throws InvalidCastException if the stored element is not an Activity.
					return (Activity)m_list[i_index];
				}
				set
				{
					m_list[i_index] = value;
				}
			}

			/// <summary>
			/// Forwards to m_list like the other list operations, with no null or duplicate checks.
			/// </summary>
			public void Insert(int i_index,
				Activity i_value)
			{
				m_list.Insert(i_index, i_value);
			}

			public void Remove(Activity i_value)
			{
				m_list.Remove(i_value);
			}

			public bool Contains(Activity i_value)
			{
				return m_list.Contains(i_value);
			}

			public int IndexOf(Activity i_value)
			{
				return m_list.IndexOf(i_value);
			}

			public int Add(Activity i_value)
			{
				return m_list.Add(i_value);
			}



        }


        /// <summary>
        /// Class implementing registered UDT ActivityModel. 
        /// </summary>
        public class ActivityModel : Udt1Struct
        {
            /// <summary>
            /// Accessor.
            /// </summary>
            public string name
            {
                get
                {
                    return m_name;
                }
                set
                {
                    m_name = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public ActivityConfigSkeleton.eActivityType type
            {
                get
                {
                    return m_type;
                }
                set
                {
                    m_type = value;
                }
            }

            /// <summary>
            /// Accessor.
            /// </summary>
            public ActivityConfigSkeleton.ActivityVector activities
            {
                get
                {
                    // Returns the live activities list, so changes made through it change this
                    // model.
                    return m_activities;
                }
                set
                {
                    m_activities = value;
                }
            }


            private string m_name = "";

            /// <summary>
            /// A new model starts as kTypeClient, like a new Activity.
            /// </summary>
            private ActivityConfigSkeleton.eActivityType m_type = ActivityConfigSkeleton.eActivityType.kTypeClient;

            /// <summary>
            /// Each model owns a separate empty activities list from construction; the setter can
            /// replace it, including with null.
            /// </summary>
            private ActivityConfigSkeleton.ActivityVector m_activities = new ActivityConfigSkeleton.ActivityVector();



        }

        /// <summary>
        /// Class implementing registered UDT ActivityModelVector. 
        /// </summary>
        public class ActivityModelVector : Udt1List
        {
            /// <summary>
            /// Accessor.
            /// </summary>
            public override Type ElementType
            {
                get
                {
                    // Element type is ActivityModel; the members below mirror the other two list
                    // classes.
                    return typeof(ActivityModel);
                }
            }
            
            /// <summary>
            /// Indexor.
            /// </summary>
			public ActivityModel this[int i_index]
			{
				get
				{
					// Throws InvalidCastException if the stored element is not an ActivityModel.
					return (ActivityModel)m_list[i_index];
				}
				set
				{
					m_list[i_index] = value;
				}
			}

			public void Insert(int i_index,
				ActivityModel i_value)
			{
				m_list.Insert(i_index, i_value);
			}

			public void Remove(ActivityModel i_value)
			{
				m_list.Remove(i_value);
			}

			public bool Contains(ActivityModel i_value)
			{
				return m_list.Contains(i_value);
			}

			public int IndexOf(ActivityModel i_value)
			{
				return m_list.IndexOf(i_value);
			}

			public int Add(ActivityModel i_value)
			{
				return m_list.Add(i_value);
			}



        }



        /// <summary>
        /// The numeric values are fixed at 0 and 1 to match the Choice values in kMetaSchema.
        /// Because kTypeClient is 0, it is also what default(eActivityType) gives.
        /// </summary>
        public enum eActivityType : int
        {
            kTypeClient = 0,
            kTypeServer = 1,
        }
    }
}
}
