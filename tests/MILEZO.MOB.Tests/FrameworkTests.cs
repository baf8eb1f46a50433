/*
 * Checks that a DatabaseUnitOfWork commits or rolls back its local and merged databases as one, on
 * a fresh pair of database files in a temporary folder. WriteBoth puts one named row into each
 * database, and Count reads back how many rows carry that name in each.
 */
using System;
using System.IO;
using MOB.Common.DB;
using MOB.Common.DB.Tables;
using Xunit;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The framework (MOB.Common and MILEZO.MOB.Common) that every data job writes through.
    /// </summary>
    public class FrameworkTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, so the two database files start empty.
        /// </summary>
        readonly string mFolder = Directory.CreateTempSubdirectory("milezo-db").FullName;

        public void Dispose() => Directory.Delete(mFolder, true);

        DatabaseService NewService() =>
            new DatabaseService(Path.Combine(mFolder, "local.db"), Path.Combine(mFolder, "merged.db"));

        static void WriteBoth(DatabaseUnitOfWork uow, string name)
        {
            // The files are new, so the table is created in both databases before the inserts.
            uow.Db.Connection.CreateTable<DatabaseTableVersionInfo>();
            uow.MergedDb.Connection.CreateTable<DatabaseTableVersionInfo>();
            uow.Db.Connection.Insert(new DatabaseTableVersionInfo { Name = name, Version = 1 });
            uow.MergedDb.Connection.Insert(new DatabaseTableVersionInfo { Name = name, Version = 1 });
        }

        static (int local, int merged) Count(DatabaseService service, string name)
        {
            using (var uow = service.CreateReadable())
            {
                return (uow.Db.Connection.Table<DatabaseTableVersionInfo>().Count(t => t.Name == name),
                        uow.MergedDb.Connection.Table<DatabaseTableVersionInfo>().Count(t => t.Name == name));
            }
        }

        [Fact]
        public void UnitOfWorkCommitsOrRollsBackBothDatabasesTogether()
        {
            var service = NewService();

            using (var uow = service.CreateWritable())
            {
                WriteBoth(uow, "kept");
                uow.Commit();
            }
            using (var uow = service.CreateTransaction())
            {
                WriteBoth(uow, "dropped");
                uow.Rollback();
            }

            // A committed write shows in both databases, (1, 1); a rolled-back one in neither, (0,
            // 0).
            Assert.Equal((1, 1), Count(service, "kept"));
            Assert.Equal((0, 0), Count(service, "dropped"));
        }
    }
}
