namespace Obsato.DotNetStandard.DataTypes.Exceptions
{
    /// <summary>
    /// The gateway DTOs import this namespace; the exceptions themselves stand in
    /// Obsato.DotNetStandard.DataTypes.
    /// </summary>
    internal static class ExceptionsNamespace
    {
    }
}
