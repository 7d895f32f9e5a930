namespace SW_Tool.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int XMLVERSION
        {
            get { return ((int)(this["XMLVERSION"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int PRIORITY_DEFAULT
        {
            get { return ((int)(this["PRIORITY_DEFAULT"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("02,05,01")]
        public string TRICKUNIT
        {
            get { return ((string)(this["TRICKUNIT"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int LAN_MAX_RETRY
        {
            get { return ((int)(this["LAN_MAX_RETRY"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string LAN_UDP_server
        {
            get { return ((string)(this["LAN_UDP_server"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9751")]
        public int LAN_UDP_port
        {
            get { return ((int)(this["LAN_UDP_port"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int TAXXI_MAX_RETRY
        {
            get { return ((int)(this["TAXXI_MAX_RETRY"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OK")]
        public string message_ok
        {
            get { return ((string)(this["message_ok"])); }
        }
    }
}
