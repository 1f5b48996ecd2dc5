/*
 * Draws a web-service action by placing its 35 by 40 icon before BaseAction renders. When
 * horizontal the icon's left edge is at Width/2 - 20 near the top; otherwise it sits at x 2.5 and
 * is centred vertically.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// WebService节点
    /// </summary>
    class WebServiceAction : BaseAction
    {
        public WebServiceAction(Orientation orientation)
            : base(orientation)
        {
        }
   
        protected override void OnRender(DrawingContext dc)
        {
            if (Orientation == Orientation.Horizontal)
            {
                dc.DrawImage(Common.IconWebServiceAction, new Rect(Width / 2 - 20, 5, 35, 40));
            }
            else
            {             
                dc.DrawImage(Common.IconWebServiceAction, new Rect(2.5, Height / 2 - 20, 35, 40));
            }
            base.OnRender(dc);
        }

    }
}
