/*
 * Holds four static string-to-int dictionaries shared across the assembly; none is initialized
 * here, so each stays null until assigned.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using SW_Tool.Properties;

internal class StringSwitchTables
{
	internal static Dictionary<string, int> FirstTable;

	internal static Dictionary<string, int> SecondTable;

	internal static Dictionary<string, int> ThirdTable;

	internal static Dictionary<string, int> FourthTable;
}
