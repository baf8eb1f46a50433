/*
 * Carries a batch of changed models for one resource, each paired with its change subtype and an
 * optional extra string, plus a cancellation token for handlers.
 */
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Model;
using System;
using System.Collections.Generic;
using System.Threading;

namespace MILEZO.MOB.Data.Integrity
{
    public class DataChangedEventArgs : EventArgs
    {
        public string ResourceId { get; set; }
        public List<DataChanged> Datas { get; set; }

		public CancellationToken Token { get; set; }

		public DataChangedEventArgs()
		{
			// Datas starts as an empty list so senders can add entries without a null check.
			this.Datas = new List<DataChanged>();
		}
    }

    public class DataChanged
    {
        public IModel Object { get; set; }
        public ChangesSubType ChangeType { get; set; }
        public string ExtraParam1 { get; set; }

		public DataChanged(IModel obj, ChangesSubType changeType, string extraParam1 = null)
		{
            this.Object = obj;
			this.ChangeType = changeType;
            this.ExtraParam1 = extraParam1;
		}
    }
}
