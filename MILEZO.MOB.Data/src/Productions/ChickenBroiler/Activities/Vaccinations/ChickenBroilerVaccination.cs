using MILEZO.MOB.Api.Param;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Vaccines;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Plugins.BroilerMgmt.Web;
using MILEZO.Shared.Production.Vaccination;

using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Http;


namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations
{
  /// <summary>
  /// Implements a chicken vaccination
  /// </summary>
  public class ChickenBroilerVaccination : BaseFarmModel, IVaccination
  {
    /// <summary>
    /// Gets or sets the location where vaccination happened
    /// </summary>
    public string LocationId
    {
      // Stored as a string; mapping to the server converts it to a nullable Guid.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the activity tick
    /// </summary>
    public long? ActivityTick
    {
      // Nullable tick; it is copied unchanged into the activity log, so a null here gives a log
      // entry with no activity time.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the vaccine id
    /// </summary>
    public string VaccineId
    {
      // Empty or null means no vaccine; it maps to a null Guid on upload.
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
      // Holds the numeric value of the DosageUnit enum; mapping casts it both ways.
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
      // Holds the numeric value of the RouteType enum, null when no route is set.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets Applying Person Id
    /// </summary>
    public string ApplyingPersonId
    {
      // Stored as a string and converted to a nullable Guid when sent to the server.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the veterinarian id
    /// </summary>
    public string VeterinarianId
    {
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
