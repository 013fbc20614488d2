using System;

namespace valdelin.tscs
{
	/// <summary>
	/// Marks a skeleton class with the kind of its type ("Node") and the meta schema it was made
	/// from; the same schema stands in the class's kMetaSchema.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class CSTypeAttribute : Attribute
	{
		private string m_kind;
		private string m_metaSchema;

		public CSTypeAttribute(string i_kind, string i_metaSchema)
		{
			m_kind = i_kind;
			m_metaSchema = i_metaSchema;
		}

		public string Kind
		{
			get { return m_kind; }
		}

		public string MetaSchema
		{
			get { return m_metaSchema; }
		}
	}
}
