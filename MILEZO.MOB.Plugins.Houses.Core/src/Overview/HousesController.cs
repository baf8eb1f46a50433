/*
 * Builds the data behind a houses overview screen for the selected farm: a per-location production
 * summary, a flag for whether any location exists, and a landscape grid of daily batch figures
 * that can be paged by day. Grid requests find the farm's start of today as a UTC instant. They
 * then build one shared list of property readers and look up each location's production state. The
 * private GetGridData turns each requested day into columns (ParseColumns) and rows (ParseSection,
 * then ParseRowData). The property readers are shared by every row, so ParseRowData rebinds them
 * to each row's batch object before reading any value. Connection state changes are forwarded
 * between Initialize and Uninitialize.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Connection;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Houses.Core.Error;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property;
using MILEZO.MOB.Plugins.Houses.Core.Overview.Productions;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.Data.Helper;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview
{
    /// <summary>
    /// Runs its queries through the base class PerformTask helper, with each call opening its own
    /// readable database unit. It resolves a production-specific controller per location so that
    /// batch figures come from the right kind of production.
    /// </summary>
    public class HousesController : CoreController
    {
        private const int NORMAL_PEF_MAX = 400;
        private const int NORMAL_FCR_MAX = 3;
        private const int NORMAL_WFR_MAX = 3;

        /// <summary>
        /// Provides both the current connection state and the event this controller re-raises.
        /// </summary>
        private readonly ConnectionManager mConnectionManager;
        private IMilezoAppService mAppService;
        private IDatabaseService mDbService;
        private ApplicationSettings mAppSettings;
        /// <summary>
        /// Used only to resolve production controllers by type in GetProductionController.
        /// </summary>
        private Container mContainer;
        private LocationManager mLocationManager;
        private FarmTimeZoneHelper mTimezoneHelper;
        private ProductionsHelper mProductionHelper;

        /// <summary>
        /// Built here rather than injected, and used only to attach the no-data error in the public
        /// GetGridData.
        /// </summary>
        private HousesErrorHelper mErrorHelper;

        /// <summary>
        /// Raised with the original sender and arguments each time the connection manager reports a
        /// change, but only while subscribed through Initialize.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        /// The medium priority scheduler from the provider is passed to the base controller, and
        /// the rest of the dependencies are stored as given.
        /// </summary>
        public HousesController(ITaskSchedulerProvider schedulerProvider,
            ConnectionManager connectionManager, IMilezoAppService appService, IDatabaseService dbService,
            ApplicationSettings appSettings, Container container, LocationManager locationManager,
            FarmTimeZoneHelper farmTimeZoneHelper, ProductionsHelper productionHelper) :
            base(schedulerProvider.MediumPriorityScheduler)
        {
            mConnectionManager = connectionManager;
            mAppService = appService;
            mDbService = dbService;
            mAppSettings = appSettings;
            mContainer = container;
            mLocationManager = locationManager;
            mTimezoneHelper = farmTimeZoneHelper;
            mProductionHelper = productionHelper;

            mErrorHelper = new HousesErrorHelper();
        }

        /// <summary>
        /// Produces one summary entry per location of the selected farm, taken from the production
        /// controller for that location's type.
        /// </summary>
        public Task<MilezoEventArgs<HousesObjectData>> GetListData()
        {
            return PerformTask("HousesController.GetListData", (ct) =>
            {
                // A single readable unit serves every location in the loop and is disposed once
                // the lambda returns.
                using (var readableDb = mDbService.CreateReadable())
                {
                    // ToList runs the query once, so the loop below does not query the database
                    // again while iterating.
                    var locations = mLocationManager.GetDataQueryBySelectedFarm(readableDb).ToList();

                    var objData = new HousesObjectData();
                    foreach (var l in locations)
                    {
                        // check cancel token
                        ct.ThrowIfCancellationRequested();

                        // calculate data
                        var controller = GetProductionController((ProductionType)l.ProductionType);
                        if (controller != null)
                        {
                            // Locations whose production type has no controller are skipped, so
                            // Data can hold fewer entries than there are locations.
                            objData.Data.Add(controller.GetDataAsync(readableDb, l, ct));
                        }
                    }

                    // All the work is done synchronously inside the lambda, so an already
                    // completed task is returned.
                    return Task.FromResult(new MilezoEventArgs<HousesObjectData>() { Data = objData });
                }
            });
        }

        /// <summary>
        /// Maps the four supported production types to controllers from the container. Any other
        /// type gives null, and every caller checks for that and skips the location.
        /// </summary>
        private BaseProductionController GetProductionController(ProductionType type)
        {
            switch (type)
            {
                case ProductionType.Turkey:
                    return mContainer.GetInstance<TurkeyBroilerController>();
                case ProductionType.Ducks:
                    return mContainer.GetInstance<DuckBroilerController>();
                case ProductionType.ChickenBroiler:
                    return mContainer.GetInstance<ChickenBroilerController>();
                case ProductionType.LayerCommercial:
                    return mContainer.GetInstance<LayerCommercialController>();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reports true as soon as the selected farm's location query counts at least one entry,
        /// and false for a farm with none.
        /// </summary>
        public Task<MilezoEventArgs<bool>> HasLocation()
        {
            return PerformTask("HousesController.HasLocation", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    if (mLocationManager.GetDataQueryBySelectedFarm(readableDb).Count() > 0)
                    {
                        return PackageTaskResult(true);
                    }
                    else
                    {
                        return PackageTaskResult(false);
                    }
                }
            });
        }

        /// <summary>
        /// Unlike the other queries, this runs synchronously on the calling thread and opens its
        /// own readable unit just for this check.
        /// </summary>
        public bool IsBFNIntegrated(string locationId)
        {
            using (var readableDb = mDbService.CreateReadable())
            {
                return mLocationManager.IsLocationHasBFNConnect(readableDb, locationId);
            }
        }

        /// <summary>
        /// Takes the current time in the farm's time zone, truncates it to the start of that day
        /// and converts it to UTC. The grid therefore opens on the farm's today, even when the UTC
        /// date is different.
        /// </summary>
        public Task<MilezoEventArgs<HousesLandscapeDataList>> GetGridDataList()
        {
            var utcNow = DateTimeHelper.DateTimeNow(mTimezoneHelper.FarmTimeZoneInfo).StartOfDay();
            var date = mTimezoneHelper.ConvertTimeToUtc(utcNow, mTimezoneHelper.FarmTimeZoneInfo);

            return GetGridDataList(date);
        }

        /// <summary>
        /// Builds a paged grid with one page per day, starting from the earliest move-in among
        /// occupied locations. Only the pages around the requested date are filled.
        /// </summary>
        private Task<MilezoEventArgs<HousesLandscapeDataList>> GetGridDataList(DateTime date)
        {
            return PerformTask("HousesController.GetGridDataList", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var ret = new MilezoEventArgs<HousesLandscapeDataList>();
                    var landscapeData = new HousesLandscapeDataList();

                    var farm = mAppService.GetSelectedFarm(readableDb);

                    // Ordering by Priority here sets the order of the rows in every page.
                    var locations = mLocationManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority).ToList();

                    // Each property reads one value from a HousesDailyBatchByTime. The same
                    // instances serve every day and every row, and ParseRowData rebinds them per
                    // row.
                    var propList = new List<BaseObjProperty<HousesDailyBatchByTime>>();

                    propList.Add(new LocationNameProperty());
                    propList.Add(new BatchNameProperty());
                    propList.Add(new BatchDayProperty());
                    propList.Add(new DeadBirdProperty());
                    propList.Add(new MaleDeadBirdProperty());
                    propList.Add(new FemaleDeadBirdProperty());
                    propList.Add(new FeedConsumptionProperty(mAppSettings));
                    propList.Add(new HumidityProperty());
                    propList.Add(new TemperatureProperty(mAppSettings));
                    propList.Add(new WaterConsumptionProperty(mAppSettings));
                    propList.Add(new WeightProperty(mAppSettings));
                    propList.Add(new MaleWeightProperty(mAppSettings));
                    propList.Add(new FemaleWeightProperty(mAppSettings));

                    // The egg columns are added for the whole grid when at least one location is a
                    // commercial layer, so the other locations get these columns too.
                    if (locations.Any(l => l.ProductionType == (int)ProductionType.LayerCommercial))
                    {
                        propList.Add(new TotalEggCountProperty());
                        propList.Add(new EggWeightProperty(mAppSettings));
                    }

                    foreach (var p in propList)
                    {
                        // Called before any batch object is bound. ParseRowData calls Initialize
                        // again after setting Obj.
                        p.Initialize();
                    }

                    var farmTimeZone = mTimezoneHelper.FarmTimeZoneInfo;
                    // today is the UTC instant of the farm's midnight. Day counts and the
                    // comparisons in the private GetGridData are made against this value.
                    var today = mTimezoneHelper.ConvertTimeToUtc(DateTimeHelper.StartOfToday(farmTimeZone), farmTimeZone);

                    var longestDay = 0;
                    var productionDatas = new Dictionary<string, ProductionData>();
                    foreach (var l in locations)
                    {
                        // Production state here is looked up at the current UTC tick, whereas the
                        // public GetGridData looks it up at the farm's start of today.
                        var productionData = mProductionHelper.GetLocationProductionData(readableDb, l.Id, DateTime.UtcNow.Ticks);

                        // Dictionary.Add throws if two locations share an Id, so location Ids must
                        // be unique within the farm.
                        productionDatas.Add(l.Id, productionData);

                        if (productionData.State == ProductionState.Occupied)
                        {
                            // Counts calendar days inclusively. A move-in that started three days
                            // before today's midnight gives 3 days plus 1, which is 4 pages, and a
                            // move-in today gives 1.
                            var dayAfter = (new TimeSpan(today.Ticks - productionData.MoveInStartOfDayTick)).Days + 1;
                            // Keeps the largest count among occupied locations, so the grid
                            // reaches back to the oldest batch still in place.
                            longestDay = longestDay > dayAfter ? longestDay : dayAfter;
                        }
                    }
                    longestDay = longestDay == 0 ? 1 : longestDay;        // make sure there is at least one day

                    // Try to parse the date into display
                    // to startOfDay -> startOfDayUtc
                    var targetStartOfDayUtc = mTimezoneHelper.ConvertTimeToUtc(DateTimeHelper.StartOfDay(DateTimeHelper.ToDateTimeInTimeZone(date.Ticks, farmTimeZone)), farmTimeZone);

                    // Starting scroll index from date - Today
                    var scrollIndex = longestDay - (today - targetStartOfDayUtc).Days - 1;

                    // NOTE: Boundary index
                    //
                    // |<= previousIndex |<= located index / scrollIndex |<= nextIndex
                    // first/last will be out of grid
                    // so will have 2 dates at boundary

                    var maxIndex = scrollIndex;
                    // Loads the next page as well only when there are more than three pages and
                    // the current page is not the last one. With longestDay 10 and a date two days
                    // back, scrollIndex is 7, so maxIndex becomes 8 and minIndex 6. When the date
                    // is today, scrollIndex is 9, which is the last index, so only pages 8 and 9
                    // load.
                    if (!(longestDay <= 3) && scrollIndex != longestDay - 1)
                    {
                        maxIndex = scrollIndex + 1;        // able to see all dates and not last item
                    }
                    // The previous page is included unless the current one is the first page, so
                    // the index never goes below 0.
                    var minIndex = scrollIndex > 0 ? scrollIndex - 1 : 0;

                    // Page i stands for StartDate plus i days. Page longestDay - 1 is the
                    // requested date itself.
                    landscapeData.StartDate = targetStartOfDayUtc - TimeSpan.FromDays(longestDay - 1);
                    landscapeData.CurrentIndex = scrollIndex;
                    landscapeData.Count = longestDay;
                    // Only the indices inside the window are written, and the other entries of
                    // Datas are left as they are.
                    for (int i = minIndex; i <= maxIndex; i++)
                    {
                        // Counts back from the requested date. For example, with longestDay 4,
                        // page 0 is three days before it and page 3 is the date itself.
                        var targetDate = targetStartOfDayUtc - TimeSpan.FromDays(longestDay - 1 - i);
                        var gridData = GetGridData(readableDb, farmTimeZone, today, targetDate, farm.Name, locations, productionDatas, propList);
                        // The private GetGridData gives null for days after today, and those pages
                        // are left empty.
                        if (gridData != null)
                        {
                            landscapeData.Datas[i] = gridData;
                        }
                    }

                    ret.Data = landscapeData;

                    return Task.FromResult(ret);
                }
            });
        }

        /// <summary>
        /// Builds a single day's grid. targetDate is compared with the farm's midnight in UTC, so
        /// it should be the UTC start of a farm day. When the date is after today, Data is null and
        /// a no-data error is attached.
        /// </summary>
        public Task<MilezoEventArgs<GridDataSet>> GetGridData(DateTime targetDate)
        {
            return PerformTask("HousesController.GetGridData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var ret = new MilezoEventArgs<GridDataSet>();

                    var farm = mAppService.GetSelectedFarm(readableDb);

                    var locations = mLocationManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority).ToList();

                    var propList = new List<BaseObjProperty<HousesDailyBatchByTime>>();

                    propList.Add(new LocationNameProperty());
                    propList.Add(new BatchNameProperty());
                    propList.Add(new BatchDayProperty());
                    propList.Add(new DeadBirdProperty());
                    propList.Add(new MaleDeadBirdProperty());
                    propList.Add(new FemaleDeadBirdProperty());
                    propList.Add(new FeedConsumptionProperty(mAppSettings));
                    propList.Add(new HumidityProperty());
                    propList.Add(new TemperatureProperty(mAppSettings));
                    propList.Add(new WaterConsumptionProperty(mAppSettings));
                    propList.Add(new WeightProperty(mAppSettings));
                    propList.Add(new MaleWeightProperty(mAppSettings));
                    propList.Add(new FemaleWeightProperty(mAppSettings));

                    // Same rule as in the paged builder: one commercial layer location adds the
                    // egg columns for every row.
                    if (locations.Any(l => l.ProductionType == (int)ProductionType.LayerCommercial))
                    {
                        propList.Add(new TotalEggCountProperty());
                        propList.Add(new EggWeightProperty(mAppSettings));
                    }

                    foreach (var p in propList)
                    {
                        p.Initialize();
                    }

                    var farmTimeZone = mTimezoneHelper.FarmTimeZoneInfo;
                    var today = mTimezoneHelper.ConvertTimeToUtc(DateTimeHelper.StartOfToday(farmTimeZone), farmTimeZone);

                    var productionDatas = new Dictionary<string, ProductionData>();
                    foreach (var l in locations)
                    {
                        // Production state is taken as of the farm's start of today, not the
                        // current tick, so the occupancy used for every row is the one at that
                        // midnight.
                        var productionData = mProductionHelper.GetLocationProductionData(readableDb, l.Id, today.Ticks);

                        productionDatas.Add(l.Id, productionData);
                    }

                    var gridData = GetGridData(readableDb, farmTimeZone, today, targetDate, farm.Name, locations, productionDatas, propList);

                    ret.Data = gridData;

                    // Null here means targetDate was later than today.
                    if (gridData == null)
                    {
                        ret.AddError(mErrorHelper.GetMobErrorInfo(HousesErrorCode.HousesNoDataError));
                    }

                    return Task.FromResult(ret);
                }
            });
        }

        /// <summary>
        /// Returns null for any target after today. Otherwise it gives a dataset labelled with the
        /// farm name and the date, with columns and a single section of location rows.
        /// </summary>
        private GridDataSet GetGridData(DatabaseUnitOfWork readableDb, TimeZoneInfo farmTimeZone, DateTime today, DateTime targetDate,
            string farmName, List<Location> locations, Dictionary<string, ProductionData> productionDatas, List<BaseObjProperty<HousesDailyBatchByTime>> propList)
        {
            GridDataSet gridData = null;

            // Both instants are moved into the farm's time zone, so the "today" check below
            // compares farm calendar dates and not UTC dates.
            var farmToday = DateTimeHelper.ToDateTimeInTimeZone(today.Ticks, farmTimeZone);
            var farmTarget = DateTimeHelper.ToDateTimeInTimeZone(targetDate.Ticks, farmTimeZone);
            if (targetDate <= today)
            {
                gridData = new GridDataSet();
                string date = string.Empty;
                // Only the farm's current day gets the localized "today" prefix before the short
                // date. Other days show the short date alone.
                if (farmTarget.Date == farmToday.Date)
                {
                    date = $"{HousesStrings.Houses_Today} {DateTimeHelper.GetDateString(farmTarget, null, "d")}";
                }
                else
                {
                    date = DateTimeHelper.GetDateString(farmTarget, null, "d");
                }

                gridData.MainLabel = farmName;
                gridData.SubLabel = date;

                // Columns are rebuilt for every day from the same property list, so every page has
                // the same set of columns.
                gridData.Columns = ParseColumns(propList);
                gridData.Sections = ParseSection(readableDb, locations, productionDatas, propList, farmTimeZone, targetDate);
            }

            return gridData;
        }

        /// <summary>
        /// The location column comes first and carries the chart legends. The batch name and the
        /// four gender-specific properties get no column of their own, because ParseRowData merges
        /// them into the location, dead bird and weight cells.
        /// </summary>
        private Dictionary<string, GridColumnData> ParseColumns(List<BaseObjProperty<HousesDailyBatchByTime>> propertyList)
        {
            var cols = new Dictionary<string, GridColumnData>();

            // Both list builders always add these six properties, so none of these Find results is
            // null. Removing one from a builder would make the comparisons below throw.
            var location = propertyList.Find(p => p.Metadata.Id == LocationNameProperty.METADATA_ID);
            var batch = propertyList.Find(p => p.Metadata.Id == BatchNameProperty.METADATA_ID);
            var male = propertyList.Find(p => p.Metadata.Id == MaleDeadBirdProperty.METADATA_ID);
            var female = propertyList.Find(p => p.Metadata.Id == FemaleDeadBirdProperty.METADATA_ID);
            var maleWeight = propertyList.Find(p => p.Metadata.Id == MaleWeightProperty.METADATA_ID);
            var femaleWeight = propertyList.Find(p => p.Metadata.Id == FemaleWeightProperty.METADATA_ID);

            cols.Add(location.Metadata.Id, new GridColumnData
            {
                Key = location.Metadata.Id,
                DisplayName = string.Empty,
                ValueType = location.Metadata.ValueType,
                LegendX = HousesStrings.HousesOverviewLandscape_Location,
                LegendY = HousesStrings.HousesOverviewLandscape_Value                
            });

            foreach (var p in propertyList)
            {
                if (p.Metadata.Id != batch.Metadata.Id && p.Metadata.Id != location.Metadata.Id &&
                    p.Metadata.Id != male.Metadata.Id && p.Metadata.Id != female.Metadata.Id &&
                    p.Metadata.Id != maleWeight.Metadata.Id && p.Metadata.Id != femaleWeight.Metadata.Id)
                {
                    var displayName = p.Metadata.DisplayName;
                    // A unit with a symbol is added in parentheses, so a name such as Weight with
                    // the symbol kg becomes "Weight (kg)". Without a unit or symbol, the plain
                    // name is kept.
                    if (p.Metadata.Unit != null && !string.IsNullOrEmpty(p.Metadata.Unit.Symbol))
                    {
                        displayName += $" ({p.Metadata.Unit.Symbol})";
                    }
                    cols.Add(p.Metadata.Id, new GridColumnData
                    {
                        Key = p.Metadata.Id,
                        DisplayName = displayName,
                        ValueType = p.Metadata.ValueType,
                    });
                }
            }

            return cols;
        }

        /// <summary>
        /// Puts every location into one section with Id "0". An occupied location that had moved in
        /// by the end of the target day gets its figures from its production controller, and every
        /// other location gets an empty row.
        /// </summary>
        private Dictionary<string, GridSectionData> ParseSection(DatabaseUnitOfWork readableDb, List<Location> locations,
            Dictionary<string, ProductionData> productionDatas, List<BaseObjProperty<HousesDailyBatchByTime>> propList,
            TimeZoneInfo farmTimeZone, DateTime targetDate)
        {
            var sections = new Dictionary<string, GridSectionData>();

            var section = new GridSectionData { Id = "0", MainLabel = string.Empty, SubLabel = string.Empty };

            // Both ends of the target day come from the timezone helper, and they bound the batch
            // query below.
            var targetStart = mTimezoneHelper.GetUtcStartOfDayTick(targetDate.Ticks);
            var targetEnd = mTimezoneHelper.GetUtcEndOfDayTick(targetDate.Ticks);

            foreach (var l in locations)
            {
                // The indexer throws if a location has no entry, and both callers fill
                // productionDatas for every location in the same list.
                var productionData = productionDatas[l.Id];

                // The second condition leaves out days that ended before the batch moved in, so
                // those days get an empty row instead.
                if (productionData.State == ProductionState.Occupied && targetEnd >= productionData.MoveInTick)
                {
                    var locationStart = targetStart;
                    // Clips the start of the query to the move-in tick. For a batch that moved in
                    // at 14:00 on the target day, the range runs from 14:00 to the end of that
                    // day.
                    if (locationStart < productionData.MoveInTick)
                    {
                        locationStart = productionData.MoveInTick;
                    }

                    var controller = GetProductionController(productionData.ProductionType);
                    if (controller != null)
                    {                        
                        // If the controller gives null, or the type has no controller, the
                        // location gets no row at all for that day.
                        var batchData = controller.GetDailyBatchData(readableDb, productionData, locationStart, targetEnd);
                        if (batchData != null)
                        {
                            batchData.LocationName = l.Name;
                            var rowData = ParseRowData(l.Id, propList, batchData);
                            section.Rows.Add(rowData.Id, rowData);
                        }
                    }
                }
                else
                {
                    // Unoccupied or not-yet-occupied locations still appear, with only the
                    // location name filled in.
                    var batchData = CreateEmptyDailyBatchData(productionData);
                    batchData.LocationName = l.Name;
                    var rowData = ParseRowData(l.Id, propList, batchData);
                    section.Rows.Add(rowData.Id, rowData);
                }
            }

            sections.Add(section.Id, section);

            return sections;
        }

        /// <summary>
        /// Ignores prodData and always returns a new, empty batch object.
        /// </summary>
        private HousesDailyBatchByTime CreateEmptyDailyBatchData(ProductionData prodData)
        {
            return new HousesDailyBatchByTime();
        }

        /// <summary>
        /// Binds every shared property to obj and re-initializes it before reading, so each value
        /// read belongs to this row. The location cell shows the location name with the batch name
        /// as its second label.
        /// </summary>
        protected GridRowData ParseRowData(string locationId, List<BaseObjProperty<HousesDailyBatchByTime>> propertyList,
            HousesDailyBatchByTime obj)
        {
            foreach (var p in propertyList)
            {
                p.Obj = obj;
                p.Initialize();
            }

            var location = propertyList.Find(p => p.Metadata.Id == LocationNameProperty.METADATA_ID);
            var batch = propertyList.Find(p => p.Metadata.Id == BatchNameProperty.METADATA_ID);

            var rowData = new GridRowData { Id = locationId, Tag = locationId };

            var locationCell = new GridCellData
            {
                Label1 = location.GetDisplay(),
                Label2 = batch.GetDisplay(),
                RawValue = location.GetRawValue()
            };
            rowData.Cells.Add(location.Metadata.Id, locationCell);

            foreach (var p in propertyList)
            {
                if (p.Metadata.Id != batch.Metadata.Id && p.Metadata.Id != location.Metadata.Id)
                {
                    // For gender-based batches, the male value goes into the existing dead bird
                    // cell as its first label, with a male icon. This works because
                    // DeadBirdProperty comes before the male and female properties in both
                    // property lists, so that cell is already in rowData.
                    if (p.Obj.IsGenderBased && p.Metadata.Id == MaleDeadBirdProperty.METADATA_ID)
                    {
                        GridCellData cell = new GridCellData();
                        bool maleDeadBirdExist = rowData.Cells.TryGetValue(DeadBirdProperty.METADATA_ID, out cell);

                        var maleDeadBirds = ((ITypeNumericObjProperty)p).GetConvertedNumericDisplayValue();
                        cell.Icon1 = "Male";
                        cell.Label1 = maleDeadBirds;
                        cell.RawValue = p.GetRawValue();

                        if (!maleDeadBirdExist)
                        {
                            // Add if cell was not found
                            rowData.Cells.Add(p.Metadata.Id, cell);
                        }
                    }
                    else if (p.Obj.IsGenderBased && p.Metadata.Id == FemaleDeadBirdProperty.METADATA_ID)
                    {
                        GridCellData cell = new GridCellData();
                        // Same merge for females: the value goes into the second label of the dead
                        // bird cell, and ShowLabel2 turns that label on.
                        bool femaleDeadBirdExist = rowData.Cells.TryGetValue(DeadBirdProperty.METADATA_ID, out cell);

                        var femaleDeadBirds = ((ITypeNumericObjProperty)p).GetConvertedNumericDisplayValue();
                        cell.ShowLabel2 = true;
                        cell.Icon2 = "Female";
                        cell.Label2 = femaleDeadBirds;
                        cell.RawValue = p.GetRawValue();

                        if (!femaleDeadBirdExist)
                        {
                            // Add if cell was not found
                            rowData.Cells.Add(p.Metadata.Id, cell);
                        }
                    }
                    else if (p.Obj.IsGenderBased && p.Metadata.Id == MaleWeightProperty.METADATA_ID)
                    {
                        GridCellData cell = new GridCellData();
                        // Weights are merged the same way. WeightProperty comes before
                        // MaleWeightProperty in the lists, so the weight cell is already present.
                        bool weightExist = rowData.Cells.TryGetValue(WeightProperty.METADATA_ID, out cell);

                        var maleDeadBirds = ((ITypeNumericObjProperty)p).GetConvertedNumericDisplayValue();
                        cell.Icon1 = "Male";
                        cell.Label1 = maleDeadBirds;
                        cell.RawValue = p.GetRawValue();

                        if (!weightExist)
                        {
                            // Add if cell was not found
                            rowData.Cells.Add(p.Metadata.Id, cell);
                        }
                    }
                    else if (p.Obj.IsGenderBased && p.Metadata.Id == FemaleWeightProperty.METADATA_ID)
                    {
                        GridCellData cell = new GridCellData();
                        // The female weight goes into the second label of the weight cell, next to
                        // the male weight written just before.
                        bool weightExist = rowData.Cells.TryGetValue(WeightProperty.METADATA_ID, out cell);
                        
                        var femaleDeadBirds = ((ITypeNumericObjProperty)p).GetConvertedNumericDisplayValue();
                        cell.ShowLabel2 = true;
                        cell.Icon2 = "Female";
                        cell.Label2 = femaleDeadBirds;
                        cell.RawValue = p.GetRawValue();

                        if (!weightExist)
                        {
                            // Add if cell was not found
                            rowData.Cells.Add(p.Metadata.Id, cell);
                        }
                    }
                    else if (p.Metadata.Id != MaleDeadBirdProperty.METADATA_ID && p.Metadata.Id != FemaleDeadBirdProperty.METADATA_ID && 
                        p.Metadata.Id != MaleWeightProperty.METADATA_ID && p.Metadata.Id != FemaleWeightProperty.METADATA_ID)
                    {                        
                        // Reached by every property other than the location and batch ones, unless
                        // it is one of the four gender properties. For batches that are not
                        // gender-based, those four are skipped, so only the combined dead bird and
                        // weight cells appear.
                        GridCellData cell = new GridCellData();

                        // Every property with a Numeric value type is cast to
                        // ITypeNumericObjProperty here, so it must implement that interface to
                        // avoid an invalid cast.
                        if (p.Metadata.ValueType == DataType.Numeric)
                        {
                            var convertedValue = ((ITypeNumericObjProperty)p).GetConvertedNumericDisplayValue();
                            cell.Label1 = convertedValue;
                            cell.RawValue = p.GetRawValue();
                        }
                        else
                        {
                            cell.Label1 = p.GetDisplay();
                            cell.RawValue = p.GetRawValue();
                        }

                        // Cell keys are metadata Ids, so Add throws if two properties in the list
                        // share an Id.
                        rowData.Cells.Add(p.Metadata.Id, cell);
                    }
                }
            }

            return rowData;
        }

        /// <summary>
        /// Each call adds another handler, so calling it twice without Uninitialize makes
        /// ConnectionStateChanged fire twice per change.
        /// </summary>
        public void Initialize()
        {
            mConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
        }

        public void Uninitialize()
        {
            // Removes the handler added by Initialize. After this, connection changes are no
            // longer forwarded.
            mConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
        }

        private void ConnectionManager_ConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            // The null-conditional invoke means nothing happens when nobody is subscribed to the
            // forwarded event.
            ConnectionStateChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Read straight from the connection manager on every access, with nothing cached here.
        /// </summary>
        public ConnectionStateType ConnectionState
        {
            get { return mConnectionManager.State.Name; }
        }
    }
}
