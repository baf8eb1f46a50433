/*
 * Prepares storage for eighteen master data entity types on the two connections a
 * DatabaseUnitOfWork exposes, first Db and then MergedDb. InitializeDatabase is the only entry
 * point and holds no state. It makes one InitializeOrUpgrade call per type per connection,
 * thirty-six calls in all. The set of types matches the collections in MasterDataDemoDataTemplate.
 */
namespace MILEZO.MOB.Plugins.MasterData.Core.Database
{
    using global::MOB.Common.DB;
    using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
    using MILEZO.MOB.Data.Masterdata.AnimalSuppliers;
    using MILEZO.MOB.Data.Masterdata.Components;
    using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
    using MILEZO.MOB.Data.Masterdata.Vaccines;
    using MILEZO.MOB.Data.Masterdata.Medicaments;
    using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
    using MILEZO.MOB.Data.Masterdata.Veterinarians;
    using MILEZO.MOB.Data.Masterdata.ServiceProviders;
    using MILEZO.MOB.Data.Masterdata.Oils;
    using MILEZO.MOB.Data.Masterdata.OilSuppliers;
    using MILEZO.MOB.Data.Masterdata.Pesticides;
    using MILEZO.MOB.Data.Masterdata.GasServices;
    using MILEZO.MOB.Data.Masterdata.PowerServices;
    using MILEZO.MOB.Data.Masterdata.WaterServices;
    using MILEZO.MOB.Data.Masterdata.Disinfectants;
    using MILEZO.MOB.Data.Masterdata.InternetServices;
    using MILEZO.MOB.Data.Masterdata.Suppliers;

    public static class MasterDataDatabase
    {
        /// <summary>
        /// Uses both the Db and the MergedDb connection of the given unit of work but never opens
        /// or closes them, so their lifetime stays with the caller. The calls run one after
        /// another. If one throws, the exception propagates: the remaining types on that
        /// connection, and the whole MergedDb block when the failure is on Db, are skipped.
        /// </summary>
        public static void InitializeDatabase(DatabaseUnitOfWork writableDb)
        {
            // Main connection, one call per entity type. The order matches the MergedDb block
            // below, which makes the two lists easy to compare line by line when a type is added
            // or removed.
            writableDb.Db.Connection.InitializeOrUpgrade<AnimalCatcher>();
            writableDb.Db.Connection.InitializeOrUpgrade<AnimalSupplier>();
            writableDb.Db.Connection.InitializeOrUpgrade<Component>();
            writableDb.Db.Connection.InitializeOrUpgrade<FeedSupplier>();
            writableDb.Db.Connection.InitializeOrUpgrade<Vaccine>();
            writableDb.Db.Connection.InitializeOrUpgrade<Medicament>();
            writableDb.Db.Connection.InitializeOrUpgrade<CleaningSubstance>();
            writableDb.Db.Connection.InitializeOrUpgrade<Veterinarian>();
            writableDb.Db.Connection.InitializeOrUpgrade<ServiceProvider>();
            writableDb.Db.Connection.InitializeOrUpgrade<Oil>();
            writableDb.Db.Connection.InitializeOrUpgrade<OilSupplier>();
            writableDb.Db.Connection.InitializeOrUpgrade<Pesticide>();
            writableDb.Db.Connection.InitializeOrUpgrade<GasService>();
            writableDb.Db.Connection.InitializeOrUpgrade<PowerService>();
            writableDb.Db.Connection.InitializeOrUpgrade<WaterService>();
            writableDb.Db.Connection.InitializeOrUpgrade<Disinfectant>();
            writableDb.Db.Connection.InitializeOrUpgrade<InternetService>();
            writableDb.Db.Connection.InitializeOrUpgrade<Supplier>();

            // MergedDb gets the same eighteen types in the same order. A new master data type must
            // be added to both blocks, otherwise the two connections end up prepared for different
            // sets of types.
            writableDb.MergedDb.Connection.InitializeOrUpgrade<AnimalCatcher>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<AnimalSupplier>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Component>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<FeedSupplier>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Vaccine>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Medicament>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<CleaningSubstance>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Veterinarian>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<ServiceProvider>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Oil>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<OilSupplier>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Pesticide>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<GasService>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<PowerService>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<WaterService>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Disinfectant>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<InternetService>();
            writableDb.MergedDb.Connection.InitializeOrUpgrade<Supplier>();
        }
    }
}
