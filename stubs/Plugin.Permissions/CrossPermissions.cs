// Stand-in for the Plugin.Permissions package: CrossPermissions.Current. The stand-in device's
// user grants every permission asked for.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
    /// <summary>
    /// Gives the device's permission service.
    /// </summary>
    public static class CrossPermissions
    {
        private static readonly PermissionsImplementation current = new PermissionsImplementation();

        public static PermissionsImplementation Current => current;
    }

    /// <summary>
    /// Asks the user for permissions; every one asked for is granted.
    /// </summary>
    public class PermissionsImplementation
    {
        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var results = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
            {
                results[permission] = PermissionStatus.Granted;
            }
            return Task.FromResult(results);
        }
    }
}
