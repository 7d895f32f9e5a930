/*
 * Writes an indented session XML file. The constructor opens the document and the root element
 * with a hex version attribute. WriteEntry calls then add comments and child elements, and Close
 * must come last to end the root and the document. The constructor and Close log any failure and
 * rethrow it.
 */
using System;
using System.Xml;

namespace Welnodex
{
	public class SessionWriter : XmlTextWriter
	{
		public SessionWriter(string filename,int version) : base(filename,null)	
		{
			try
			{
				// Opens the document
				Formatting = System.Xml.Formatting.Indented;

				WriteStartDocument();
				WriteComment("all numeric values are in hexadecimal format");
       
				// Session
				WriteStartElement(Session.SessionIndex2Name(Session.ELEMENT_IDX.FIRST));
				// X2 gives at least two uppercase hex digits, so 3 is written as "03" and 300 as
				// "12C".
				WriteAttributeString(Session.SessionIndex2Name(Session.ELEMENT_IDX.VERSION),version.ToString("X2"));
			}
			catch (Exception e)
			{
				SW_Tool.Program.errorMng.WriteLog(e.ToString());

				throw e;
			}
			
		}

		public override void Close()
		{
			// The root element is ended before the document, and the file is closed only after
			// both writes succeed.
			try
			{
				// close session
				WriteEndElement();

				// close document
				WriteEndDocument();

				// close writer
				base.Close();
			}
			catch (Exception e)
			{
				SW_Tool.Program.errorMng.WriteLog(e.ToString());

				throw e;
			}
		}

		public void WriteEntry(string localName, string value)
		{
			WriteEntry(string.Empty,localName,value);
		}

		public void WriteEntry(Session.ELEMENT_IDX element,string value)
		{
			WriteEntry(string.Empty,Session.SessionIndex2Name((element)),value);
		}

		public void WriteEntry(string comment, Session.ELEMENT_IDX element,string value)
		{
			WriteEntry(comment, Session.SessionIndex2Name((element)),value);
		}

		/// <summary>
		/// The comment is written only if it is non-empty. The element is written only if both name
		/// and value are non-empty, so an empty value still writes the comment.
		/// </summary>
		public void WriteEntry(string comment,string localName, string value)
		{
			if(!string.IsNullOrEmpty(comment))
				WriteComment(comment);

			if(!String.IsNullOrEmpty(localName)
				&& !string.IsNullOrEmpty(value))
				WriteElementString(localName,value);
		}
	}
}
