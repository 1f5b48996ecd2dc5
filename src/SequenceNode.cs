/*
 * Sequence node: after BaseNode draws its frame and markers, this adds a connector line down the
 * full height through the centre, crossing the inner content.
 */
using System.Windows.Media;
using System.Windows.Controls;

namespace GALRALIX.XBPM.Design.Wpf
{
	class SequenceNode : BaseNode, IStateNode
	{
		private string _TransferTo = "";
		public string TransferTo
		{
			get { return _TransferTo; }
			set { _TransferTo = value; }
		}

		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
			//再绘制连接线
			dc.DrawLine(Common.InnerConnectPen, new System.Windows.Point(Width / 2, 0), new System.Windows.Point(Width / 2, Height));
		}
	}
}
