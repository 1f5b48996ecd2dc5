/*
 * Text helpers. GetPoint and GetSize read the brace forms "{X=..,Y=..}" and "{Width=..,Height=..}"
 * into System.Drawing values. ClientEncode and ClientDecode escape and restore quotes, ampersands
 * and angle brackets.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace GALRALIX.XBPM.Design.Wpf
{
	
	class DsmlHepler
	{
		internal static Point GetPoint(string point)
		{
			Point p = new Point();
			int x = 0;
			int y = 0;

			Regex r = new Regex("{X=(.*?),Y=(.*?)}");
			if (r.IsMatch(point))
			{
				// Replace swaps the matched text for one group but keeps anything outside the
				// match, so only a string that is exactly the pattern converts: "{X=10,Y=20}"
				// gives 10 and 20. Extra text or a non-integer value makes Convert.ToInt32 throw.
				// No match leaves (0, 0).
				x = Convert.ToInt32(r.Replace(point, "$1"));
				y = Convert.ToInt32(r.Replace(point, "$2"));
			}
			p.X = x;
			p.Y = y;
			return p;

		}
		internal static Size GetSize(string size)
		{
			System.Drawing.Size s = new Size();
			int width = 0;
			int height = 0;

			Regex r = new Regex("{Width=(.*?),Height=(.*?)}");
			if (r.IsMatch(size))
			{
				width = Convert.ToInt32(r.Replace(size, "$1"));
				height = Convert.ToInt32(r.Replace(size, "$2"));
			}
			s.Width = width;
			s.Height = height;
			return s;

		}
		internal static string ClientEncode(string html)
		{
			// Existing entities are first renamed with an x so the "&" step does not escape them
			// twice; ClientDecode undoes both steps in reverse. "&lt;" becomes "&amp;ltx;" and
			// decodes back to "&lt;".
			html = html.Replace("&quot;", "&quotx;");
			html = html.Replace("&amp;", "&ampx;");
			html = html.Replace("&lt;", "&ltx;");
			html = html.Replace("&gt;", "&gtx;");

			html = html.Replace("&", "&amp;");
			html = html.Replace("\"", "&quot;");
			html = html.Replace("<", "&lt;");
			html = html.Replace(">", "&gt;");
			return html;
		}
		internal static string ClientDecode(string html)
		{
			// Works in reverse order: the four entities first, with "&amp;" last so the "&" it
			// yields is not read again. Then the x-marked names go back to the entities they
			// replaced.
			html = html.Replace("&gt;", ">");
			html = html.Replace("&lt;", "<");
			html = html.Replace("&quot;", "\"");
			html = html.Replace("&amp;", "&");

			html = html.Replace("&gtx;", "&gt;");
			html = html.Replace("&ltx;", "&lt;");
			html = html.Replace("&ampx;", "&amp;");
			html = html.Replace("&quotx;", "&quot;");

			return html;
		}
	}
}
