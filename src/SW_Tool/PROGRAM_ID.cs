/*
 * Five program kinds numbered 0 to 4, with NONE as the zero default and OFF last.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using SW_Tool.Properties;

namespace SW_Tool
{
	internal enum PROGRAM_ID
	{
		NONE,
		ON_OFF,
		PULSE,
		CYCLE,
		OFF
	}
}
