using System.Configuration;

namespace GalviZa.CsmaDemoGui.Properties
{
    //! User settings kept between sessions: monitor mask, monitor node filter and the nodes added.
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1993080703")]
        public uint PersistMonitorBits
        {
            get { return (uint)this["PersistMonitorBits"]; }
            set { this["PersistMonitorBits"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("85")]
        public byte PersistMonitorNodeFilter
        {
            get { return (byte)this["PersistMonitorNodeFilter"]; }
            set { this["PersistMonitorNodeFilter"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0099009900990099009900990099009900990099")]
        public string PersistNodesAdded
        {
            get { return (string)this["PersistNodesAdded"]; }
            set { this["PersistNodesAdded"] = value; }
        }
    }
}
