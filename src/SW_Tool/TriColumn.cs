/*
 * A DataGridView checkbox column type whose parameterless constructor leaves every setting at the
 * base column's defaults.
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
	public class TriColumn : DataGridViewCheckBoxColumn
	{
		public TriColumn()
		{
		}
	}
}
