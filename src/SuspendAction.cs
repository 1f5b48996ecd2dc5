/*
 * Suspend action shape, drawn like DelayAction but with a 40 by 39 icon. On the 90-unit length the
 * icon starts 25 in, which centres it.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALRALIX.XBPM.Design.Wpf
{
	
	class SuspendAction : BaseAction
	{
		public SuspendAction(Orientation orientation)
			: base(orientation)
		{ 
		}
		protected override void OnRender(System.Windows.Media.DrawingContext dc)
		{
			if (Orientation == Orientation.Horizontal)
			{
				dc.DrawImage(Common.IconSuspend, new Rect(Width / 2 - 20,5, 40, 39));
			}
			else
			{
				dc.DrawImage(Common.IconSuspend, new Rect(2.5, Height / 2 - 20, 40,39));
			}
			base.OnRender(dc);
		}
	}
}
