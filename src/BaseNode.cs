/*
 * Container shape for state nodes, built as a StackPanel that stacks a 19-pixel top band, an inner
 * panel and a 19-pixel bottom band. Children added through Controls go into the inner panel, laid
 * out in the orientation passed to the constructor. OnRender draws a dashed border and, in each
 * band, a connector stub with a diamond marker. It then adds in and out icons counted from the
 * instance results.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GALRALIX.XBPM.Design.Wpf
{
	
	abstract class BaseNode : StackPanel 
	{
		private List<string> _instanceResults = new List<string>();
		public List<string> InstanceResults
		{
			get { return _instanceResults; }
			set { _instanceResults = value; }
		}

		public BaseNode() : this(Orientation.Vertical) { }

		public BaseNode(Orientation ori)
		{
			MinHeight = 40; MinWidth = 40;
			// The empty 19-high rectangles only reserve the bands in which OnRender draws the
			// connector stubs and markers.
			Rectangle topRect = new Rectangle();
			topRect.Height = 19;
			Children.Add(topRect);

			_content = new StackPanel();
			_content.Orientation = ori;
			Children.Add(_content);

			topRect = new Rectangle();
			topRect.Height = 19;
			Children.Add(topRect);
		}

		private StackPanel _content;
		public UIElementCollection Controls
		{
			get { return _content.Children; }
		}

		
		protected override void OnRender(DrawingContext dc)
		{
			//将实际绘制内容区域赋值给stackpanel
			this.Height = this.ActualHeight;
			// Width and Height default to NaN when not set, and every coordinate below is computed
			// from them.
			this.Width = this.ActualWidth;

			base.OnRender(dc);

			//绘制边框和连接点
			dc.DrawRectangle(Brushes.Transparent, Common.StateBorderPen, new Rect(0, 0, Width, Height));
			dc.DrawLine(Common.InnerConnectPen, new Point(Width / 2, 0), new Point(Width / 2, 19));
			dc.DrawLine(Common.InnerConnectPen, new Point(Width / 2, Height - 19), new Point(Width / 2, Height));
			RectangleGeometry rectgeo = new RectangleGeometry();
			// A 5 by 5 square is rotated 45 degrees about its top-left corner, which sits on the
			// centre line, so it draws as a diamond starting at y 7. The bottom one starts 13
			// above the bottom edge.
			rectgeo.Rect = new Rect(Width / 2, 7, 5, 5);
			rectgeo.Transform = new RotateTransform(45, rectgeo.Rect.X, rectgeo.Rect.Y);
			dc.DrawGeometry(Common.InnerConnectBrush, Common.InnerConnectPen, rectgeo);

			rectgeo = new RectangleGeometry();
			rectgeo.Rect = new Rect(Width / 2, Height - 13, 5, 5);
			rectgeo.Transform = new RotateTransform(45, rectgeo.Rect.X, rectgeo.Rect.Y);
			dc.DrawGeometry(Common.InnerConnectBrush, Common.InnerConnectPen, rectgeo);


			if (InstanceResults.Count > 0)
			{
				int inCount = 0;
				int outCount = 0;
				for (int i = 0; i < InstanceResults.Count; i++)
				{
					// Matching is case-insensitive. "init" results feed the top-left in icon and
					// "fina" results feed the bottom-left out icon; other values are ignored here.
					// A count of 0 draws nothing in either helper.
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
