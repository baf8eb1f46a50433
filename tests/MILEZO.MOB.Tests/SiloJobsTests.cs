using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders;
using MILEZO.MOB.Plugins.SiloMngt.Core.Overview;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Cleanings.Controllers.Add;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Cleanings.Controllers.Edit;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Disinfections.Controllers.Add;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Disinfections.Controllers.Edit;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Maintenances.Controllers.Add;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Maintenances.Controllers.Edit;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloActivities.FeedDeliveries.Controllers.Add;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs;
using MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.SiloLogs.Controllers;
using MILEZO.MOB.Plugins.SiloMngt.UI;
using MILEZO.MOB.UI.Property;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;
using Newtonsoft.Json.Linq;
using SimpleInjector;
using Xunit;
using static MILEZO.MOB.Tests.ProductionJobsTests;
using static MILEZO.MOB.Tests.ServerRequests;
using static MILEZO.MOB.Tests.ControllerResults;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The silo jobs on the demo farm, through the SiloMngt controllers as the app's
    /// container builds them. The offline jobs work on the demo farm's second silo, so that the
    /// first one (which other jobs feed from or measure) stays as it is.
    /// </summary>
    [Collection("demo app")]
    public class SiloJobsTests
    {
        /// <summary>
        /// xUnit hands this same instance to every class in the "demo app" collection, so whatever
        /// these tests save stays for later tests.
        /// </summary>
        readonly DemoApp mApp;

        public SiloJobsTests(DemoApp app) => mApp = app;

        /// <summary>
        /// The overview is fetched afresh on each call and sorted by priority. ElementAt(1) in
        /// SecondSilo throws unless the farm has at least two silos.
        /// </summary>
        IEnumerable<Silo> SilosInOrder() => Ok(mApp.Get<SiloOverviewController>().GetData()).Data.SiloObjectDatas.Select(s => s.SiloObj).OrderBy(s => s.Priority);

        Silo SecondSilo() => SilosInOrder().ElementAt(1);

        /// <summary>
        /// Single throws if no silo has the id, so a wrong id fails loudly instead of giving a null
        /// level.
        /// </summary>
        decimal? FillLevel(string siloId) => Ok(mApp.Get<SiloOverviewController>().GetData()).Data.SiloObjectDatas.Single(s => s.SiloObj.Id == siloId).SiloObj.FillLevel;

        /// <summary>
        /// Single on the silo name needs exactly one log section with that name. SingleOrDefault
        /// returns null when no record has the id, which the delete checks rely on.
        /// </summary>
        SiloLogRecord Logged(string siloName, string id) =>
            Ok(mApp.Get<SiloLogController>().GetData()).Data.Single(s => s.SiloName == siloName).SiloLogRecords.SingleOrDefault(r => r.SiloLogId == id);

        [Fact]
        public void FeedDeliveryRaisesTheFillLevelAndNeedsANewFillLevelWhenTheLastIsOld()
        {
            Silo silo = SecondSilo();
            var controller = mApp.Get<SiloFeedDeliveryController>();

            // The form opens on the first silo and the second is picked in its silo row. The
            // silo's last fill level is months old: a delivery must bring the level measured
            // after it, which becomes that silo's level.
            Silo first = SilosInOrder().First();
            // The first silo's level is taken now to prove later that a delivery moved to the
            // second silo left the first unchanged.
            decimal? firstLevel = FillLevel(first.Id);
            var delivery = Ok(controller.GetData(first.Id)).Data;
            mApp.OnUiThread(() =>
            {
                // The adapter is created by name with throwOnError set, so GetType throws if the
                // UI assembly has no such type. It is built on the same delivery data the
                // controller returned, so its silo-row change lands in that object.
                var adapter = (PropertyListAddAdapter)Activator.CreateInstance(
                    typeof(SiloMngtUIPlugin).Assembly.GetType("MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FeedDelivery.FeedDeliveryNewAdapter", true), delivery);
                // The row index is counted among the visible properties only, not the full list.
                // FindIndex gives -1 if no visible property has the id "siloid".
                adapter.UpdateObjectProperty(delivery.FeedDeliveryProperties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == "siloid"), silo.Id);
            });
            // Enter sets each listed value and reports its id through the callback, so the form
            // marks it dirty.
            Enter(delivery.FeedDeliveryProperties, id => delivery.DirtyIdList.Add(id), ("amount", 5000m));
            // The amount alone fails the requirement because the second silo's last fill level is
            // old.
            Assert.False(controller.CheckFillLevelRequirement(delivery));
            Enter(delivery.FeedDeliveryProperties, id => delivery.DirtyIdList.Add(id), ("setfilllevel", true), ("newfilllevel", 8000m));
            Assert.True(controller.CheckFillLevelRequirement(delivery));
            Ok(controller.SetData(delivery));
            // Both levels are compared at once. The second silo takes the entered 8000 rather than
            // its old level plus 5000, and the first keeps its earlier level.
            Assert.Equal((8000m, firstLevel), (FillLevel(silo.Id), FillLevel(first.Id)));

            // With a fresh fill level (dated a second after its delivery), the next delivery alone
            // raises the level by its amount.
            Thread.Sleep(TimeSpan.FromSeconds(1.1));
            delivery = Ok(controller.GetData(silo.Id)).Data;
            Enter(delivery.FeedDeliveryProperties, id => delivery.DirtyIdList.Add(id), ("amount", 4500m));
            Assert.True(controller.CheckFillLevelRequirement(delivery));
            Ok(controller.SetData(delivery));
            // 8000 from the earlier fill level plus the 4500 delivered gives 12500.
            Assert.Equal(12500m, FillLevel(silo.Id));
            SiloLogRecord logged = Logged(silo.Name, delivery.FeedDelivery.Id);
            // The log shows the amount with a group separator and one decimal place.
            Assert.Equal(("Feed Delivery", "4,500.0 kg"), (logged.LeftMainLabel, logged.RightLabel));
        }

        /// <summary>Adds, corrects and deletes a silo activity of the ModelData form through its add and edit controllers.</summary>
        void AddedCorrectedAndDeleted(Silo silo, dynamic add, dynamic edit, string logged)
        {
            // The parameters are dynamic because the cleaning and disinfection controllers are
            // different types with the same member shapes. Their calls are bound at run time, so a
            // missing member fails only when the test runs.
            dynamic form = Ok(add.GetData(silo.Id)).Data;
            // A lambda cannot be an argument to a dynamically bound call, so the casts give it a
            // delegate type and Enter a known sequence type.
            Enter((IEnumerable<IObjProperty>)form.Properties, (Action<string>)(id => form.SetDirty(id)), ("serviceno", "S-9"), ("description", "Scraped and dried"));
            Ok(add.SetData(form));
            // The id is read from the form after SetData and is used for both the edit and the log
            // lookups.
            string id = form.Model.Id;
            Assert.Equal(logged, Logged(silo.Name, id).LeftMainLabel);

            dynamic correction = Ok(edit.GetData(id)).Data;
            Enter((IEnumerable<IObjProperty>)correction.Properties, (Action<string>)(p => correction.SetDirty(p)), ("description", "Scraped, dried and checked"));
            Ok(edit.SetData(correction));
            // The model is read back after saving, so the check sees stored values: the service
            // number entered at add time must survive an edit that changed only the description.
            dynamic corrected = Ok(edit.GetData(id)).Data.Model;
            Assert.Equal(("S-9", "Scraped, dried and checked"), ((string)corrected.ServiceNo, (string)corrected.Description));

            Ok(edit.DeleteData(id));
            // A null here means SingleOrDefault found no log record left with that id.
            Assert.Null(Logged(silo.Name, id));
        }

        [Fact]
        public void CleaningAndDisinfectionShowInTheSiloLogAndAreCorrectedAndDeleted()
        {
            Silo silo = SecondSilo();
            AddedCorrectedAndDeleted(silo, mApp.Get<SiloCleaningAddController>(), mApp.Get<SiloCleaningEditController>(), "Cleaning");
            AddedCorrectedAndDeleted(silo, mApp.Get<SiloDisinfectionAddController>(), mApp.Get<SiloDisinfectionEditController>(), "Disinfection");
        }

        [Fact]
        public void MaintenanceShowsInTheSiloLogAndIsCorrectedAndDeleted()
        {
            Silo silo = SecondSilo();
            var add = mApp.Get<SiloMaintenanceAddController>();
            var edit = mApp.Get<SiloMaintenanceEditController>();

            // The maintenance form has typed members, so no dynamic is needed, and only a
            // description is entered.
            var form = Ok(add.GetData(silo.Id)).Data;
            Enter(form.MaintenanceProperties, id => form.DirtyIdList.Add(id), ("description", "Auger bearing replaced"));
            Ok(add.SetData(form));
            string id = form.Maintenance.Id;
            Assert.Equal("Maintenance", Logged(silo.Name, id).LeftMainLabel);

            var correction = Ok(edit.GetData(id)).Data;
            Enter(correction.MaintenanceProperties, p => correction.DirtyIdList.Add(p), ("description", "Auger bearing and belt replaced"));
            Ok(edit.SetData(correction));
            Assert.Equal("Auger bearing and belt replaced", Ok(edit.GetData(id)).Data.Maintenance.Description);

            // Here the whole loaded form is passed for deletion, not the id.
            Ok(edit.DeleteData(correction));
            Assert.Null(Logged(silo.Name, id));
        }
    }
}

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The feed-order jobs online: orders placed through the app's feed-order
    /// controllers after a sign-in to the server stand-in, and taken through their states there.
    /// </summary>
    public class FeedOrderJobTests
    {
        [Fact]
        public void FeedOrdersGoThroughTheirStatesOnTheServer()
        {
            // Each run gets its own server on a free port, disposed at the end. The HttpClient
            // seeds the server directly, bypassing the app.
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                // The account's farm with a silo, and two feed suppliers taking orders, each with
                // its feed: one linked to the feed-management system, one ordered by e-mail.
                string token = AccessToken(http, server);
                // Both supplier ids are made here, so the test can pass them to the app as the
                // suppliers to order from.
                string farmId = NewFarm(http, token, "Hill farm"), linked = Guid.NewGuid().ToString(), byMail = Guid.NewGuid().ToString();
                // Guid.Empty as the feed-management id marks the e-mailed supplier. Each supplier
                // gets a component linked to it by feedSupplierId, and the 12000 kg orders placed
                // later lie between its 1000 minimum and 30000 maximum.
                foreach (var (supplier, fmSupplierId) in new[] { (linked, Guid.NewGuid()), (byMail, Guid.Empty) })
                {
                    Send(http, HttpMethod.Post, "masterdata/feedsuppliers", token, Json(new JObject
                    {
                        ["id"] = supplier, ["farmId"] = farmId, ["name"] = supplier == linked ? "Mill North" : "Mill South", ["email"] = "orders@example.test",
                        ["enableFeedOrder"] = true, ["fmSupplierId"] = fmSupplierId.ToString(), ["minOrderAmount"] = 1000, ["maxOrderAmount"] = 30000
                    }));
                    Send(http, HttpMethod.Post, "masterdata/components", token, Json(new JObject
                    {
                        ["id"] = Guid.NewGuid().ToString(), ["farmId"] = farmId, ["name"] = "Grower " + (supplier == linked ? "N" : "S"), ["feedSupplierId"] = supplier
                    }));
                }
                Send(http, HttpMethod.Post, "silos", token, Json(new JObject
                {
                    ["id"] = Guid.NewGuid().ToString(), ["farmId"] = farmId, ["name"] = "Silo A", ["capacity"] = 20000, ["priority"] = 0
                }));

                // The e-mailed supplier confirms its order on the server.
                Action<string> supplierConfirms = orderId => Send(http, HttpMethod.Put, "feedmanagement/orders/confirmed/" + orderId, token, Json(new JObject()));
                // The temporary folder is the app's data folder. It is deleted in the finally
                // block, and an IOException there is ignored so it cannot replace the test's own
                // outcome.
                string folder = Directory.CreateTempSubdirectory("milezo-orders").FullName;
                try
                {
                    // The strings and the Action<string> come from the runtime's core library,
                    // which both contexts share, so they cross as they are. The result comes back
                    // as a string[] for the same reason.
                    string[] states = (string[])IsolatedLoadContext.Run(typeof(FeedOrderApp), nameof(FeedOrderApp.Run),
                        server.Url, server.Email, server.Password, folder, linked, byMail, supplierConfirms);

                    // The first two orders give two states each, before and after their step. The
                    // e-mailed order gives three, and the last entry lists the history rows as
                    // number, supplier and status.
                    Assert.Equal(new[]
                    {
                        "Ordered: confirm, cancel", "Confirmed: cancel, edit", "Ordered: confirm, cancel", "Rejected: ",
                        "Ordered: ", "Confirmed: confirm delivery", "Delivered: ",
                        "history: D-1001 Mill South Delivered, - Mill North Rejected",
                    }, states);
                }
                finally
                {
                    try { Directory.Delete(folder, true); } catch (IOException) { }
                }
            }
        }
    }

    /// <summary>
    /// The app as the Android system starts it, signed in to the server, placing feed orders on
    /// its new-order screens and taking them on through the order summary. Runs in an
    /// IsolatedLoadContext.
    /// </summary>
    public static class FeedOrderApp
    {
        /// <summary>
        /// Answers each order's state after each step, with the steps its summary screen then
        /// offers, and the order history's rows.
        /// </summary>
        public static string[] Run(string serverUrl, string email, string password, string folder, string linkedSupplier, string mailSupplier, Action<string> supplierConfirms)
        {
            // Disposing the in-process app at the end closes it before the test deletes its
            // folder.
            using (var app = new InProcessApp(folder))
            {
                var container = app.Container;
                app.SetServerUrl(serverUrl);
                // A failed sign-in throws with the result's text. IsolatedLoadContext.Run turns
                // that into the test failure message.
                MilezoEventArgs signIn = app.SignInAndWaitUntilOnline(email, password);
                if (signIn.HasError) throw new InvalidOperationException(signIn.ToString());

                var states = new List<string>();
                var summary = container.GetInstance<OrderSummaryController>();
                // Records the order's status followed by the actions its summary allows now; for
                // example, "Confirmed: cancel, edit" means only cancel and edit are offered. It
                // appends to states and also returns the string.
                string State(string orderId)
                {
                    FeedOrderObjectData order = Ok(summary.GetOrderSummary(orderId)).Data;
                    var offered = new[] { ("confirm", summary.IsAllowConfirmOrder(order)), ("cancel", summary.IsAllowCancelOrder(order)),
                                          ("edit", summary.IsAllowEditOrder(order)), ("confirm delivery", summary.IsAllowConfirmDelivery(order)) };
                    // The status number is cast to OrderStatus to print its name. With nothing
                    // offered, the join is empty and the state ends in ": ", as in "Rejected: ".
                    string state = (OrderStatus)order.OrderObj.Status + ": " + string.Join(", ", offered.Where(o => o.Item2).Select(o => o.Item1));
                    states.Add(state);
                    return state;
                }

                string confirmed = Placed(container, linkedSupplier);
                State(confirmed);
                Ok(summary.ConfirmOrder(confirmed));
                State(confirmed);

                string cancelled = Placed(container, linkedSupplier);
                State(cancelled);
                Ok(summary.CancelOrder(cancelled));
                State(cancelled);

                // For the e-mailed supplier the app offers no step at first ("Ordered: "). The
                // confirmation comes from the server call in supplierConfirms, which runs in the
                // test's context.
                string delivered = Placed(container, mailSupplier);
                State(delivered);
                supplierConfirms(delivered);
                State(delivered);
                var delivery = container.GetInstance<ConfirmDeliveryController>();
                FeedOrderObjectData placed = Ok(summary.GetOrderSummary(delivered)).Data;
                // The delivery form is loaded for the order and its creation time, so the order
                // summary is read again first.
                ConfirmDeliveryObjectData form = Ok(delivery.GetConfirmDeliveryData(delivered, placed.OrderObj.CreatedTime.Value)).Data;
                // new DateTime(DateTime.Today.Ticks) keeps today's date but with
                // DateTimeKind.Unspecified, where DateTime.Today is Local.
                ProductionJobsTests.Enter(form.PropertyList, id => { }, ("ordernumber", "D-1001"), ("delivereddate", new DateTime(DateTime.Today.Ticks)));
                Ok(delivery.ConfirmDelivery(form));
                State(delivered);

                states.Add("history: " + string.Join(", ", Ok(container.GetInstance<OrderHistoryController>().GetData()).Data
                    .Select(o => $"{o.OrderNumber} {o.FeedSupplierName} {o.Status}")));
                return states.ToArray();
            }
        }

        /// <summary>
        /// A new order to the supplier of 12 t of its feed into the farm's silo, through the
        /// new-order, order-item and confirmation screens' controllers; answers the order's id.
        /// </summary>
        static string Placed(Container container, string supplierId)
        {
            // Follows the screens in order: new order, supplier, order item, amount, validation,
            // item confirmation, confirmation data, then placing the order.
            var newOrder = container.GetInstance<NewOrderController>();
            FeedOrderObjectData order = Ok(newOrder.GetOrderData()).Data;
            // The change handler runs for the supplier id, so the order can update the properties
            // that depend on the supplier before the item step.
            ProductionJobsTests.Enter(order.PropertyList, id => newOrder.HandleOnPropertyChanged(id, order), ("feedsupplier", supplierId));
            order = Ok(container.GetInstance<NewOrderItemController>().GetOrderItemData(order)).Data;
            ProductionJobsTests.Enter(order.PropertyList, id => { }, ("amount", 12000m));
            // Validating first makes a rejected amount fail with the order's own message.
            MilezoEventArgs valid = order.Validate();
            Assert.False(valid.HasError, valid.ErrData?.Message);
            container.GetInstance<NewOrderItemController>().ConfirmNewOrderItem(order);
            var confirmation = container.GetInstance<ConfirmOrderController>();
            order = Ok(confirmation.GetConfirmOrderData(order)).Data;
            return Ok(confirmation.PlaceOrder(order)).Data.OrderObj.Id;
        }

        /// <summary>
        /// Blocks on the task and throws with the result's text on error, so callers can go
        /// straight to Data. Inside FeedOrderApp this Ok is found before the one brought in by
        /// using static.
        /// </summary>
        static T Ok<T>(Task<T> task) where T : MilezoEventArgs
        {
            T result = task.GetAwaiter().GetResult();
            if (result.HasError) throw new InvalidOperationException(result.ToString());
            return result;
        }
    }
}
