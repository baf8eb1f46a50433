/*
 * Loads the attachments of a feed order and turns them into display rows. GetAttachmentData runs
 * through PerformTask on the medium-priority scheduler. It fetches the order from OrderApiManager
 * and maps each attachment to an AttachmentViewModel with a readable size string.
 * SaveInstanceState and RestoreInstanceState turn that list into JSON and back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Helper;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    public class AttachmentController : CoreController
    {
        private readonly OrderApiManager mOrderApiManager;

        public String Title => SiloMngtStrings.FeedOrder_Attachments;

        /// <summary>
        /// Evaluated on each read, so a permission change shows up without creating a new
        /// controller.
        /// </summary>
        public Boolean HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        public AttachmentController(
            ITaskSchedulerProvider schedulerProvider,
            OrderApiManager orderApiManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mOrderApiManager = orderApiManager;
        }

        public Task<MilezoEventArgs<List<AttachmentViewModel>>> GetAttachmentData(String orderId)
        {
            return PerformTask(nameof(AttachmentController) + ".GetAttachmentData",
                async ct =>
                {
                    var apiResult = await mOrderApiManager.Get(orderId, ct);
                    // On an API error the error is wrapped and returned at once, and no list is
                    // built.
                    if (apiResult.HasError)
                    {
                        return new MilezoEventArgs<List<AttachmentViewModel>>(apiResult);
                    }

                    var result = new List<AttachmentViewModel>();
                    // A missing attachment list gives an empty list, not null, so a successful
                    // result always carries a list in Data.
                    if (apiResult.Data.OrderAttachmentList != null)
                    {
                        foreach (var item in apiResult.Data.OrderAttachmentList)
                        {
                            var model = new AttachmentViewModel();
                            model.FileName = item.FileName;
                            model.Url = item.Url;
                            // Size becomes a 64-bit integer and then a readable size string, and
                            // the view model keeps only that text.
                            model.Size = ByteSizeHelper.ToByteSizeString(Convert.ToInt64(item.Size));
                            result.Add(model);
                        }
                    }
                    return new MilezoEventArgs<List<AttachmentViewModel>>
                    {
                        Data = result
                    };
                });
        }

        public String SaveInstanceState(List<AttachmentViewModel> data)
        {
            return ObjectToJsonExtensions.Serialize(data);
        }

        public List<AttachmentViewModel> RestoreInstanceState(String value)
        {
            return ObjectToJsonExtensions.Deserialize<List<AttachmentViewModel>>(value);
        }
    }

    /// <summary>
    /// One attachment as shown on screen; Size already holds formatted text, not a number.
    /// </summary>
    public class AttachmentViewModel
    {
        public String FileName { get; set; }

        public String Url { get; set; }

        public String Size { get; set; }
    }
}
