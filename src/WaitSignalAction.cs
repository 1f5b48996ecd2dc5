/*
 * Draws a wait-signal action as a white rounded rectangle inset 7 units from every edge, with the
 * node's Name centred inside it. BaseAction's rendering is called last, so it draws over these.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 等待信号节点
    /// </summary>
    class WaitSignalAction : BaseAction
    {
        public WaitSignalAction(Orientation orientation)
            : base(orientation)
        {
        }

        protected override void OnRender(DrawingContext dc)
        {
            dc.DrawRoundedRectangle(Brushes.White, Common.WaitSignalPen, new Rect(7, 7, Width - 14, Height - 14), 8, 8);
            Typeface typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            FormattedText formattedText = new FormattedText(Name,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight, typeface, 12, Brushes.Black);
            formattedText.TextAlignment = TextAlignment.Center;
            formattedText.Trimming = TextTrimming.None;
            // The text width limit matches the rectangle's inset width, so text wraps inside it,
            // and the y position centres the measured text height vertically.
            formattedText.MaxTextWidth = this.Width - 14;
            formattedText.MaxTextHeight = this.Height - 14;
            dc.DrawText(formattedText, new Point(7, (Height - formattedText.Height) / 2));
            base.OnRender(dc);
           
        }
    }
}
