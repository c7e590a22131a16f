// Stand-in for the Xam.Plugins.Settings package (Plugin.Settings): the settings interface.
namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// The app's plain (not secure) key/value settings.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        bool AddOrUpdateValue(string key, string value);

        bool Contains(string key);

        void Remove(string key);
    }
}
