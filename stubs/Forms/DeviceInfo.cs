// Stands in for Plugin.DeviceInfo (package Xam.Plugin.DeviceInfo): Id and AppVersion only. Id is a
// GUID kept in the file "Plugin.DeviceInfo.Id" in the Personal folder, so it is the same across
// calls and runs; AppVersion starts as the entry assembly's version. Both are settable.
using System;
using System.IO;
using System.Reflection;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static IDeviceInfo Current { get; } = new DeviceInfoImplementation();
    }

    internal class DeviceInfoImplementation : IDeviceInfo
    {
        private string _id;

        public string Id
        {
            get
            {
                if (_id == null)
                {
                    var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Plugin.DeviceInfo.Id");
                    if (File.Exists(path))
                    {
                        _id = File.ReadAllText(path).Trim();
                    }
                    else
                    {
                        _id = Guid.NewGuid().ToString();
                        File.WriteAllText(path, _id);
                    }
                }
                return _id;
            }
            set { _id = value; }
        }

        public string AppVersion { get; set; } = Assembly.GetEntryAssembly()?.GetName().Version?.ToString();
    }
}

namespace Plugin.DeviceInfo.Abstractions
{
    public interface IDeviceInfo
    {
        string Id { get; set; }
        string AppVersion { get; set; }
    }
}
