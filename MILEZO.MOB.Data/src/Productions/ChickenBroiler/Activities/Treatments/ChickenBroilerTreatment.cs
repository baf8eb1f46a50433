using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.BroilerMgmt.Web;
using MILEZO.Shared.Production.Treatment;
using MOB.Common.DB;
using MOB.Common.Http;

using MOB.Common;

using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Api.Param;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Integrity;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments
{
  /// <summary>
  /// Chicken treatemnt implementation
  /// </summary>
  public class ChickenBroilerTreatment : BaseFarmModel, ITreatment
  {
    /// <summary>
    /// Gets or sets the location id
    /// </summary>
    public string LocationId
    {
      // Stored as a string; used as the related location of the treatment.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the activity tick
    /// </summary>
    public long? ActivityTick
    {
      // Nullable tick for when the treatment was applied.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the medicament id
    /// </summary>
    public string MedicamentId
    {
      // Empty or null means no medicament is linked.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the delivery slip no
    /// </summary>
    public string DeliverySlipNo
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the dosage
    /// </summary>
    public decimal? Dosage
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the dosage unit
    /// </summary>
    public int? DosageUnit
    {
      // Holds the numeric value of the dosage unit enum.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the treatment days
    /// </summary>
    public int? TreatmentDays
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the waiting time
    /// </summary>
    public int? WaitingTime
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the description
    /// </summary>
    public string Description
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the document no
    /// </summary>
    public string DocumentNo
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the route type
    /// </summary>
    public int? RouteType
    {
      // Holds the numeric value of the route type enum, null when no route is set.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets Applying Person Id
    /// </summary>
    public string ApplyingPersonId
    {
      // Stored as a string id of the applying person.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the veterinarian id
    /// </summary>
    public string VeterinarianId
    {
      // Stored as a string id; null when no veterinarian is recorded.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the charge number
    /// </summary>
    public string ChargeNumber
    {
      get;
      set;
    }
  }
}
