/*
 * Prepares attachments for display by choosing which ones need downloading, refreshing links that
 * expire soon, and then starting downloads that report back through the DataUpdated event. GetData
 * runs this work through PerformTask on the medium-priority scheduler. Its task finishes once the
 * downloads have been started, not when they complete. Every step uses the one
 * CancellationTokenSource created in GetData. CreateNewAttachment builds a fresh attachment with a
 * temporary and a local picture path for a new picture.
 */
using MILEZO.MOB.Data.Attachments;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Core.ResourcesData;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Helper;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MILEZO.MOB.Core.Inputs
{
    public class AttachmentInputController : CoreController
    {
        public event Action<MilezoEventArgs<Attachment>> DataUpdated;
        IDatabaseService mDbService;
        MILEZO.MOB.Data.Attachments.AttachmentApiManager mAttachmentApiManager;
        ApplicationSettings mAppSettings;
        AttachmentManager mAttachmentManager;
        IInputOutputHelper mIoHelper;

        public AttachmentInputController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            MILEZO.MOB.Data.Attachments.AttachmentApiManager attachmentApiManager,
            MILEZO.MOB.Data.Settings.ApplicationSettings appSettings,
            AttachmentManager attachmentManager,
            IInputOutputHelper ioHelper)
            : base(schedulerProvider.MediumPriorityScheduler)
        {

            this.mDbService = dbService;
            this.mAttachmentApiManager = attachmentApiManager;
            this.mAppSettings = appSettings;
            this.mAttachmentManager = attachmentManager;
            this.mIoHelper = ioHelper;
        }

        /// <summary>
        /// Returns the given data and upload-failed IDs unchanged, since the download work is only
        /// a side effect. That work is skipped entirely when PrepareAttachmentStorage returns
        /// false.
        /// </summary>
        public Task<MilezoEventArgs<AttachmentInputData>> GetData(CrudObjData<Attachment> datas, List<string> uploadFailedIds)
        {
            var cts = new CancellationTokenSource();

            return PerformTask("AttachmentInputController.GetData", async (ct) => {
                MilezoEventArgs<AttachmentInputData> result = new MilezoEventArgs<AttachmentInputData>();
                result.Data = new AttachmentInputData();
                result.Data.UploadFailedIds = uploadFailedIds;
                result.Data.Data = datas;

                if (mIoHelper.PrepareAttachmentStorage())
                {
                    List<Attachment> downloadList = GetDownloadList(datas);

                    // Awaited so every link refresh finishes before any download is started.
                    await UpdateAttachmentInfos(downloadList, cts);
                    // Not awaited: each download carries on in the background and reports only
                    // through DataUpdated.
                    Download(downloadList, cts);
                }

                return result;
            }, cts, TaskCreationOptions.DenyChildAttach);
        }

        /// <summary>
        /// Adds an attachment when its stored copy has a WebPath and there is either no file at
        /// LocalFilePath or TemporaryFilePath, or IsImageFile rejects both paths. Attachments
        /// missing from the database or without a WebPath are skipped. For example, a stored
        /// WebPath with no local or temporary file is added. The list holds the caller's
        /// attachment, not the stored one.
        /// </summary>
        private List<Attachment> GetDownloadList(CrudObjData<Attachment> datas)
        {
            using (var unitOfWork = mDbService.CreateReadable())
            {
                List<Attachment> downloadList = new List<Attachment>();

                for (int i = 0; i < datas.Objects.Count; i++)
                {
                    Attachment attachment = datas.Objects.ElementAt(i);
                    Attachment storedAttachment = mAttachmentManager.GetData(unitOfWork, attachment.Id);

                    if (storedAttachment != null && !string.IsNullOrEmpty(storedAttachment.WebPath))
                    {
                        if (mIoHelper.FileExist(storedAttachment.LocalFilePath)
                            || mIoHelper.FileExist(storedAttachment.TemporaryFilePath))
                        {
                            if (!mIoHelper.IsImageFile(storedAttachment.LocalFilePath)
                                && !mIoHelper.IsImageFile(storedAttachment.TemporaryFilePath))
                            {
                                downloadList.Add(attachment);
                                // Removes the local copy before it is downloaded again; the
                                // temporary file is left in place.
                                mIoHelper.DeleteFile(storedAttachment.LocalFilePath);
                            }
                        }
                        else
                        {
                            downloadList.Add(attachment);
                        }
                    }
                }

                return downloadList;
            }
        }

        private async Task UpdateAttachmentInfos(List<Attachment> downloadList, CancellationTokenSource cts)
        {
            // Picks links that have already expired or expire within the next hour. For example,
            // an expiry at now plus 30 minutes satisfies now + 1h >= expiry, so that object is
            // refreshed. Distinct keeps it to one API call per ObjectId.
            IEnumerable<string> force = downloadList.Where(o => (DateTime.UtcNow.Ticks + TimeSpan.TicksPerHour) >= o.LinkExpiryTicks)
                .Select(o => o.ObjectId)
                .Distinct();

            foreach (string obj in force)
            {
                // Refreshes run one after another, each awaited before the next starts.
                await mAttachmentApiManager.GetUpdatedDataByObjectId(obj, cts.Token);
            }
        }

        /// <summary>
        /// Starts one GetFile call per attachment without waiting for it. On success it reloads the
        /// attachment from the database when the result has a WebPath, otherwise it keeps the
        /// downloaded object. It then raises DataUpdated. Unsuccessful results raise nothing.
        /// </summary>
        private void Download(List<Attachment> downloadList, CancellationTokenSource cts)
        {
            _ = mAppSettings.SelectedFarm;

            foreach (Attachment attachment in downloadList)
            {
                mAttachmentApiManager.GetFile(attachment, cts.Token)
                    .ContinueWith(task =>
                    {
                        if (task.IsCompleted && task.Result.IsSuccess)
                        {
                            var eventParam = task.Result;
                            Attachment downloadedAttachment = eventParam.Data;

                            using (var unitOfWork = mDbService.CreateReadable())
                            {
                                Attachment storedAttachment = !string.IsNullOrEmpty(downloadedAttachment.WebPath)
                                    ? mAttachmentManager.GetData(unitOfWork, downloadedAttachment.Id)
                                    : downloadedAttachment;

                                eventParam.Data = storedAttachment;
                            }

                            DataUpdated?.Invoke(eventParam);
                        }
                    }, cts.Token)
                        .Forget();
            }
        }

        /// <summary>
        /// LinkExpiryTicks is set to the maximum, so the one-hour check in UpdateAttachmentInfos
        /// never selects a new attachment for refresh.
        /// </summary>
        public Attachment CreateNewAttachment()
        {
            Attachment attachment = new Attachment()
            {
                LinkExpiryTicks = DateTime.MaxValue.Ticks,
            };

            // Both file paths end with the Id the attachment has right after construction.
            attachment.TemporaryFilePath = $"{mIoHelper.SendPictureFolder}/{attachment.Id}";
            attachment.LocalFilePath = $"{mIoHelper.PublicPictureFolder}/{attachment.Id}";
            attachment.CreatedTime = DateTime.Now.ToUniversalTime().Ticks;

            return attachment;
        }
    }

    /// <summary>
    /// UploadFailedIds starts as an empty list, but GetData replaces it with whatever list the
    /// caller passes.
    /// </summary>
    public class AttachmentInputData
    {
        public List<string> UploadFailedIds { get; set; }
        public CrudObjData<Attachment> Data { get; set; }

        public AttachmentInputData()
        {
            this.UploadFailedIds = new List<string>();
        }
    }
}
