using MILEZO.MOB.Data.Model;
using System;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Assessments
{
    public class Assessment : BaseFarmModel
    {
        public string Name { get; set; }
        public int? SampleCount { get; set; }
        public string Comment { get; set; }
        public string LocationId { get; set; }
        public int? Gender { get; set; }
        public int? Option { get; set; }
        public long? ActivityTick { get; set; }
        public string QuestionGroupId { get; set; }
        public long? HatchTick { get; set; }
        
        [Obsolete]
        public int? AnimalAge { get; set; }

        /// <summary>
        /// Raise this number whenever a column changes, and add a matching step to
        /// ExecutePreUpgrade.
        /// </summary>
        public override int GetTableVersion()
        {
            return 2;
        }

        public override void ExecutePreUpgrade(SQLite.SQLiteConnection connection, int oldVer, int newVer)
        {
            /**
             * oldVer is the old table version and newVer is the new table version.
             * If the old table version is smaller than the new table version, do some migration queries.
             * If there are multiple changes in the table version, we can handle them using if statements.
             */

            for (int i = oldVer; i < newVer; i++)
            {
                // Version 1 had no HatchTick column.
                if (i == 1)
                {
                    // Migration for migrating from version 1 to the current version

                    connection.Execute("ALTER TABLE Assessment ADD HatchTick integer NULL;");

                    //to cause the table to reload from server
                    if (connection.HasTable("LastUpdateTimestamp"))
                    {
                        // Clearing the stored sync timestamp for assessments forces a full
                        // download, which fills HatchTick for rows that already exist.
                        connection.Execute(string.Format("DELETE FROM LastUpdateTimestamp where name LIKE '%{0}%';", "assessments"));
                    }                    
                }
            }
        }

    }
}
