/*
 * Carries the first visible row's position and its top offset for an event.
 */
using System;

namespace MILEZO.MOB.UI.Common.Controls.GridView
{
	public class FirstVisibleRowEventArgs : EventArgs
	{
		public int FirstVisibleRowPosition { get; set; }
		public int FirstVisibleRowTopOffset { get; set; }

		#region Constructor
		public FirstVisibleRowEventArgs() : base ()
		{
		}

		public FirstVisibleRowEventArgs (int firstVisibleRowPosition, int firstVisibleRowTopOffset) : base ()
		{
			this.FirstVisibleRowPosition = firstVisibleRowPosition;
			this.FirstVisibleRowTopOffset = firstVisibleRowTopOffset;
        }
		#endregion
	}
}
