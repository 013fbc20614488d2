/*
 * Holds one boolean property value for a server object that it references only weakly. Reads and
 * writes run under a Lock on that container. A write that changes the value first checks write
 * permission in the current ExecContext and validates against the boolean schema, then stores the
 * value and reports the container as changed.
 */
using valdelin.scs;
using System;  

namespace valdelin.ct
	{
	public class PropertyBool : ct.INewProperty, System.IDisposable
		{
		public bool v
			{
			set
				{
				using ( new Lock( Container ) )
					{
					// Writing the same value is a no-op, so no permission check and no change
					// notice happen.
					if ( m_value != value )
						{
						ExecContext scon = ExecContext.CurrentContext;
						scon.CheckWritePermission( Container );
						m_schema.Validate( value ); 
						m_value = value;
						scon.AddChangedObject( Container );
						}
					}
				}
			get
				{
				using ( new Lock( Container ) )
					{
					return m_value;
					}
				}
			}
		public string Name
			{
			get
				 { 
				 return m_schema.PropertyName;
				 }
			}
		public ServerObjectBase Container
			{
			get { return (ServerObjectBase)m_parentRef.Target; }
			}
		public Schema schema
			{
			get
				{
				return m_schema;
				}
			}

		////////////////////////////////////////////////////////

		private bool m_value;
		private System.WeakReference m_parentRef = null;
		private SchemaBoolean m_schema = null;

		////////////////////////////////////////////////////////
		
		public PropertyBool( Schema i_schema, ServerObjectBase i_parent )
			{
			m_schema = (SchemaBoolean) i_schema;
			m_parentRef = new System.WeakReference( i_parent );
			}
			
		public PropertyBool( int i_value,
		    Schema i_schema, ServerObjectBase i_parent )
			: this ( i_schema, i_parent )
			{
			// Any nonzero integer maps to true, so 5 becomes true and 0 becomes false. Values
			// given to a constructor skip the permission and validation steps.
			m_value = ( i_value == 0 ) ? false : true;
			}
			
		public PropertyBool( bool i_value, Schema i_schema, ServerObjectBase i_parent )
			: this ( i_schema, i_parent )
			{
			m_value = i_value;
			}

		public void Dispose()
			{
			m_schema = null;
			}
		} // end class PropertyBool
	}
