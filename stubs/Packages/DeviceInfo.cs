// Device stand-in for Xam.Plugin.DeviceInfo (not served here): the phone the host stands in for,
// an Android phone.
using System;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform { Android }

    public class DeviceInfo
    {
        public Platform Platform => Platform.Android;
        public string Version => "9";
        public Version VersionNumber => new Version(9, 0);
        public string Model => "Phone stand-in";

        /// <summary>A new identifier on every call: the prefix, then a fresh GUID.</summary>
        public string GenerateAppId(bool usingPhoneId = false, string prefix = null, string suffix = null)
        {
            return prefix + Guid.NewGuid().ToString("N") + suffix;
        }
    }
}

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static Abstractions.DeviceInfo Current { get; } = new Abstractions.DeviceInfo();
    }
}
