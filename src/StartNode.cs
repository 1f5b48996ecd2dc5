/*
 * Draws the start node as the start icon stretched over a fixed 88 by 40 area. If the run instance
 * has results, it counts the init and fina entries and hands the counts to Common.OnPaintIn and
 * Common.OnPaintOut. TransferTo only stores a string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 初始节点
    /// </summary>
    class StartNode : Control, IStateNode
    {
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

        protected override void OnRender(DrawingContext dc)
        {
            // The size is fixed here on every render rather than taken from layout, so the icon
            // rectangle below always covers 88 by 40.
            this.Width = 88;
            this.Height = 40;
            base.OnRender(dc);
            dc.DrawImage(Common.IconStartNode, new Rect(0, 0, this.Width, this.Height));

            if (InstanceResults.Count > 0)
            {

                int inCount = 0;
                int outCount = 0;
                for (int i = 0; i < InstanceResults.Count; i++)
                {
                    // Each entry is compared after ToLower, so INIT counts as well, and values
                    // other than these two are ignored.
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
