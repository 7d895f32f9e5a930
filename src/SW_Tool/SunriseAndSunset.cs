/*
 * Pairs one day's sunrise and sunset times in a struct that is copied whole on assignment; unset
 * fields hold DateTime.MinValue.
 */
using System;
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
	public struct SunriseAndSunset
	{
		public DateTime Sunrise;

		public DateTime Sunset;
	}
}
