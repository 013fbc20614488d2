using System;
using System.Xml;

namespace valdelin.sm
{
	/// <summary>
	/// Interface for serializing types
	/// </summary>
	public interface ITypeSerializer
	{
		/// <summary>
		/// Returns the default value of the type
		/// </summary>
		/// <param name="i_type"></param>
		/// <returns></returns>
		object Default(Type i_type);
		/// <summary>
		/// Serializes the value into an XML writer
		/// </summary>
		/// <param name="i_writer"></param>
		/// <param name="i_value"></param>
		void Serialize(XmlTextWriter i_writer, object i_value);

		/// <summary>
		/// Deserializes the data from an XML item and attaches it to an data item
		/// </summary>
		/// <param name="i_parent"></param>
		/// <param name="i_oldValue"></param>
		/// <returns></returns>
		object Deserialize(XmlElement i_parent, object i_oldValue);
	}
}
