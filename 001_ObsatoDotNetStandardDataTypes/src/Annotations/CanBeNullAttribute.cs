using System;

namespace Obsato.DotNetStandard.DataTypes.Annotations
{
    /// <summary>
    /// Marks a property, field or parameter whose value may be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }
}
