/*
 * A linked-object property that also carries an optional ProductionType.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.MOB.Data.CurveProfiles
{
    public interface ICurveProfileProperty : ITypeObjectObjProperty
    {
        Nullable<ProductionType> ProdType { get; set; }
    }
}
