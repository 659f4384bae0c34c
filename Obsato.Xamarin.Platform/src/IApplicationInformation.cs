namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// Facts about the installed app. The gateway client sends the version with every request, so
    /// the gateway can ask for an upgrade.
    /// </summary>
    public interface IApplicationInformation
    {
        /// <summary>The app's version as text, e.g. 4.0.1.</summary>
        string VersionString { get; }
    }
}
