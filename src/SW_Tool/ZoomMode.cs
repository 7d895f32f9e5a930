/*
 * Five zoom settings numbered 0 to 4, with ActualSize as the default value and Custom as the last
 * value.
 */
using System.CodeDom.Compiler;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using SW_Tool.Properties;

namespace SW_Tool
{
	internal enum ZoomMode
	{
		ActualSize,
		FullPage,
		PageWidth,
		TwoPages,
		Custom
	}
}
