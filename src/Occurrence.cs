/*
 * Picks one of two solar events, Sunrise or Sunset, with Sunrise as value 0.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using SW_Tool.Properties;

internal enum Occurrence
{
	Sunrise,
	Sunset
}
