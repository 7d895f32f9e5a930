/*
 * Six states numbered 0 to 5 in declaration order, with NONE as the zero default.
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
	public enum PAINT_ID
	{
		NONE,
		ON,
		OFF,
		PULSE,
		CYCLE_ON,
		CYCLE_OFF
	}
}
