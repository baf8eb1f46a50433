/*
 * Manages locally stored daily dead-bird inputs for broilers on top of
 * BaseProductionDailyInputModelManager. The constructor only forwards the services to the base
 * class and sets the plugin and resource type strings. Unlike the vaccination manager, it sets no
 * activity category and keeps no lookup managers. GetPropertyList describes the record's fields:
 * general counts, calculated sums, one count per death reason, location and move-in links,
 * timestamps, the reason value list and the source type.
 */
using System.Collections.Generic;

using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.BroilerMgmt.Web;

using MOB.Common.DB;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties;
using MILEZO.Shared.Plugins.BroilerMgmt.Web;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
  /// <summary>
  /// Dead bird manager for Broilers
  /// </summary>
  public class ChickenBroilerDeadBirdManager : BaseProductionDailyInputModelManager<ChickenBroilerDeadBird>
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ChickenBroilerDeadBirdManager"/> class.
    /// </summary>
    /// <param name="dbService">Database service instance</param>
    /// <param name="dataSyncService">DataSyncService instance</param>
    /// <param name="appSettings">Application settings</param>
    /// <param name="farmTimeZoneHelper">Farm time zone helper instance</param>
    public ChickenBroilerDeadBirdManager(IDatabaseService dbService,
                                   ISyncService dataSyncService,
                                   ApplicationSettings appSettings,
                                   FarmTimeZoneHelper farmTimeZoneHelper)
      : base(dbService, dataSyncService, appSettings, farmTimeZoneHelper)
    {
      PluginType = "ProductionsCore";
      UiPluginType = "ProductionsCore";
      // Both plugin type strings are the same values the vaccination manager uses; only
      // ResourceType differs between them.
      ResourceType = "broiler/deadbirds";
    }
    #endregion Constructor

    /// <summary>
    /// Get the properties list of the implemented model
    /// </summary>
    /// <returns>List of <see cref="IObjProperty"/></returns>
    public override List<IObjProperty> GetPropertyList()
    {
      // Every count property below takes the same DeathCount entry from this object info, from the
      // general death and selected counts to each death reason. Only ActivityTick, LocationId and
      // MoveInId use other entries.
      var objInfo = new BroilerDeadBirdObjectInfo();

      // Id, Gender, the three calculated sum properties, DeadReasonValueList and SourceType take
      // no object info, and ByReasonProperty takes only the flag true. The time zone helper goes
      // only to ActivityTick, ModifiedTime and CreatedTime. A new list is built on each call.
      return new List<IObjProperty>()
      {
        new IdProperty<ChickenBroilerDeadBird>(),
        new ActivityTickProperty<ChickenBroilerDeadBird>(mFarmTimeZoneHelper, objInfo.ActivityTick),
        new GenderProperty<ChickenBroilerDeadBird>(),
        new GeneralDeathProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new GeneralSelectedProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new CalculatedSumOfDeadProperty<ChickenBroilerDeadBird>(),
        new CalculatedSumOfSelectedProperty<ChickenBroilerDeadBird>(),
        new CalculatedTotalProperty<ChickenBroilerDeadBird>(),
        new ByReasonProperty<ChickenBroilerDeadBird>(true),
        new DeadProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new CardiacDeathProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new SuffocationProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new CrushedProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new PredatorProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new AbnormalProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new SmallProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new EmaciatedProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new CannibalismProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new LegProblemProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new DiarrheaProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new RespiratoryDiseasesProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new OtherDiseasesProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new OtherReasonsProperty<ChickenBroilerDeadBird>(objInfo.DeathCount),
        new LocationIdProperty<ChickenBroilerDeadBird>(objInfo.LocationId),
        new MoveInIdProperty<ChickenBroilerDeadBird>(objInfo.MoveInId),
        new ModifiedTimeProperty<ChickenBroilerDeadBird>(mFarmTimeZoneHelper),
        new CreatedTimeProperty<ChickenBroilerDeadBird>(mFarmTimeZoneHelper),
        new DeadReasonValueListProperty<ChickenBroilerDeadBird>(),
        new SourceTypeProperty<ChickenBroilerDeadBird>()
      };
    }
  }
}
