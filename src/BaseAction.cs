/*
 * Base control for action shapes. The constructor fixes a 90 by 45 box, or 45 by 90 when vertical.
 * OnRender sets the description as tooltip and paints one status icon per instance result.
 * Subclasses draw their own icon first and then call this OnRender, so the status icons land on
 * top.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Drawing.Imaging;
using GALRALIX.XBPM.Design.Wpf.Properties;

namespace GALRALIX.XBPM.Design.Wpf
{
	
	abstract class BaseAction : Control
	{ 
		public BaseAction(Orientation orientation)
		{
			_orientation = orientation;
			if (orientation == Orientation.Horizontal)
			{
				Width = 90;
				Height = 45;
			}
			else
			{
				Width = 45;
				Height = 90;
			}
		} 

		private Orientation _orientation = Orientation.Horizontal;
		internal Orientation Orientation
		{
			get { return _orientation; }
			set { _orientation = value; }
		}

		private string _description = "";
		internal string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		private List<string> _instanceResults = new List<string>();
		public List<string> InstanceResults
		{
			get { return _instanceResults; }
			set { _instanceResults = value; }
		}

		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
			if (Description != "")
			{
				this.ToolTip = Description;
			}
			if (InstanceResults.Count > 0)
			{
				for (int i = 0; i < InstanceResults.Count; i++)
				{
					// The index is 1-based because OnPaintAct turns it into a grid slot. Results
					// other than close, cancel or error still use up a slot.
					Common.OnPaintAct(dc, new Size(Width, Height), i + 1, InstanceResults[i]);
				}
			}
		}

	}
}
