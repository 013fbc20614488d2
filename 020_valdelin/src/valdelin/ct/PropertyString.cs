/*
 * Holds one string setting of a server object, named by its schema. Reads and writes take a lock
 * on the owner. A write that changes the value is checked for write permission, validated against
 * the schema and reported to the current execution context.
 */
using valdelin.scs;
using System;  

namespace valdelin.ct
	{
	/// <summary>
	/// String setting owned by a server object, with the same sequence as PropertyInt.
	/// </summary>
	public class PropertyString : ct.INewProperty, System.IDisposable
		{
		public string Name
			{
			get
				 { 
				 return m_schema.PropertyName;
				 }
			}

		public ServerObjectBase Container
			{
			// The owner is held through a weak reference, so this property does not keep it alive;
			// Target is null once the owner has been collected.
			get { return (ServerObjectBase)m_parentRef.Target; }
			}

		public Schema schema
			{
			get
				{
				return m_schema;
				}
			}

		public string v
			{
			set
				{
				using ( new Lock( Container ) )
					{
					// Writing the value already held does nothing: there is no permission check,
					// no validation and no change record.
					if ( m_value != value )
						{
						ExecContext scon = ExecContext.CurrentContext;
						scon.CheckWritePermission( Container );
						// Validation comes before the assignment, so if it throws, the old value
						// stays.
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

		////////////////////////////////////////////////////////

		private string m_value = "";
		private System.WeakReference m_parentRef = null;
		private Schema m_schema = null;

		////////////////////////////////////////////////////////
		
		public PropertyString( Schema i_schema, ServerObjectBase i_parent )
			{
			m_schema = i_schema;
			m_parentRef = new System.WeakReference( i_parent );
			}
			
		/// <summary>
		/// Sets the starting value directly, without validation, permission check or change record.
		/// </summary>
		public PropertyString( string i_value,
		    Schema i_schema, ServerObjectBase i_parent )
			: this ( i_schema, i_parent )
			{
			m_value = i_value;
			}
			
		public void Dispose()
			{
			m_schema = null;
			}
		} // end class PropertyString
	}
