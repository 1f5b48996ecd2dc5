/*
 * Draws a terminate action by placing the 40 by 39 terminate icon before BaseAction renders. When
 * horizontal the icon is centred across the width near the top; otherwise it sits near the left
 * edge, centred vertically.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 终止活动节点
    /// </summary>
    class TerminateAction : BaseAction
    {
        public TerminateAction(Orientation orientation)
            : base(orientation)
        {
        }

        protected override void OnRender(DrawingContext dc)
        {
            if (Orientation == Orientation.Horizontal)
            {
                dc.DrawImage(Common.IconTerminate, new Rect(Width / 2 - 20, 5, 40, 39));
            }
            else
            {            
                dc.DrawImage(Common.IconTerminate, new Rect(2.5, Height / 2 - 20, 40, 39));
            }
            base.OnRender(dc);
        }
    }
}
