// Stand-in for the host's extended-property models of entities (MELDADEX.Entities.ExtendedProperties), written for this module.
namespace MELDADEX.Entities.ExtendedProperties
{
    /// <summary>Base of an entity's extended properties (a card binds its extra fields to it).</summary>
    public abstract class ExtendedPropertiesModel
    {
    }
}

namespace MELDADEX.Entities.ExtendedProperties.Strategies.NonStrategies
{
    /// <summary>Extended properties of a user (cashier); the stand-in's users have none beyond their table's columns.</summary>
    public class CashierModelExt : ExtendedPropertiesModel
    {
    }
}
