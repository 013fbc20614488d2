/*
 * Holds one double-valued property for a weakly referenced server object. A write of a new value
 * is permission-checked in the current ExecContext, validated by the double schema, stored and
 * reported as a change, all under a Lock on the container.
 */
using valdelin.scs;
using System;  

namespace valdelin.ct
	{
	public class PropertyDouble : ct.INewProperty, System.IDisposable
		{ 
		public const string kNodeType = "Double";
		public string Name
			{
			get
				 { 
				 return m_schema.PropertyName;
				 }
			}

		public ServerObjectBase Container
			{
			// Target is null once the owning object has been collected, and Lock then receives
			// null.
			get { return (ServerObjectBase)m_parentRef.Target; }
			}

		public Schema schema
			{
			get
				{
				return m_schema;
				}
			}

		public double v
			{
			set
				{
				using ( new Lock( Container ) )
					{
					// NaN never equals itself, so assigning NaN over NaN still counts as a change
					// and goes through the permission and validation steps.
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

		////////////////////////////////////////////////////////

		private double m_value;
		private System.WeakReference m_parentRef = null;
		private SchemaDouble m_schema = null;

		////////////////////////////////////////////////////////
		
		public PropertyDouble( Schema i_schema, ServerObjectBase i_parent )
			{
			m_schema = (SchemaDouble) i_schema;
			m_parentRef = new System.WeakReference( i_parent );
			}
			
		public PropertyDouble( double i_value,
		    Schema i_schema, ServerObjectBase i_parent )
			: this ( i_schema, i_parent )
			{
			m_value = i_value;
			}

		public void Dispose()
			{
			m_schema = null;
			}
		} // end class PropertyDouble
	}
