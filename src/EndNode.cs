/*
 * End-state shape. OnRender pins the control to 86 by 44 and fills it with the end icon. When the
 * last instance result is exactly "Completed" (case-sensitive), it overlays the completed icon at
 * the top-left. TransferTo is a plain stored string.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GALRALIX.XBPM.Design.Wpf.Properties;

namespace GALRALIX.XBPM.Design.Wpf
{
	class EndNode : Control, IStateNode
	{

		private List<string> _instanceResults = new List<string>();
		public List<string> InstanceResults
		{
			get { return _instanceResults; }
			set { _instanceResults = value; }
		}

		private string _TransferTo = "";
		public string TransferTo
		{
			get { return _TransferTo; }
			set { _TransferTo = value; }
		}

		protected override void OnRender(DrawingContext dc)
		{
			this.Width = 86;
			this.Height = 44;

			base.OnRender(dc);
			dc.DrawImage(Common.IconEndNode, new Rect(0, 0, Width, Height));
			

			if (InstanceResults.Count > 0)
			{
				if (InstanceResults[InstanceResults.Count - 1] == "Completed")
				{
					Common.OnPaintCompleted(dc);
				} 
			}
		}

	 
	}
}
