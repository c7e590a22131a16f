// Stand-in for the Plugin.Permissions package: the permission kinds and answers.
namespace Plugin.Permissions.Abstractions
{
    /// <summary>
    /// The permissions the app asks for.
    /// </summary>
    public enum Permission
    {
        Camera,
        Photos
    }

    /// <summary>
    /// The user's answer to a permission request.
    /// </summary>
    public enum PermissionStatus
    {
        Granted
    }
}
