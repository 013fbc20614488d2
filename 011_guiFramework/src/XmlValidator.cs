using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace guiFramework
{
	/// <summary>
	/// Parses and validates the XML file to the xsd schema
	/// </summary>
	public class XmlValidator
	{
		// success or failure boolean
		private bool m_validationSuccess = true;	
		
		/// <summary>
		/// Create a validator.
		/// </summary>
		/// <param name="i_streamXml">a stream to the xml file to validate</param>
		/// <param name="i_streamXsd">a stream to the schema reference</param>
		/// <param name="i_schema">the schema name, exactly the name of the xmlns declaration</param>
		public XmlValidator(Stream i_streamXml, Stream i_streamXsd, string i_schema)
		{
			// Progress and errors are written to the console only.
			Console.WriteLine( "Validating Manifest XML file" );
			// The flag is reset so each construction reports only its own validation result.
			m_validationSuccess = true;
			// Create the XmlTextReader, which is the parser
			XmlTextReader tr = new XmlTextReader(i_streamXml);
			// do not resolve external resources of the validated document
			tr.XmlResolver = null;
			// A schema collection for intellisense
			XmlSchemaCollection schemas = new XmlSchemaCollection();
			// Create a validating reader around the XmlTextReader
			XmlValidatingReader vr = new XmlValidatingReader(tr);
			// The validating reader gets a resolver that serves nothing but its preloaded entries, so
			// validation never fetches external resources. (With no resolver at all, the
			// validating reader ignores the schemas added below.)
			vr.XmlResolver = new System.Xml.Resolvers.XmlPreloadedResolver();

			// Providing intellisense based on a schema
			XmlTextReader asReader = new XmlTextReader(i_streamXsd);
			// The schema is registered under the namespace given by i_schema, which must equal the
			// xmlns of the manifest.
			vr.Schemas.Add(i_schema,asReader);

			// Set the validation callback event handler
			vr.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);
			
			// Read the XML data
			while (vr.Read()){}

			// Reading the whole document is what fires the callback for every validation error.
			Console.WriteLine( "Validation finished. Validation {0}", (m_validationSuccess ? "successful" : "failed") );
			if (m_validationSuccess == false)
			{
				vr.Close();
				asReader.Close();
				// Any validation error aborts construction with an exception carrying no message;
				// the details were already printed.
				throw new Exception();
			}
			// On success both streams are rewound so the caller can read them again from the
			// start.
			i_streamXml.Position = 0;
			i_streamXsd.Position = 0;
		}	
	
		// Handles the callback event and displays 
		// the validation error(s)
		private void ValidationCallBack(object sender, ValidationEventArgs args) 
		{ 
			// Any warning or error marks the whole validation as failed.
			m_validationSuccess = false; // validation failed
			Console.Write( "\r\n\tValidation error: " + args.Message);
		}
	}
}
