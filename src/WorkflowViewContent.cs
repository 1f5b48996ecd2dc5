/*
 * Turns a workflow definition held as XML text into a drawn diagram. LoadData parses PDL, matches
 * each activity with its instance results from INS, and adds one control per activity as a child
 * placed by its Margin. Sequence and parallel activities also get one child action control per
 * action element. OnRender then walks the children that implement IStateNode, draws an orthogonal
 * connector from each to the nodes named in its TransferTo, sizes the canvas to their extent, and
 * overlays a status mark chosen by ProcessResult. PDL and INS must be set before LoadData runs,
 * and lines appear only for children LoadData has added.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Documents;
using System.Xml;

namespace GALRALIX.XBPM.Design.Wpf
{
    /// <summary>
    /// A child counts for canvas sizing, line drawing and GetControl lookups only if it implements
    /// this. TransferTo holds the name of the target node, or a '|'-separated list for a
    /// DecisionNode; an empty string means no outgoing line.
    /// </summary>
    interface IStateNode
    {
        string TransferTo { get; }
    }

    class WorkflowViewContent : Canvas
    {
        /// <summary>
        /// Builds one action control from an action element of a sequence or parallel node and adds
        /// it to parentControl.Controls. It copies the id, the description and the matched instance
        /// results into the control. Element names outside the six handled cases add nothing.
        /// </summary>
        private void ActionRender(BaseNode parentControl, XmlNode actionNode,
            Orientation orientation, EntityList entityList)
        {
            // 基本属性
            string name = "";
            // Without an id attribute, name stays empty, the entity lookup below is skipped, and
            // the action gets an empty result list.
            if (actionNode.Attributes["id"] != null)
            {
                name = actionNode.Attributes["id"].Value;
            }
            List<string> instanceResults = new List<string>();
            if (name != "")
            {
                // The code treats a null from the entityList indexer as "no instance data", so the
                // empty list created above is kept.
                Entity entity = entityList[name];
                if (entity != null)
                {
                    instanceResults = entity.InstanceResults;
                }
            }           

            string description = "";
            if (actionNode.Attributes["description"] != null)
            {
                description = actionNode.Attributes["description"].Value;
            }
            // The match is an exact, case-sensitive comparison against the XML element name;
            // orientation comes from the caller, Horizontal for sequence and Vertical for
            // parallel.
            switch (actionNode.Name)
            {
                case "waitsignal":
                    WaitSignalAction waitSignalActionControl = new WaitSignalAction(orientation);
                    waitSignalActionControl.Name = name;
                    waitSignalActionControl.Description = description;
                    waitSignalActionControl.InstanceResults = instanceResults;
                    // 加入到面板中
                    parentControl.Controls.Add(waitSignalActionControl);
                    break;
                case "delay":
                    DelayAction delayActionControl = new DelayAction(orientation);
                    delayActionControl.Name = name;
                    delayActionControl.Description = description;
                    delayActionControl.InstanceResults = instanceResults;
                    // 加入到面板中
                    parentControl.Controls.Add(delayActionControl);  
                    break;
                case "terminate":
                    TerminateAction terminateActionControl = new TerminateAction(orientation);
                    terminateActionControl.Name = name;
                    terminateActionControl.Description = description;
                    terminateActionControl.InstanceResults = instanceResults;
                    // 加入到面板中
                    parentControl.Controls.Add(terminateActionControl);  
                    break;
                case "suspend":
                    SuspendAction suspendActionControl = new SuspendAction(orientation);
                    suspendActionControl.Name = name;
                    suspendActionControl.Description = description;
                    suspendActionControl.InstanceResults = instanceResults;
                    // 加入到面板中
                    parentControl.Controls.Add(suspendActionControl);
                    break;
                case "webservice":
                    WebServiceAction webServiceActionControl = new WebServiceAction(orientation);
                    webServiceActionControl.Name = name;
                    webServiceActionControl.Description = description;
                    webServiceActionControl.InstanceResults = instanceResults;
                    // 加入到面板中
                    parentControl.Controls.Add(webServiceActionControl);  
                    break;
                case "subprocess":
                    SubProcessAction subprocessActionControl = new SubProcessAction(orientation);
                    subprocessActionControl.Name = name;
                    subprocessActionControl.Description = description;
                    subprocessActionControl.InstanceResults = instanceResults;
                    // 加入到面板中
                    parentControl.Controls.Add(subprocessActionControl);
                    break;

            }
        }

        /// <summary>
        /// Does nothing while PDL is blank. Otherwise it appends controls to Children without
        /// removing existing ones, so each call adds a further set.
        /// </summary>
        internal void LoadData()
        {
            if (PDL.Trim() != "")
            {                
                #region PDL处理
                XmlDocument pdlDoc = new XmlDocument();
                // LoadXml throws XmlException on malformed text, which ends the load before any
                // control is added.
                pdlDoc.LoadXml(PDL.Trim());

                #region 实例数据分析
                EntityList entityList = new EntityList();
                string processResult = "";
                // The end state name found in the PDL is passed in with the trimmed INS text;
                // entityList and processResult are filled by ref, and processResult replaces the
                // default "Created" status.
                Utility.AnalysisINS(INS.Trim(), Utility.FindEndStateName(pdlDoc), ref entityList, ref processResult);
                ProcessResult = processResult;
                #endregion

                // The XPath picks the first activities element at any depth below a process
                // element; the loop below reads its ChildNodes, so it needs that element to be
                // present.
                XmlNode activitiesNode = pdlDoc.SelectSingleNode("process//activities");
                for (int k = 0; k < activitiesNode.ChildNodes.Count; k++)
                {
                    XmlNode activityNode = activitiesNode.ChildNodes[k];
                    string name = Utility.GetNodeName(activityNode);
                    // The location is applied as the Margin left and top, not through
                    // Canvas.Left/Top; OnRender, DrawLine and GetPoint all read Margin.Left and
                    // Margin.Top as the node position.
                    System.Drawing.Point point = Utility.GetNodeLocation(activityNode);

                    #region 实例数据匹配
                    List<string> instanceResults = new List<string>();
                    Entity entity = entityList[name];
                    if (entity != null)
                    {
                        instanceResults = entity.InstanceResults;
                    }
                    #endregion

                    // Activity element names with no matching case produce no control, and so no
                    // connector can point to them.
                    switch (activityNode.Name)
                    {
                        case "start":
                            string transferToStart = Utility.GetTransferTo(activityNode);
                            StartNode startControl = new StartNode();
                            startControl.Name = name;
                            startControl.Margin = new Thickness(point.X, point.Y, 0, 0);
                            startControl.TransferTo = transferToStart;
                            startControl.InstanceResults = instanceResults;
                            Children.Add(startControl);
                            break;

                        case "end":
                            string transferToEnd = Utility.GetTransferTo(activityNode);
                            EndNode endControl = new EndNode();
                            endControl.Name = name;
                            endControl.Margin = new Thickness(point.X, point.Y, 0, 0);
                            endControl.TransferTo = transferToEnd;
                            endControl.InstanceResults = instanceResults;
                            Children.Add(endControl);
                            break;

                        case "decision":
                            int decisionCount = 0;
                            // Besides the joined target names, this sets decisionCount;
                            // GetPoint(DecisionNode, int) divides the node width by Count to space
                            // the start points of its outgoing lines.
                            string transferToDecision = Utility.GetDecisionTransferTo(activityNode, ref decisionCount);
                            DecisionNode decisionControl = new DecisionNode();
                            decisionControl.Name = name;
                            decisionControl.Margin = new Thickness(point.X, point.Y, 0, 0);
                            decisionControl.Count = decisionCount;
                            decisionControl.TransferTo = transferToDecision;
                            decisionControl.InstanceResults = instanceResults;
                            Children.Add(decisionControl);
                            break;

                        case "sequence":
                            string transferToSequence = Utility.GetTransferTo(activityNode);
                            SequenceNode sequenceControl = new SequenceNode();
                            sequenceControl.Name = name;
                            sequenceControl.Margin = new Thickness(point.X, point.Y, 0, 0);
                            sequenceControl.TransferTo = transferToSequence;
                            sequenceControl.InstanceResults = instanceResults;

                            // The actions element is optional; without it the sequence node is
                            // added with no child actions.
                            XmlNode actionsSequenceNode = activityNode.SelectSingleNode("actions");
                            if (actionsSequenceNode == null)
                            {
                                Children.Add(sequenceControl);
                                break;
                            }
                            // length is declared here but is also used in the parallel case, since
                            // all switch sections share one scope.
                            int length = actionsSequenceNode.ChildNodes.Count;
                            for (int i = 0; i < length; i++)
                            {
                                XmlNode actionNode = actionsSequenceNode.ChildNodes[i];
                                ActionRender(sequenceControl, actionNode, Orientation.Horizontal, entityList);
                            }
                            // The node joins Children only after its actions have been added to
                            // its own Controls.
                            Children.Add(sequenceControl);
                            break;

                        case "parallel":
                            string transferToParallel = Utility.GetTransferTo(activityNode);
                            ParallelNode parallelControl = new ParallelNode();
                            parallelControl.Name = name;
                            parallelControl.Margin = new Thickness(point.X, point.Y, 0, 0);
                            parallelControl.TransferTo = transferToParallel;
                            parallelControl.InstanceResults = instanceResults;
                            XmlNode actionsNode = activityNode.SelectSingleNode("actions");
                            if (actionsNode == null)
                            {
                                Children.Add(parallelControl);
                                break;
                            }
                            // This assigns the length variable declared in the sequence case
                            // before it is used here.
                            length = actionsNode.ChildNodes.Count;
                            for (int i = 0; i < length; i++)
                            {
                                XmlNode actionNode = actionsNode.ChildNodes[i];
                                ActionRender(parallelControl, actionNode, Orientation.Vertical, entityList);
                            }
                            Children.Add(parallelControl);
                            break;                      
                    }
                }

                #endregion                           
            }
        }
        #region 属性定义
        /// <summary>
        /// Starts empty, so LoadData on a new instance adds nothing.
        /// </summary>
        private string _PDL = "";
        internal string PDL
        {
            get
            {
                return this._PDL;
            }
            set
            {
                this._PDL = value;
            }
        }

        /// <summary>
        /// Instance data text; LoadData passes it trimmed to Utility.AnalysisINS together with the
        /// parsed PDL.
        /// </summary>
        private string _INS = "";
        internal string INS
        {
            get
            {
                return this._INS;
            }
            set
            {
                this._INS = value;
            }
        }

        /// <summary>
        /// The "Created" default matches none of the OnRender cases, so no status mark is drawn
        /// until LoadData stores another value.
        /// </summary>
        private string _ProcessResult = "Created";
        internal string ProcessResult
        {
            get
            {
                return this._ProcessResult;
            }
            set
            {
                this._ProcessResult = value;
            }
        }
        #endregion

        /// <summary>
        /// A single pass over Children both measures the diagram and draws the connectors. The
        /// status mark follows, and base.OnRender runs last.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            #region 计算线条
            // Both start at 0, so with no state nodes the canvas is sized to 10 by 10.
            double width = 0, height = 0;
            for (int j = 0; j < Children.Count; j++)
            {
                FrameworkElement control = Children[j] as FrameworkElement;
                if (control != null && (control is IStateNode))
                {
                    // The right and bottom edges come from Margin plus the Width and Height
                    // properties, not ActualWidth or ActualHeight.
                    double right = control.Margin.Left + control.Width;
                    double bottom = control.Margin.Top + control.Height;
                    if (width < right)
                    {
                        width = right;
                    }
                    if (height < bottom)
                    {
                        height = bottom;
                    }

                    IStateNode stateControl = control as IStateNode;
                    if (stateControl.TransferTo != "")
                    {
                        if (control is DecisionNode)
                        {
                            // The k-th name is connected from the k-th start point along the
                            // decision node's bottom edge. For example, with Width 110 and Count 2
                            // the points sit 30 and 80 past Margin.Left.
                            string[] names = stateControl.TransferTo.Split('|');
                            for (int k = 0; k < names.Length; k++)
                            {
                                Point startPoint = GetPoint(control as DecisionNode, k);
                                // A name with no matching child gives a null here and no line for
                                // it; the other branches are still drawn.
                                FrameworkElement transferControl = GetControl(names[k]);
                                if (transferControl != null)
                                {
                                    Point endPoint = GetPoint(transferControl, false);
                                    DrawLine(dc, startPoint, endPoint, control, transferControl);
                                }
                            }
                        }
                        else
                        {
                            // Ordinary nodes connect from their bottom center to the target's top
                            // center.
                            Point startPoint = GetPoint(control, true);
                            FrameworkElement transferControl = GetControl(stateControl.TransferTo);
                            if (transferControl != null)
                            {
                                Point endPoint = GetPoint(transferControl, false);
                                DrawLine(dc, startPoint, endPoint, control, transferControl);
                            }
                        }
                    }
                }
            }
            #endregion

            #region 绘制图标
            // The canvas is sized to the furthest right and bottom edges of the state nodes, plus
            // 10 of padding.
            this.Width = width + 10;
            this.Height = height + 10;
            // ToLower makes the match case-insensitive; any value other than the three below draws
            // no mark.
            switch (ProcessResult.ToLower())
            {
                case "completed":
                    Pen pen = new Pen();
                    pen.Brush = new SolidColorBrush(Color.FromArgb(100, 0, 255, 0));
                    pen.Thickness = 20;
                    pen.StartLineCap = PenLineCap.Square;
                    pen.EndLineCap = PenLineCap.Square;

                    // The three-point polyline fits a 100 by 80 box centered on the canvas. For a
                    // 510 by 410 canvas, left is 205 and top is 165, giving points (205,215),
                    // (235,245) and (305,185).
                    double left = (this.Width - 100) / 2;
                    double top = (this.Height - 80) / 2;
                    Common.DrawLines(
                        dc,
                        new Point[] {
                            new Point(left + 0, top + 50), 
                            new Point(left + 30, top + 80), 
                            new Point(left + 100, top + 20) },
                        pen);
                    break;
                // The same polyline geometry as "completed" is used here with a semi-transparent
                // red pen.
                case "terminated":
                    pen = new Pen();
                    pen.Brush = new SolidColorBrush(Color.FromArgb(100, 255, 0, 0));
                    pen.Thickness = 20;
                    pen.StartLineCap = PenLineCap.Square;
                    pen.EndLineCap = PenLineCap.Square;

                    left = (this.Width - 100) / 2;
                    top = (this.Height - 80) / 2;
                    Common.DrawLines(
                        dc,
                        new Point[] {
                            new Point(left + 0, top + 50),
                            new Point(left + 30, top + 80),
                            new Point(left + 100, top + 20) },
                        pen);
                    break;
                case "suspended":
                    // Two 20 by 80 yellow bars 20 apart fill a 60 by 80 box centered on the
                    // canvas.
                    var brush = new SolidColorBrush(Color.FromArgb(150, 255, 255, 0));
                    left = (this.Width - 60) / 2;
                    top = (this.Height - 80) / 2;
                    dc.DrawRectangle(
                        brush,
                        null,
                        new Rect(left + 0, top + 0, 20, 80)
                    );
                    dc.DrawRectangle(
                        brush,
                        null,
                        new Rect(left + 40, top + 0, 20, 80)
                    );
                    break;
            }
            #endregion

            base.OnRender(dc);
        }

        #region 绘制函数
        /// <summary>
        /// 连线
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        private void DrawLine(DrawingContext dc, Point startPoint, Point endPoint, 
            FrameworkElement startEle, FrameworkElement endEle)
        {
            // The horizontal extents of both elements drive the detour when the line has to run
            // upward.
            double startLeft = startEle.Margin.Left;
            double endLeft = endEle.Margin.Left;
            double startRight = startEle.Margin.Left + startEle.Width;
            double endRight = endEle.Margin.Left + endEle.Width;
            // When the target lies lower, the line goes down to the vertical midpoint, across, and
            // down again. For example, start (50,100) and end (200,300) give (50,100), (50,200),
            // (200,200), (200,300).
            if (startPoint.Y < endPoint.Y)
            {
                double middle = (startPoint.Y + endPoint.Y) / 2;
                Point p2 = new Point(startPoint.X, middle);
                Point p3 = new Point(endPoint.X, middle);
                Common.DrawLines(dc, new Point[] { startPoint, p2, p3, endPoint });
            }
            else
            {
                // For a line back into the same element, the route drops 10 below the start, runs
                // to a channel 10 outside the element's left side (when the end lies to the right
                // of the start) or its right side, rises to 10 above the end, then goes across and
                // down.
                if (startEle == endEle)
                {
                    if (startPoint.X < endPoint.X)
                    {
                        Point p2 = new Point(startPoint.X, startPoint.Y + 10);
                        Point p3 = new Point(startLeft - 10, startPoint.Y + 10);
                        Point p4 = new Point(startLeft - 10, endPoint.Y - 10);
                        Point p5 = new Point(endPoint.X, endPoint.Y - 10);
                        Common.DrawLines(dc, new Point[] { startPoint, p2, p3, p4, p5, endPoint });
                    }
                    else
                    {
                        Point p2 = new Point(startPoint.X, startPoint.Y + 10);
                        Point p3 = new Point(startRight + 10, startPoint.Y + 10);
                        Point p4 = new Point(startRight + 10, endPoint.Y - 10);
                        Point p5 = new Point(endPoint.X, endPoint.Y - 10);
                        Common.DrawLines(dc, new Point[] { startPoint, p2, p3, p4, p5, endPoint });
                    }
                }
                else
                {
                    // For an upward line to another element, x is the vertical channel. It stays
                    // at the midpoint of the two points when no case below applies, for example
                    // when the two left edges are equal.
                    double x = (startPoint.X + endPoint.X) / 2;
                    // The start element is shifted left of the end. With a gap between them the
                    // channel runs through the gap's middle; if they overlap it runs 10 left of
                    // the start.
                    if (startLeft<endLeft && startRight<endRight)
                    {
                        if (startRight < endLeft)
                        {
                            x = (startRight + endLeft) / 2;
                        }
                        else
                        {
                            x = startLeft - 10;
                        }
                    }
                    else if (startLeft > endLeft && startRight > endRight)
                    {
                        if (startLeft > endRight)
                        {
                            x = (startLeft + endRight) / 2;
                        }
                        else
                        {
                            x = startRight + 10;
                        }
                    }
                    else if (startLeft > endLeft && startRight < endRight)
                    {
                        if (Math.Abs(startLeft - endLeft) > Math.Abs(startRight - endRight))
                        {
                            x = endRight + 10;
                        }
                        else
                        {
                            x = endLeft - 10;
                        }
                    }
                    else if (startLeft < endLeft && startRight > endRight)
                    {
                        if (Math.Abs(startLeft - endLeft) > Math.Abs(startRight - endRight))
                        {
                            x = startRight + 10;
                        }
                        else
                        {
                            x = startLeft - 10;
                        }
                    }

                    // Route: 10 below the start, across to the channel, up to 10 above the end,
                    // across, then down into the end.
                    Point p2 = new Point(startPoint.X, startPoint.Y + 10);
                    Point p3 = new Point(x, startPoint.Y + 10);
                    Point p4 = new Point(x, endPoint.Y - 10);
                    Point p5 = new Point(endPoint.X, endPoint.Y - 10);
                    Common.DrawLines(dc, new Point[] { startPoint, p2, p3, p4, p5, endPoint });
                }
            }
        }

        /// <summary>
        /// 获取通用结点的坐标
        /// </summary>
        /// <param name="control"></param>
        /// <param name="isTail">是否为下方端点</param>
        /// <returns></returns>
        private Point GetPoint(FrameworkElement control, bool isTail)
        {
            // isTail picks the bottom center, where a line leaves; otherwise the top center, where
            // a line arrives. Both are computed from Margin and Width/Height.
            double left;
            double top;
            if (isTail)
            {
                left = control.Margin.Left + control.Width / 2;
                top = control.Margin.Top + control.Height;
                return new Point(left, top);
            }
            else
            {
                left = control.Margin.Left + control.Width / 2;
                top = control.Margin.Top;
                return new Point(left, top);
            }
        }
        /// <summary>
        /// 获取决策结点的坐标
        /// </summary>
        /// <param name="control"></param>
        /// <param name="i"></param>
        /// <returns></returns>
        private Point GetPoint(DecisionNode control, int i)
        {
            // The node width less a 5 inset on each side is split into Count equal slots, and the
            // point is the bottom-edge center of slot i. A Count of 0 makes mainspan infinite,
            // since this is double division.
            double mainStrokeWidth = control.Width - 10;
            double mainspan = mainStrokeWidth / control.Count;

            double left = control.Margin.Left + 5 + mainspan / 2 + i * mainspan;
            double top = control.Margin.Top + control.Height;
            return new Point(left, top);
        }
        #endregion


        /// <summary>
        /// Returns null for a blank name. Otherwise it returns the first IStateNode child whose
        /// Name matches exactly (case-sensitive), or null if none does; OnRender calls it once per
        /// connector, scanning Children each time.
        /// </summary>
        private FrameworkElement GetControl(string name)
        {
            if (name.Trim() == "")
                return null;
            FrameworkElement ele = null;
            for (int j = 0; j < Children.Count; j++)
            {
                FrameworkElement control = Children[j] as FrameworkElement;
                if (control != null && (control is IStateNode))
                {
                    if (control.Name == name)
                    {
                        ele = control;
                        break;
                    }
                }
            }
            return ele;
        }
    }
}
