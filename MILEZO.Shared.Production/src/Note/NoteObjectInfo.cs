/*
 * Metadata for a free-text note at a location and tick: both keys take true, and the note itself
 * takes false with 500 as its second argument.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Production.Note
{
	public class NoteObjectInfo
	{
		public virtual ObjectPropMetadata LocationId
		{
			get
			{
				return new ObjectPropMetadata(true);
			}
		}

		public virtual TickPropMetadata ActivityTick
		{
			get
			{
				return new TickPropMetadata(true);
			}
		}

		public virtual StringPropMetadata Note
		{
			get
			{
				return new StringPropMetadata(false, 500);
			}
		}
	}
}
