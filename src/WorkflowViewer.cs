/*
 * A scroll viewer that hosts a WorkflowViewContent pinned to the top-left and shows scroll bars
 * only when they are needed. LoadPDL and LoadINS only hand XML strings to the content, and Show
 * calls the content's LoadData. On each render the background is tinted by the content's
 * ProcessResult: translucent green for completed, red for terminated and yellow for suspended.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// 工作流的显示台
    /// </summary>
    public class WorkflowViewer : ScrollViewer
    {
        /// <summary>
        /// 工作流显示台初始化
        /// </summary>
        public WorkflowViewer()
        {
            _content = new WorkflowViewContent();
            _content.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;         
            _content.VerticalAlignment =System.Windows.VerticalAlignment.Top;
            this.Content = _content;
            HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto ;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto ;
        }

        /// <summary>
        /// 载入PDL
        /// </summary>
        /// <param name="xml"></param>
        public void LoadPDL(string xml)
        {
            _content.PDL = xml;
        }

        /// <summary>
        /// 载入INS文档
        /// </summary>
        /// <param name="xml"></param>
        public void LoadINS(string xml)
        {
            _content.INS = xml;
        }

        /// <summary>
        /// 显示工作流的运行状态
        /// </summary>
        public void Show()
        {
            _content.LoadData();
        }

        private WorkflowViewContent _content = null;

        protected override void OnRender(DrawingContext dc)
        {
            if (_content != null)
            {
                // Matching ignores case, and any other result leaves the background unchanged, so
                // an earlier tint stays. An alpha of 50 out of 255 keeps each tint faint over the
                // content.
                switch (_content.ProcessResult.ToLower())
                {
                    case "completed":
                        this.Background = new SolidColorBrush(Color.FromArgb(50, 0, 255, 0));
                        break;
                    case "terminated":
                        this.Background = new SolidColorBrush(Color.FromArgb(50, 255, 0, 0));
                        break;
                    case "suspended":
                        this.Background = new SolidColorBrush(Color.FromArgb(50, 255, 255, 0));
                        break;
                }
            }
            base.OnRender(dc);
        }
    }
}
