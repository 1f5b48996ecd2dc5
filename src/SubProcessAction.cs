/*
 * Draws a sub-process action as a white ellipse centred in the control, with the node's Name
 * centred inside it, then lets BaseAction render last. Orientation swaps the radii: the ellipse is
 * 76 wide by 32 high when horizontal and 32 by 76 when vertical.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 子流程节点
    /// </summary>
    class SubProcessAction : BaseAction
    {
        public SubProcessAction(Orientation orientation)
            : base(orientation)
        {
        }

        protected override void OnRender(DrawingContext dc)
        {
            if (Orientation == Orientation.Horizontal)
            {
                dc.DrawEllipse(Brushes.White, Common.SubProcessPen, new Point(Width / 2, Height / 2), 38, 16);
            }
            else
            {             
                dc.DrawEllipse(Brushes.White, Common.SubProcessPen, new Point(Width / 2, Height / 2), 16, 38);
            }
            Typeface typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            FormattedText formattedText = new FormattedText(Name,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight, typeface, 12, Brushes.Black);
            formattedText.TextAlignment = TextAlignment.Center;
            formattedText.Trimming = TextTrimming.None;
            // The text wraps within a box inset 7 units on each side, and the y offset centres the
            // measured height: Height 60 with text 16 units tall gives y 22.
            formattedText.MaxTextWidth = this.Width - 14;
            formattedText.MaxTextHeight = this.Height - 14;
            dc.DrawText(formattedText, new Point(7, (Height - formattedText.Height) / 2));
            base.OnRender(dc);
        }
    }
}
