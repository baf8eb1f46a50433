using System.Collections.Generic;

namespace MILEZO.MOB.Data.Integrity
{
    /// <summary>
    /// Receives change notifications for a resource it registered for.
    /// </summary>
    public interface IDataChangedListener
    {
        void OnDataChanged(DataChangedEventArgs e);
    }

    /// <summary>
    /// Collects changes per resource ID and notifies the listeners registered for that resource ID.
    /// </summary>
    public interface IDataChangedNotifier
    {
        void Start();
        void Stop();
        void AddChange(string resourceId, DataChanged change);
        void AddChanges(string resourceId, List<DataChanged> changes);
        void ClearChanges();
        void RegisterDataUpdateListener(string resourceId, IDataChangedListener listener);
        void UnregisterDataUpdateListener(string resourceId, IDataChangedListener listener);
    }

    /// <summary>
    /// Initialize and Uninitialize come in pairs around each user switch.
    /// </summary>
    public interface IDataIntegrityController
    {
        /// <summary>
        /// Initialize the controller for user/user switch
        /// e.g. register table changed (re-map :must call RemoveDataUpdateChecker then AddDataUpdateChecker)
        /// </summary>
        void Initialize();

        /// <summary>
        /// Uninitialize the controller for user/user switch
        /// e.g. remove all registered table changed (re-map)
        /// </summary>
        void Uninitialize();
    }
}
