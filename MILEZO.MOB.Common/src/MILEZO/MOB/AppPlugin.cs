/*
 * Names the app's core modules as string constants; being const, they are compiled into every
 * caller and can serve as switch labels or attribute arguments.
 */
namespace MILEZO.MOB
{
   public class AppPlugin
   {
      public const string MAIN = "MainCore";
      public const string HOUSES = "HousesCore";
      public const string BATCH = "BatchCore";
      public const string BREEDER = "BreederCore";
      public const string SILO = "SiloCore";
      public const string MASTERDATA = "MasterDataCore";
      public const string ACTIVITYLOG = "ActivityLogCore";
      public const string PRODUCTIONS = "ProductionsCore";
      public const string ALARMS = "AlarmCore";
      public const string ASSESSMENTS = "AssessmentCore";
      public const string UNSYNC = "Unsync";
   }
}
