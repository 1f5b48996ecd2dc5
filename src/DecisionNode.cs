/*
 * Draws a decision node as a bordered box with an entry line and arrow at the top centre, the
 * decision icon, and one fanned branch line with an arrow for each unit of Count. Count is set
 * from inside the assembly and is read on every render to size the control, so it should be set
 * before the node is drawn. InstanceResults is scanned on each render: entries equal to init or
 * fina are tallied and the two counts go to Common.OnPaintIn and Common.OnPaintOut. TransferTo
 * only stores a string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 判定节点
    /// </summary>
    class DecisionNode : Control, IStateNode
    {
        public DecisionNode()
        {
            MinHeight = 80;
            MinWidth = 60;
        }

        #region IStateNode 成员

        private List<string> _instanceResults = new List<string>();
        /// <summary>
        /// 运行实例的实际结果
        /// </summary>
        public List<string> InstanceResults
        {
            get { return _instanceResults; }
            set { _instanceResults = value; }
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
        #endregion

        private int _count = 0;

        /// <summary>
        /// 入转移的数量
        /// </summary>
        internal int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        protected override void OnRender(DrawingContext dc)
        {
            Height = 80;
            // Width grows 12 units per branch and Height is fixed at 80, so Count 0 gives a 60 by
            // 80 box and Count 3 gives 96 by 80.
            Width = Count * 12 + 60;
            base.OnRender(dc);

            
            //画矩形
            dc.DrawRectangle(Brushes.Transparent , Common.StateBorderPen, new Rect(0, 0, Width, Height));
            //画竖线，并标识箭头
            dc.DrawLine(Common.InnerConnectPen, new Point(Width / 2, 0), new Point(Width / 2, 19));
            RectangleGeometry arrow = new RectangleGeometry();
            arrow.Rect = new Rect(Width / 2, 7, 5, 5);
            // Rotating a 5 by 5 square 45 degrees about its top-left corner turns it into a
            // diamond centred on the entry line, running from y 7 to about y 14, which serves as
            // the arrowhead.
            arrow.Transform = new RotateTransform(45.0, arrow.Rect.X, arrow.Rect.Y);
            dc.DrawGeometry(Common.InnerConnectBrush, Common.InnerConnectPen, arrow);

            //数量大于0时，等分分配，并绘制分支连线
            if (this.Count > 0)
            {
                Double mainStrokeWidth = Width - 10;
                Double mainspan = mainStrokeWidth / Count;
                Double y1 = 30;

                //向下的箭头线
                for (int i = 0; i < this.Count; i++)
                {
                    // Each branch gets an equal share of Width minus a 5-unit margin on each side
                    // and ends at the centre of its share. With Count 3 and Width 96 the share is
                    // 86/3 ≈ 28.67, so the ends fall at x ≈ 19.3, 48 and 76.7, all fanning from
                    // (48, 30) down to y 60.
                    Double x1 = 5 + mainspan / 2 + i * mainspan;
                    dc.DrawLine(Common.InnerConnectPen, new Point(Width / 2, y1), new Point(x1, Height - 20));
                }

                //向上的线
                for (int i = 0; i < this.Count; i++)
                {
                    Double x1 = 5 + mainspan / 2 + i * mainspan;
                    dc.DrawLine(Common.InnerConnectPen, new Point(x1, Height - 20), new Point(x1, Height));

                    RectangleGeometry arrow1 = new RectangleGeometry();
                    arrow1.Rect = new Rect(x1, Height - 13, 5, 5);
                    arrow1.Transform = new RotateTransform(45.0, arrow1.Rect.X, arrow1.Rect.Y);
                    dc.DrawGeometry(Common.InnerConnectBrush, Common.InnerConnectPen, arrow1);
                }

              
            }


            //绘制标识
            dc.DrawImage(Common.IconDecisionNode, new Rect((Width - 45) / 2, 19, 45, 44));

            if (InstanceResults.Count > 0)
            {

                int inCount = 0;
                int outCount = 0;
                for (int i = 0; i < InstanceResults.Count; i++)
                {
                    // Matching is done after ToLower, so letter case is ignored, and any other
                    // value is not counted.
                    if (InstanceResults[i].ToLower() == "init")
                    {
                        inCount++;
                    }
                    if (InstanceResults[i].ToLower() == "fina")
                    {
                        outCount++;
                    }
                }
                Common.OnPaintIn(dc, inCount);
                Common.OnPaintOut(dc, new Size(Width, Height), outCount);
            }
        }
    }
}
