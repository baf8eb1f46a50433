/*
 * Registers the UI layer's services in a SimpleInjector container, on top of the core
 * registrations. Configure first hands the container to DependencyCoreConfiguration. It then adds
 * singletons, a factory-built database service, per-resolve device, app-domain and time-zone
 * services, and two initializers. Those initializers fill in folder paths and a server key when
 * the matching concrete types are built. Every registration here has to be made before the
 * container resolves anything.
 */
using System.IO;

using Android.OS;
using Android.Runtime;
using MOB.Common;
using MOB.Common.Http;
using MOB.Common.DB;
using MOB.Common.DB.Helper;
using MOB.Common.SystemUtil;
using MOB.Common.TaskAction;
using SimpleInjector;
using MILEZO.MOB.Common;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Dependency;
using MILEZO.MOB.UI.Helper;

namespace MILEZO.MOB.UI.Dependency
{
    public static class DependencyConfiguration
    {
        public static void Configure(Container container)
        {
            // Core registrations go in first, and this method's own registrations are added after
            // them on the same container.
            DependencyCoreConfiguration.Configure(container);

            container.RegisterSingleton<FirebaseManager>();
            container.RegisterSingleton<ITaskSchedulerProvider, TaskSchedulerProvider>();
            container.RegisterSingleton<IInputOutputHelper, InputOutputHelper>();
            container.RegisterSingleton<IDemoFilesHelper, DemoFilesHelper>();
            container.RegisterSingleton<IServicePointConfiguration, ServicePointConfiguration>();
            // The factory runs when IDatabaseService is first resolved, and its result is then
            // reused, so both database paths are fixed at that moment. Both files sit in the
            // PathHelper database folder and differ only by file name.
            container.RegisterSingleton<IDatabaseService>(() => {
                string localDBPath = Path.Combine(PathHelper.GetDatabasePath(), AppConstants.LOCAL_DB_FILENAME);
                string mergedDBPath = Path.Combine(PathHelper.GetDatabasePath(), AppConstants.MERGED_DB_FILENAME);

                DatabaseService databaseService = new DatabaseService(localDBPath, mergedDBPath);
                return databaseService;
            });
            // Register with no lifestyle uses the container's default, so these three are not
            // shared the way the singletons above are.
            container.Register<IDeviceManager, DeviceManager>();
            container.Register<IAppDomain, AppDomainWrapperInstance>();  
            container.Register<ITimeZoneInfoHelper, TimeZoneInfoHelper>();

            // InputOutputHelper: Must initialize after it is registered.
            container.RegisterInitializer<InputOutputHelper>((ioHelper) => {
                // Unqualified Environment resolves to Android.OS.Environment through the using
                // list, giving the public Pictures, DCIM and Documents folders. The attachment
                // folder uses System.Environment's Personal folder instead.
                string imagesFolderName = Path.Combine(Environment.GetExternalStoragePublicDirectory(
                                                Environment.DirectoryPictures).AbsolutePath,
                                            AppConstants.IMAGES_FOLDER_NAME);

                string photosFolderName = Path.Combine(Environment.GetExternalStoragePublicDirectory(
                                                Environment.DirectoryDcim).AbsolutePath,
                                            AppConstants.CAMERA_FOLDER_NAME);

                string attachmentFolderName = Path.Combine(System.Environment.GetFolderPath(
                                            System.Environment.SpecialFolder.Personal),
                                        AppConstants.ATTACHMENT_SEND_FOLDER_NAME);

                string pdfFolderName = Path.Combine(Environment.GetExternalStoragePublicDirectory(
                                                Environment.DirectoryDocuments).AbsolutePath,
                                            AppConstants.PDF_FOLDER_NAME);

                // All five arguments are strings, so a swapped order still compiles. Photos (DCIM)
                // are passed before images (Pictures).
                ioHelper.Initialize(photosFolderName,
                                    imagesFolderName,
                                    attachmentFolderName,
                                    pdfFolderName,
                                    PathHelper.GetLibraryPath());
            }
            );
            // ServicePointConfiguration: Must initialize after it is registered.
            container.RegisterInitializer<ServicePointConfiguration>((svcConfig) => {
                // Runs on the instance when the container builds it, so the key is set before any
                // consumer receives the object.
                svcConfig.SetPublicKey(AppConstants.SERVER_PUBLICKEY);
            }
            );

            Verify(container);
        }

        public static void Verify(Container container)
        {

        }
    }
}
