/*
 * Binds a feed consumption record's SiloId through BaseSiloProperty, which receives the
 * SiloManager. The constructor edits the Metadata built by that base, giving it the daily input
 * category, the silo identifier as Id and Name, and the Required flag.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Silos;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties
{
    public static class SiloIdProperty
    {
        public static readonly string METADATA_ID = "siloid";
    }

    public class SiloIdProperty<TObj> : BaseSiloProperty<TObj>
        where TObj : class, IFeedConsumption
    {
        protected override string InternalValue
        {
            get { return Obj.SiloId; }
            set { Obj.SiloId = value; }
        }

        public SiloIdProperty(
             SiloManager          manager
            ,ObjectPropMetadata   propMetaData
            ) : base(manager)
        {
            // Metadata is changed in place rather than replaced. Fields set by the base
            // constructor and not assigned here are therefore kept.
            Metadata.Category = "dailyinput";
            Metadata.Id = SiloIdProperty.METADATA_ID;
            Metadata.Name = SiloIdProperty.METADATA_ID;
            Metadata.DisplayCategory = String.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.FeedConsumptionPropertyName_FeedConsumption);
            Metadata.Required = propMetaData.Required;
        }
    }
}
