namespace MILEZO.MOB.Plugins.Houses.Core.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class HousesStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal HousesStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MILEZO.MOB.Plugins.Houses.Core.Resources.HousesStrings", typeof(HousesStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cleaning.
        /// </summary>
        public static string Cleaning_Title {
            get {
                return ResourceManager.GetString("Cleaning_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cleaning &amp; Drinking System.
        /// </summary>
        public static string CleaningDrinkingSystem_Title {
            get {
                return ResourceManager.GetString("CleaningDrinkingSystem_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disinfection.
        /// </summary>
        public static string Disinfection_Title {
            get {
                return ResourceManager.GetString("Disinfection_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emergency Power Supply Test.
        /// </summary>
        public static string EmergencyPowerSupplyTest_Title {
            get {
                return ResourceManager.GetString("EmergencyPowerSupplyTest_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity Log.
        /// </summary>
        public static string HouseLog_Title {
            get {
                return ResourceManager.GetString("HouseLog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity.
        /// </summary>
        public static string Houses_Actual {
            get {
                return ResourceManager.GetString("Houses_Actual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Age.
        /// </summary>
        public static string Houses_Age {
            get {
                return ResourceManager.GetString("Houses_Age", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aim.
        /// </summary>
        public static string Houses_Aim {
            get {
                return ResourceManager.GetString("Houses_Aim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day.
        /// </summary>
        public static string Houses_BatchDay {
            get {
                return ResourceManager.GetString("Houses_BatchDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        public static string Houses_BatchDayDuration {
            get {
                return ResourceManager.GetString("Houses_BatchDayDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class A.
        /// </summary>
        public static string Houses_ClassA {
            get {
                return ResourceManager.GetString("Houses_ClassA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Class B.
        /// </summary>
        public static string Houses_ClassB {
            get {
                return ResourceManager.GetString("Houses_ClassB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diff..
        /// </summary>
        public static string Houses_Diff {
            get {
                return ResourceManager.GetString("Houses_Diff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Egg Production.
        /// </summary>
        public static string Houses_EggProduction {
            get {
                return ResourceManager.GetString("Houses_EggProduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EPH-A.
        /// </summary>
        public static string Houses_EPHA {
            get {
                return ResourceManager.GetString("Houses_EPHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EPH-H.
        /// </summary>
        public static string Houses_EPHH {
            get {
                return ResourceManager.GetString("Houses_EPHH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Female.
        /// </summary>
        public static string Houses_Female {
            get {
                return ResourceManager.GetString("Houses_Female", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go To Batch.
        /// </summary>
        public static string Houses_GoToBatch {
            get {
                return ResourceManager.GetString("Houses_GoToBatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go To Flock.
        /// </summary>
        public static string Houses_GoToFlock {
            get {
                return ResourceManager.GetString("Houses_GoToFlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to empty.
        /// </summary>
        public static string Houses_HouseIsEmpty {
            get {
                return ResourceManager.GetString("Houses_HouseIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tap to move in.
        /// </summary>
        public static string Houses_HouseIsEmpty_TapToMoveIn {
            get {
                return ResourceManager.GetString("Houses_HouseIsEmpty_TapToMoveIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient data to calculate FCR.
        /// </summary>
        public static string Houses_Insufficient_Data_For_FCR {
            get {
                return ResourceManager.GetString("Houses_Insufficient_Data_For_FCR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laying Rate.
        /// </summary>
        public static string Houses_LayingRate {
            get {
                return ResourceManager.GetString("Houses_LayingRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legend.
        /// </summary>
        public static string Houses_Legend {
            get {
                return ResourceManager.GetString("Houses_Legend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liveability.
        /// </summary>
        public static string Houses_Liveability {
            get {
                return ResourceManager.GetString("Houses_Liveability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Male.
        /// </summary>
        public static string Houses_Male {
            get {
                return ResourceManager.GetString("Houses_Male", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Missing input].
        /// </summary>
        public static string Houses_MissingInput {
            get {
                return ResourceManager.GetString("Houses_MissingInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to over 21 Days.
        /// </summary>
        public static string Houses_OverPeriod {
            get {
                return ResourceManager.GetString("Houses_OverPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PEF available on at least {0} days.
        /// </summary>
        public static string Houses_PefAvailableOn {
            get {
                return ResourceManager.GetString("Houses_PefAvailableOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PEF is only available on week or period overview page.
        /// </summary>
        public static string Houses_PefWarning {
            get {
                return ResourceManager.GetString("Houses_PefWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prod. Efficiency.
        /// </summary>
        public static string Houses_ProductionEfficiency {
            get {
                return ResourceManager.GetString("Houses_ProductionEfficiency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotate for more options.
        /// </summary>
        public static string Houses_Rotate {
            get {
                return ResourceManager.GetString("Houses_Rotate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string Houses_Title {
            get {
                return ResourceManager.GetString("Houses_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string Houses_Today {
            get {
                return ResourceManager.GetString("Houses_Today", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Egg.
        /// </summary>
        public static string Houses_TotalEgg {
            get {
                return ResourceManager.GetString("Houses_TotalEgg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total FCR.
        /// </summary>
        public static string Houses_TotalFcr {
            get {
                return ResourceManager.GetString("Houses_TotalFcr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total FCR.
        /// </summary>
        public static string Houses_TotalFcrChartTitile {
            get {
                return ResourceManager.GetString("Houses_TotalFcrChartTitile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Prod. Efficiency.
        /// </summary>
        public static string Houses_TotalPefChartTitle {
            get {
                return ResourceManager.GetString("Houses_TotalPefChartTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water:Feed Ratio.
        /// </summary>
        public static string Houses_WaterFeedConsumptionRatio {
            get {
                return ResourceManager.GetString("Houses_WaterFeedConsumptionRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Week FCR Trend.
        /// </summary>
        public static string Houses_WeekFcrChartTitile {
            get {
                return ResourceManager.GetString("Houses_WeekFcrChartTitile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Week. {0}.
        /// </summary>
        public static string Houses_WeekPef {
            get {
                return ResourceManager.GetString("Houses_WeekPef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weight.
        /// </summary>
        public static string Houses_Weight {
            get {
                return ResourceManager.GetString("Houses_Weight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yesterday.
        /// </summary>
        public static string Houses_Yesterday {
            get {
                return ResourceManager.GetString("Houses_Yesterday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Farm Structure.
        /// </summary>
        public static string HousesEmptyFarm_EditFarmStructure {
            get {
                return ResourceManager.GetString("HousesEmptyFarm_EditFarmStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This farm do not have correct Age, Gender or Batch-Day, so there is no data to be show.
        /// </summary>
        public static string HousesEmptyFarm_Text1 {
            get {
                return ResourceManager.GetString("HousesEmptyFarm_Text1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotate for more options.
        /// </summary>
        public static string HousesLandscape_Rotate {
            get {
                return ResourceManager.GetString("HousesLandscape_Rotate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No data to output.
        /// </summary>
        public static string HousesNoDataError {
            get {
                return ResourceManager.GetString("HousesNoDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string HousesOverviewLandscape_Location {
            get {
                return ResourceManager.GetString("HousesOverviewLandscape_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string HousesOverviewLandscape_Value {
            get {
                return ResourceManager.GetString("HousesOverviewLandscape_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity Log.
        /// </summary>
        public static string HousesRightMenu_ActivityLog {
            get {
                return ResourceManager.GetString("HousesRightMenu_ActivityLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cleaning.
        /// </summary>
        public static string HousesRightMenu_Cleaning {
            get {
                return ResourceManager.GetString("HousesRightMenu_Cleaning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cleaning &amp; Drinking System.
        /// </summary>
        public static string HousesRightMenu_CleaningDrinkingSystem {
            get {
                return ResourceManager.GetString("HousesRightMenu_CleaningDrinkingSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disinfection.
        /// </summary>
        public static string HousesRightMenu_Disinfection {
            get {
                return ResourceManager.GetString("HousesRightMenu_Disinfection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Houses.
        /// </summary>
        public static string HousesRightMenu_EditHouses {
            get {
                return ResourceManager.GetString("HousesRightMenu_EditHouses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EPST.
        /// </summary>
        public static string HousesRightMenu_EmergencyPowerSupplyTest {
            get {
                return ResourceManager.GetString("HousesRightMenu_EmergencyPowerSupplyTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to House Activities.
        /// </summary>
        public static string HousesRightMenu_HouseActivities {
            get {
                return ResourceManager.GetString("HousesRightMenu_HouseActivities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pest Control.
        /// </summary>
        public static string HousesRightMenu_PestControl {
            get {
                return ResourceManager.GetString("HousesRightMenu_PestControl", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Houses.
        /// </summary>
        public static string LefMenu_Houses {
            get {
                return ResourceManager.GetString("LefMenu_Houses", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pest Control.
        /// </summary>
        public static string PestControl_Title {
            get {
                return ResourceManager.GetString("PestControl_Title", resourceCulture);
            }
        }
    }
}
