/*
 * Draws a parallel node on top of BaseNode's rendering, with horizontal orientation passed to the
 * base. The lines drawn depend on Controls.Count: none when it is empty, and a single vertical
 * line through the centre for one child. For more children, two horizontal bars 19 units from the
 * top and bottom are joined by one vertical line per child.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 并发节点
    /// </summary>
    class ParallelNode : BaseNode, IStateNode
    {
        public ParallelNode()
            : base(Orientation.Horizontal)
        {
        }

        private string _TransferTo = "";

        /// <summary>
        /// 转移方式
        /// </summary>
        public string TransferTo
        {
            get { return _TransferTo; }
            set { _TransferTo = value; }
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            int cnt = Controls.Count;
            double lineLen = 19;
            if (cnt > 0)
            {
                if (cnt == 1)
                {
                    dc.DrawLine(Common.InnerConnectPen, new Point(Width / 2, 0), new Point(Width / 2, Height));
                }
                else
                {
                    dc.DrawLine(Common.InnerConnectPen, new Point(22, lineLen), new Point(Width - 22, lineLen));
                    dc.DrawLine(Common.InnerConnectPen, new Point(22, Height - lineLen), new Point(Width - 22, Height - lineLen));
                    double wid = Width / Controls.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        // Each child gets an equal slot of Width/cnt, and its line sits at the
                        // slot centre: Width 300 with 3 children gives x = 50, 150 and 250.
                        double x = wid / 2 + i * wid;
                        dc.DrawLine(Common.InnerConnectPen, new Point(x, lineLen), new Point(x, Height - lineLen));
                    }
                }
            }

        }
    }
}
