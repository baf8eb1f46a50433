/*
 * Launcher screen controller with no members of its own; it only passes the medium priority
 * scheduler to CoreController.
 */
using MILEZO.MOB.Core;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Launcher
{
    /// <summary>
    /// サイドバーから操作する、Activity、View のメソッドを処理するクラスです。
    /// 本クラスにはAndroidに依存するクラスを記載しないでください。
    /// </summary>
    public class LauncherController : CoreController
    {
        public LauncherController(ITaskSchedulerProvider schedulerProvider)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
        }
    }
}
