/*
 * Local table model for a feed supplier, holding address, contact, ordering flags, order limits
 * and external numbers as columns. It carries a schema version and an upgrade step, which together
 * bring older tables up to date by adding the AutoAccept column.
 */
using MILEZO.MOB.Data.Model;
using SQLite;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers
{
    public class FeedSupplier : BaseFarmModel
    {
        public string Name { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
        public string ContactPerson { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public bool? SelfProduced { get; set; }
        public bool? EnableFeedOrder { get; set; }
        public string FarmNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string CooperativeNumber { get; set; }
        public string FMSupplierId { get; set; }
        public decimal? MinOrderAmount { get; set; }
        public decimal? MaxOrderAmount { get; set; }
        public bool? AutoAccept { get; set; }
        /// <summary>
        /// Version 2 pairs with the upgrade step below, which moves version 1 to version 2.
        /// </summary>
        public override int GetTableVersion()
        {
            return 2;
        }

        public override void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
            // Runs once for each version from oldVer to newVer minus one, so upgrading from 1 to 2
            // runs the i == 1 step once, and a table already at 2 runs nothing.
            for (var i = oldVer; i < newVer; i++)
            {
                if (i == 1)
                {
                    connection.Execute("ALTER TABLE FeedSupplier ADD AutoAccept integer NULL;");
                }
            }
        }
    }
}
