using System.Configuration;

namespace MobileService.Properties
{
    // The program's user settings (the designer file was not in the code): the gateway's address and port,
    // the dashboard timer in minutes and the autorun switch. Defaults point at this machine.
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("127.0.0.1")]
        public string AlamatServer { get => (string)this[nameof(AlamatServer)]; set => this[nameof(AlamatServer)] = value; }

        [UserScopedSetting, DefaultSettingValue("8181")]
        public string Port { get => (string)this[nameof(Port)]; set => this[nameof(Port)] = value; }

        [UserScopedSetting, DefaultSettingValue("5")]
        public int IntervalTimer { get => (int)this[nameof(IntervalTimer)]; set => this[nameof(IntervalTimer)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutorunStatus { get => (bool)this[nameof(AutorunStatus)]; set => this[nameof(AutorunStatus)] = value; }

        // Mono saves a setting not assigned in this run as blanks, which the next start reads instead of the default
        // (AlamatServer " " after FrmSetting saved the interval): assign each one before saving.
        public override void Save()
        {
            foreach (SettingsProperty property in Properties) this[property.Name] = this[property.Name];
            base.Save();
        }
    }
}
