/*
 * Maps primitive schema kinds to their .NET types, XML type names and default values.
 */
using System;
using valdelin.scs;

namespace valdelin.sm
{
	public class SchemaUtil
	{
		/// <summary>
		/// The four primitive kinds map to Boolean, Int64, Double and String; any other kind gives
		/// null.
		/// </summary>
		public static Type GetPrimitiveType(Schema schema)
		{
			switch (schema.GetSchemaType())
			{
				case Schema.eType.kBoolean:
					return typeof(Boolean);
				case Schema.eType.kInt:
					return typeof(Int64);
				case Schema.eType.kDouble:
					return typeof(Double);
				case Schema.eType.kString:
					return typeof(String);
				default:
					return null;
			}
		}

		/// <summary>
		/// Any non-primitive kind gives an empty string.
		/// </summary>
		public static string GetPrimitiveTypeXmlName(Schema schema)
		{
			switch (schema.GetSchemaType())
			{
				case Schema.eType.kBoolean:
					return "Bool";
				case Schema.eType.kInt:
					return "Int";
				case Schema.eType.kDouble:
					return "Double";
				case Schema.eType.kString:
					return "String";
				default:
					return "";
			}
		}

		/// <summary>
		/// Chooses by the schema's subclass rather than by GetSchemaType, and returns that
		/// subclass's Default boxed as object. Any other subclass gives null.
		/// </summary>
		public static object GetDefaultValue(Schema schema)
		{
			if (schema is SchemaBoolean)
			{
				return (schema as SchemaBoolean).Default;
			}
			else if (schema is SchemaInt)
			{
				return (schema as SchemaInt).Default;
			}
			else if (schema is SchemaDouble)
			{
				return (schema as SchemaDouble).Default;
			}
			else if (schema is SchemaString)
			{
				return (schema as SchemaString).Default;
			}
			
			return null;
		}
	}
}
