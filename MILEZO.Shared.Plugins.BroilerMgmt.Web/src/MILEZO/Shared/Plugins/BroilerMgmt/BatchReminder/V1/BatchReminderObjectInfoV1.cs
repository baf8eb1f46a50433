/*
 * Version 1 batch reminder metadata, identical to BatchReminderObjectInfo without overrides.
 */
namespace MILEZO.Shared.Plugins.BroilerMgmt.BatchReminder.V1
{
    public class BatchReminderObjectInfoV1 : BatchReminderObjectInfo
    {
    }
}
