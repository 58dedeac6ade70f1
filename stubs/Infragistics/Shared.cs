// Stand-in for the Infragistics shared base types (Infragistics.Shared), written for this module.
using System;

namespace Infragistics.Shared
{
    /// <summary>An object that belongs to a keyed collection and is known by its key.</summary>
    public interface IKeyedSubObject
    {
        string Key { get; }
    }
}

namespace Infragistics.Shared.Serialization
{
    /// <summary>Marks designer state that the stand-in accepts as it is (nothing is serialized here).</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SerializableStateAttribute : Attribute
    {
    }
}
