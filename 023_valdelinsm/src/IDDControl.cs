using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

namespace valdelin.sm
{
	/// <summary>
	/// Interface for simple Data Driven controls
	/// </summary>
	public interface IDDControl
	{
		/// <summary>
		/// Pushes the changed data on the control into the DDDataBinding
		/// </summary>
		void PushData();
		/// <summary>
		/// This method is called after the control has been placed on the parent form
		/// </summary>
		void Init();
		
		/// <summary>
		/// Called after opening the xml-file. Serializes the current setup of the control into XML
		/// </summary>
		/// <param name="i_writer"></param>
		void Serialize(XmlTextWriter i_writer);
		
		/// <summary>
		/// Called before closing the xml-file. Deserializes the current setup of the control from XML
		/// </summary>
		/// <param name="i_element"></param>
		void Deserialize(XmlElement i_element);
		
		/// <summary>
		///  The associated control class (generic)
		/// </summary>
		[Browsable(false)]
		DDControl ddControl
		{
			// Read-only and hidden from the property grid.
			get;
		}
		
		/// <summary>
		/// The ProxyWrapper for the DataBinding. Is set at Init() from the parent DDDatabindingGroup
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		CachingProxyWrapper
			ProxyWrapper
		{
			get;
			// The setter is hidden from designer serialization, so the wrapper is never written
			// into designer code and stays unset until runtime assignment; members that use it
			// should not run before Init().
			set;
		}
		
		/// <summary>
		/// The name for the control. The name has to be unique within a data binding group.
		/// </summary>
		[Category("Design"),DescriptionAttribute("The unique name associated with the control.")]
		string
			ControlName
		{
			get;
			// This value is shown and edited in the designer property grid, so a value set there
			// can collide with another control's name in the same group.
			set;
		}

		/// <summary>
		/// Sets locke countainer (error provider) - OPTIONAL
		/// </summary>
		/// <param name="errorProvider"></param>
		void SetErrorProvider(ErrorProvider errorProvider);
	}
}
