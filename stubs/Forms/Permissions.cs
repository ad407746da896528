// Stands in for Plugin.Permissions (package Plugin.Permissions). There is no device: every
// permission starts Unknown, a request is answered from PermissionsStandIn.Answers (default
// Granted) and remembered, and OpenAppSettings is counted. The Android stand-in sets
// CrossPermissions.Current to its PermissionsImplementation.Current.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static IPermissions Current { get; set; } = new StandIn.Forms.PermissionsStandIn();
    }
}

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Camera,
        Microphone,
        Photos,
        Storage
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);
        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
        bool OpenAppSettings();
    }
}

namespace StandIn.Forms
{
    /// <summary>
    /// Host-side permission state, shared by every instance. Tests clear or fill the tables.
    /// </summary>
    public class PermissionsStandIn : IPermissions
    {
        /// <summary>How a request for each permission is answered; a missing entry answers Granted.</summary>
        public static Dictionary<Permission, PermissionStatus> Answers { get; } = new Dictionary<Permission, PermissionStatus>();

        /// <summary>The answers given so far; a missing entry is Unknown.</summary>
        public static Dictionary<Permission, PermissionStatus> Statuses { get; } = new Dictionary<Permission, PermissionStatus>();

        /// <summary>How many times OpenAppSettings was called.</summary>
        public static int OpenAppSettingsCalls { get; set; }

        public virtual Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(Statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);
        }

        public virtual Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var results = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
            {
                Statuses[permission] = results[permission] = Answers.TryGetValue(permission, out var answer) ? answer : PermissionStatus.Granted;
            }
            return Task.FromResult(results);
        }

        public virtual bool OpenAppSettings()
        {
            OpenAppSettingsCalls++;
            return true;
        }
    }
}
