/*
 * Two-valued latitude hemisphere choice: North or South, with North as the default value 0.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using SW_Tool.Properties;

public enum LatitudeTypeEnum
{
	North,
	South
}
