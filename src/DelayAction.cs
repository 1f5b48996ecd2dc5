/*
 * Delay action shape. It draws the delay icon at 40 by 40, centred along the box's length, then
 * lets BaseAction add the tooltip and status icons over it.
 */
using System.Windows;
using System.Windows.Controls;

namespace GALRALIX.XBPM.Design.Wpf
{
	
	class DelayAction : BaseAction
	{
		public DelayAction(Orientation orientation)
			: base(orientation)
		{ 
		}
		protected override void OnRender(System.Windows.Media.DrawingContext dc)
		{
			if (Orientation == Orientation.Horizontal)
			{
				dc.DrawImage(Common.IconDelayAction, new Rect(Width / 2 - 20, 5, 40, 40));
			}
			else
			{
				dc.DrawImage(Common.IconDelayAction, new Rect(2.5, Height / 2 - 20, 40, 40));
			}
			base.OnRender(dc);
		}
	}
}
