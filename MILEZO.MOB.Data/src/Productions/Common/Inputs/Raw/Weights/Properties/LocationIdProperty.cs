/*
 * Binds a weight record's LocationId to a property declared as Guid-typed, although the record
 * stores it as a string. The only constructor needs object metadata and takes just its Required
 * flag from it. No category is set, the display name is empty and Visible is false.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties
{
    public static class LocationIdProperty
    {
        #region Constants

        public static readonly string METADATA_ID = "locationid";

        #endregion
    }
    public class LocationIdProperty<TObj>: BaseTypeStringObjProperty<TObj> where TObj: class, IWeight
    {
        #region Properties

        protected override string InternalValue
        {
            get { return Obj.LocationId; }
            set { Obj.LocationId = value; }
        }

        #endregion

        #region Constructors

        public LocationIdProperty(ObjectPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
            {
                Id = LocationIdProperty.METADATA_ID,
                Name = LocationIdProperty.METADATA_ID,
                DisplayName = String.Empty,
                ValueType = DataType.Guid,
                Visible = false,
                Required = propMeta.Required
             };
        }

        #endregion
    }
}
