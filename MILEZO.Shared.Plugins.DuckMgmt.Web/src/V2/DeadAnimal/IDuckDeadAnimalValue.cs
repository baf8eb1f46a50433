using System;

namespace MILEZO.Shared.Plugins.DuckMgmt.Web.V2.DeadAnimal
{
    /// <summary>
    /// Duck Dead Animal value object interface.
    /// </summary>
    public interface IDuckDeadAnimalValue
    {
        /// <summary>
        /// Count is a mandatory field.
        /// </summary>
        Int32 DeathCount { get; set; }
    }
}
