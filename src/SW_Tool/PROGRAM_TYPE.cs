/*
 * Program kinds bounded by FIRST_TYPE and LAST_TYPE, which span the values 0 to 6.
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
	internal enum PROGRAM_TYPE
	{
		FIRST_TYPE,
		/// <summary>
		/// NONE shares 0 with FIRST_TYPE, so WEEKLY continues at 1.
		/// </summary>
		NONE = 0,
		WEEKLY,
		ANNUALLY,
		SINGLEDAY_ANNUAL,
		ASTRO,
		HOLIDAY,
		LAST_TYPE,
		/// <summary>
		/// SINGLEDAY is an alias with the same value as SINGLEDAY_ANNUAL, 3.
		/// </summary>
		SINGLEDAY = SINGLEDAY_ANNUAL
	}
}
