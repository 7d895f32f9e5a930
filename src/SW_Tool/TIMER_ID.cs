/*
 * Timer kinds with values 4, 8 and 16, each a distinct single bit, and NONE at 0.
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
	public enum TIMER_ID
	{
		NONE,
		DIGI = 4,
		TOP_TIMER = 8,
		V10_TIMER = 16
	}
}
