/*
 * Static drawing helpers shared by the node and action shapes. Icon properties turn bitmap
 * resources into WPF images, and pen and brush properties build the strokes for borders,
 * connectors and lines. DrawLines renders polylines. The OnPaint methods place small status and
 * in/out icons, plus counts, into a shape's DrawingContext during its OnRender.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Globalization;
using GALRALIX.XBPM.Design.Wpf.Properties;

namespace GALRALIX.XBPM.Design.Wpf
{
    class Common
    {

        /// <summary>
        /// 开始
        /// </summary>
        public static BitmapImage IconStartNode
        {
            get
            {
                // Each read re-encodes the resource bitmap to PNG in a new stream and builds a new
                // BitmapImage. Nothing is cached, so every render that uses an icon repeats this
                // work. The other icon properties below follow the same steps.
                MemoryStream ms = new MemoryStream();
                Resources.IconStartNode.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        /// <summary>
        /// 结束
        /// </summary>

        public static BitmapImage IconEndNode
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.IconEndNode.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        /// <summary>
        /// 判定
        /// </summary>
        public static BitmapImage IconDecisionNode
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.IconDecisionNode.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        /// <summary>
        /// 虚线笔
        /// </summary>
        public static Pen StateBorderPen
        {
            get
            {
                // WPF measures dash lengths in multiples of the pen thickness, so this is a 1-unit
                // dash and a 3-unit gap, scaled by 0.8. BaseNode strokes its dashed border with
                // it.
                DashStyle ds = new DashStyle();
                ds.Dashes.Add(1);
                ds.Dashes.Add(3);

                // Every read returns a new Pen, so a caller that changes one does not affect other
                // shapes.
                Pen p = new Pen();
                p.DashStyle = ds;
                p.Brush = Brushes.Gray;
                p.Thickness = 0.8;

                return p;
            }
        }

        /// <summary>
        /// 连接点
        /// </summary>
        public static Pen InnerConnectPen
        {
            get
            {
                Pen p = new Pen();
                // This is the same colour as InnerConnectBrush, so BaseNode's diamond markers get
                // a matching outline and fill.
                p.Brush = new SolidColorBrush(Color.FromRgb(0, 100, 0));
                p.Thickness = 1;

                return p;
            }
        }


        /// <summary>
        /// 连接点填充画刷
        /// </summary>
        public static SolidColorBrush InnerConnectBrush
        {
            get
            {
                return new SolidColorBrush(Color.FromRgb(0, 100, 0));
            }
        }

        /// <summary>
        /// This pen and SubProcessPen are three units wide, against one unit for LinePen and
        /// InnerConnectPen, and they differ only in colour.
        /// </summary>
        public static Pen WaitSignalPen
        {
            get
            {
                Pen p = new Pen();
                p.Brush = new SolidColorBrush(Color.FromRgb(218, 165, 32));
                p.Thickness = 3;
                return p;
            }
        }

        public static Pen SubProcessPen
        {
            get
            {
                Pen p = new Pen();
                p.Brush = new SolidColorBrush(Color.FromRgb(94, 160, 160));
                p.Thickness = 3;
                return p;
            }
        }


        /// <summary>
        /// 延迟
        /// </summary>
        public static BitmapImage IconDelayAction
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                // DelayAction draws this icon in a 40 by 40 box.
                Resources.IconDelayAction.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        /// <summary>
        /// webservice
        /// </summary>
        public static BitmapImage IconWebServiceAction
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.IconWebServiceAction.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public static BitmapImage IconSuspend
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                // SuspendAction draws this icon in a 40 by 39 box.
                Resources.IconSuspend.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        /// <summary>
        /// 终止
        /// </summary>
        public static BitmapImage IconTerminate
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.IconTerminate.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        private static Pen LinePen
        {
            get
            {
                Pen p = new Pen();
                p.Brush = Brushes.Black;
                p.Thickness = 1;

                return p;
            }
        }
        /// <summary>
        /// This pen is only used for the arrowhead. On an 8-unit pen, the triangle cap paints a
        /// filled triangle as wide as the pen beyond the end of a very short stroke.
        /// </summary>
        private static Pen LineEndPen
        {
            get
            {
                Pen p = new Pen();
                p.Brush = Brushes.Black;
                p.Thickness = 8;
                p.EndLineCap = PenLineCap.Triangle;

                return p;
            }
        }
        
        /// <summary>
        /// Joins consecutive points with 1-unit black segments and adds an arrowhead only at the
        /// last point. An array with fewer than two points draws nothing, because the loop bound is
        /// Length - 1.
        /// </summary>
        public static void DrawLines(DrawingContext dc, Point[] parr)
        {
            for (int i = 0; i < parr.Length - 1; i++)
            {
                Point start = parr[i];
                Point end = parr[i + 1];

                //绘制线
                dc.DrawLine(LinePen, start, end); 
                //绘制连接线箭头
                if (i == parr.Length - 2)
                {
                    //箭头处理
                    Point end2 = new Point(end.X, end.Y - 3);
                    // The stroke runs from 4 to 3 units above the last point, so the cap always
                    // points down (+Y) whatever direction the last segment takes. For an end at
                    // (100, 50) it goes from (100, 46) to (100, 47).
                    Point end1 = new Point(end2.X, end2.Y - 1);
                    dc.DrawLine(LineEndPen, end1, end2);
                }
            } 
        }

        /// <summary>
        /// Same segment walk, with a caller-supplied pen and no arrowhead.
        /// </summary>
        public static void DrawLines(DrawingContext dc, Point[] parr, Pen pen)
        {
            for (int i = 0; i < parr.Length - 1; i++)
            {
                Point start = parr[i];
                Point end = parr[i + 1];

                //绘制线
                dc.DrawLine(pen, start, end); 
            }


        }

         


        /// <summary>
        /// The 16-pixel images from here on are the status and in/out icons placed by the OnPaint
        /// helpers.
        /// </summary>
        public static BitmapImage IMG_Cancel16
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.Cancel16.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }
         
        public static BitmapImage IMG_Close16
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.Close16.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        public static BitmapImage IMG_Error16
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.Error16.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        public static BitmapImage IMG_Close216
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.Close216.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        public static BitmapImage IMG_In16
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.In16.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        public static BitmapImage IMG_Out16
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                Resources.Out16.Save(ms, ImageFormat.Png);
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();
                return image;
            }
        }

        /// <summary>
        /// Places the icon for the times-th result into a grid of 16-pixel cells. The grid fills
        /// the shape's width row by row, so each result gets its own cell and later ones wrap
        /// downward.
        /// </summary>
        internal static void OnPaintAct(DrawingContext dc, Size size, int times, string type)
        {
            double x = 0;
            double y = 0;
            // The cast binds to size.Width before the division, so this is integer division. A
            // width of 90 gives 5 columns, and anything narrower than 16 is forced up to 1 column.
            int col = (int)size.Width / 16;
            if (col < 1)
            {
                col = 1;
            }
            // Worked with 5 columns: times 7 gives rows 2, y 16 and ncol 2, so x is 16, the second
            // cell of the second row. Times 5 gives ncol 0, which selects the last column, x 64,
            // on the first row.
            int rows = (int)Math.Ceiling((double)times / col);
            y = (rows - 1) * 16;
            int ncol = times % col;
            if (ncol == 0)
            {
                x = (col - 1) * 16;
            }
            else
            {
                x = (ncol - 1) * 16;
            }
            // Matching is case-insensitive. A type other than the three below draws nothing,
            // although its slot is still counted. A null type throws at ToLower.
            switch (type.ToLower())
            {
                case "close"://关闭活动状态
                    dc.DrawImage(IMG_Close16, new Rect(x, y, 16, 16));
                    break;
                case "cancel"://取消活动状态
                    dc.DrawImage(IMG_Cancel16, new Rect(x, y, 16, 16));
                    break;
                case "error"://给活动状态错误
                    dc.DrawImage(IMG_Error16, new Rect(x, y, 16, 16));
                    break;
            }
        }

        /// <summary>
        /// 绘制入口图标
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="times"></param>
        internal static void OnPaintIn(DrawingContext dc, int times)
        {
            if (times > 0)
            {
                dc.DrawImage(IMG_In16, new Rect(0, 0, 16, 16));
            }
            if (times > 1)
            {
                Typeface typeface = new Typeface("Tahoma");
                FormattedText text = new FormattedText(times.ToString(),
                                             CultureInfo.CurrentCulture,
                                             FlowDirection.LeftToRight, typeface,
                                             12, Brushes.Black);
                dc.DrawText(text, new Point(16, 2)); 
            } 
        }

        /// <summary>
        /// 绘制出口图表
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="size"></param>
        /// <param name="times"></param>
        internal static void OnPaintOut(DrawingContext dc, Size size, int times)
        {
            if (times > 0)
            {
                dc.DrawImage(IMG_Out16, new Rect(0, size.Height - 16, 16, 16));
            }
            if (times > 1)
            {
                Typeface typeface = new Typeface("Tahoma");
                FormattedText text = new FormattedText(times.ToString(),
                                             CultureInfo.CurrentCulture,
                                             FlowDirection.LeftToRight, typeface,
                                             12, Brushes.Black);
                dc.DrawText(text, new Point(16, size.Height - 16)); 
            }
        }

         
        /// <summary>
        /// Completed
        /// </summary> 
        /// <param name="dc"></param>
        internal static void OnPaintCompleted(DrawingContext dc)
        {
            dc.DrawImage(IMG_Close16, new Rect(0, 0, 16, 16)); 
        }

        
        /// <summary>
        /// Terminated
        /// </summary>
        /// <param name="dc"></param>
        internal static void OnPaintTerminated(DrawingContext dc)
        {
            dc.DrawImage(IMG_Close216, new Rect(0, 0, 16, 16));
        }
    }
}
