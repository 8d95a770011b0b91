// Stand-in for the Steema TeeChart chart control, which no registry serves: only the members that
// TXPWTool.Designer.cs and TXPWTool.cs use, with the drawing handed to ZedGraph. TChart is a
// ZedGraphControl: lines with their colour, title and point markers, the header text, a legend,
// point value marks while Marks.Visible, and mouse zoom that raises Zoomed and, once the zoom is
// undone, UndoneZoom. The bevel and wall settings are kept as plain values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;

namespace Steema.TeeChart.Drawing
{
    public class Bevel
    {
        /// <summary>
        /// In this stub the bevel colours are only stored. In TeeChart they change how the bevel is
        /// drawn.
        /// </summary>
        public Color ColorOne { get; set; }
        public Color ColorTwo { get; set; }
        public string StringColorOne { get; set; }
        public string StringColorTwo { get; set; }
    }

    public class Shape
    {
        private readonly Bevel m_Bevel = new Bevel();
        public Bevel Bevel { get { return m_Bevel; } }
    }
}

namespace Steema.TeeChart
{
    using Steema.TeeChart.Drawing;
    using Steema.TeeChart.Styles;

    public class Aspect
    {
        /// <summary>
        /// View3D is only stored in this stub, and the chart always draws flat. In TeeChart this
        /// switches the chart between 2D and 3D drawing.
        /// </summary>
        public bool View3D { get; set; }
    }

    public class Axis
    {
        private readonly Shape m_Labels = new Shape();
        private readonly Shape m_Title = new Shape();
        public Shape Labels { get { return m_Labels; } }
        public Shape Title { get { return m_Title; } }
    }

    public class Axes
    {
        public readonly Axis Bottom = new Axis(), Depth = new Axis(), DepthTop = new Axis(), Left = new Axis(), Right = new Axis(), Top = new Axis();
    }

    public class Walls
    {
        public readonly Shape Back = new Shape(), Bottom = new Shape(), Left = new Shape(), Right = new Shape();
    }

    /// <summary>
    /// The chart's header: its lines are the pane title.
    /// </summary>
    public class Header : Shape
    {
        private readonly TChart m_Chart;
        private string[] m_strLines = new string[0];
        internal Header(TChart chart) { m_Chart = chart; }

        public string[] Lines
        {
            get { return m_strLines; }
            set
            {
                m_strLines = value;
                m_Chart.GraphPane.Title.Text = String.Join(Environment.NewLine, value);
                m_Chart.Invalidate();
            }
        }
    }

    public class Legend : Shape
    {
        private readonly Shape m_Title = new Shape();
        /// <summary>
        /// Stored only in this stub. In TeeChart it puts a check box beside each series in the
        /// legend to show or hide that series.
        /// </summary>
        public bool CheckBoxes { get; set; }
        public Shape Title { get { return m_Title; } }
    }

    public class SeriesCollection
    {
        private readonly TChart m_Chart;
        private readonly List<Series> m_lsSeries = new List<Series>();
        internal SeriesCollection(TChart chart) { m_Chart = chart; }

        public int Count { get { return m_lsSeries.Count; } }
        public Series this[int index] { get { return m_lsSeries[index]; } }

        public void Add(Series series)
        {
            series.Chart = m_Chart;
            m_lsSeries.Add(series);
            m_Chart.GraphPane.CurveList.Add(series.Curve);
            m_Chart.vfRefresh();
        }

        public void Clear()
        {
            m_lsSeries.Clear();
            m_Chart.GraphPane.CurveList.Clear();
            m_Chart.vfRefresh();
        }
    }

    public class TChart : ZedGraphControl
    {
        private const string strMarkTag = "Marks";
        private readonly Aspect m_Aspect = new Aspect();
        private readonly Axes m_Axes = new Axes();
        private readonly Walls m_Walls = new Walls();
        private readonly Legend m_Legend = new Legend();
        private readonly Shape m_Footer = new Shape(), m_Panel = new Shape(), m_SubFooter = new Shape(), m_SubHeader = new Shape();
        private readonly Header m_Header;
        private readonly SeriesCollection m_Series;
        private bool m_boBandDrag;
        private Point m_ptBandStart;
        private Rectangle m_rcBand = Rectangle.Empty;

        public event EventHandler Zoomed;
        public event EventHandler UndoneZoom;

        public TChart()
        {
            m_Header = new Header(this);
            m_Series = new SeriesCollection(this);
            GraphPane.Title.Text = "";
            GraphPane.XAxis.Title.Text = "";
            GraphPane.YAxis.Title.Text = "";
            ZoomEvent += TChart_ZoomEvent;
        }

        public Aspect Aspect { get { return m_Aspect; } }
        public Axes Axes { get { return m_Axes; } }
        public Walls Walls { get { return m_Walls; } }
        public Legend Legend { get { return m_Legend; } }
        public Header Header { get { return m_Header; } }
        public Shape Footer { get { return m_Footer; } }
        public Shape Panel { get { return m_Panel; } }
        public Shape SubFooter { get { return m_SubFooter; } }
        public Shape SubHeader { get { return m_SubHeader; } }
        public SeriesCollection Series { get { return m_Series; } }

        // ZedGraph draws its zoom band with gdi32's XOR pen, which Mono lacks: while the zoom
        // button is held the band is drawn here, and ZedGraph sees only the press and release.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_boBandDrag = e.Button == MouseButtons.Left && ModifierKeys == Keys.None && GraphPane.Chart.Rect.Contains(e.Location);
            m_ptBandStart = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (m_boBandDrag && e.Button == MouseButtons.Left)
            {
                m_rcBand = Rectangle.FromLTRB(Math.Min(m_ptBandStart.X, e.X), Math.Min(m_ptBandStart.Y, e.Y), Math.Max(m_ptBandStart.X, e.X), Math.Max(m_ptBandStart.Y, e.Y));
                Invalidate();
                return;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_boBandDrag = false;
            m_rcBand = Rectangle.Empty;
            base.OnMouseUp(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!m_rcBand.IsEmpty)
            {
                using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
                {
                    e.Graphics.DrawRectangle(pen, m_rcBand);
                }
            }
        }

        private void TChart_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            EventHandler handler = GraphPane.ZoomStack.IsEmpty ? UndoneZoom : Zoomed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rescales the axes and redraws the value marks of every series whose marks are visible.
        /// </summary>
        internal void vfRefresh()
        {
            GraphPane.GraphObjList.RemoveAll(obj => strMarkTag.Equals(obj.Tag));
            for (int i = 0; i < m_Series.Count; i++)
            {
                Series series = m_Series[i];
                if (!series.Marks.Visible)
                {
                    continue;
                }
                foreach (PointPair point in series.Points)
                {
                    TextObj mark = new TextObj(point.Y.ToString(), point.X, point.Y, CoordType.AxisXYScale, AlignH.Center, AlignV.Bottom);
                    mark.FontSpec.Size = 8;
                    mark.FontSpec.Border.IsVisible = false;
                    mark.FontSpec.Fill.IsVisible = false;
                    mark.IsClippedToChartRect = true;
                    mark.Tag = strMarkTag;
                    GraphPane.GraphObjList.Add(mark);
                }
            }
            AxisChange();
            Invalidate();
        }
    }
}

namespace Steema.TeeChart.Styles
{
    public class SeriesMarks
    {
        private readonly Series m_Series;
        private bool m_boVisible;
        internal SeriesMarks(Series series) { m_Series = series; }

        public bool Visible
        {
            get { return m_boVisible; }
            set
            {
                m_boVisible = value;
                if (m_Series.Chart != null)
                {
                    m_Series.Chart.vfRefresh();
                }
            }
        }
    }

    public class SeriesPointer
    {
        private readonly LineItem m_Curve;
        internal SeriesPointer(LineItem curve) { m_Curve = curve; }

        public bool Visible
        {
            get { return m_Curve.Symbol.IsVisible; }
            set { m_Curve.Symbol.IsVisible = value; }
        }
    }

    public class Series
    {
        /// <summary>
        /// Every series in this stub starts black. TeeChart gives each newly added series its own
        /// colour from the chart palette.
        /// </summary>
        internal readonly LineItem Curve = new LineItem("", new PointPairList(), Color.Black, SymbolType.Circle);
        internal TChart Chart;
        private readonly SeriesMarks m_Marks;

        public Series()
        {
            m_Marks = new SeriesMarks(this);
            Curve.Symbol.IsVisible = false;
        }

        internal PointPairList Points { get { return (PointPairList)Curve.Points; } }
        public SeriesMarks Marks { get { return m_Marks; } }

        public Color Color
        {
            get { return Curve.Color; }
            set
            {
                Curve.Color = value;
                Curve.Symbol.Fill = new Fill(value);
            }
        }

        public string Title
        {
            get { return Curve.Label.Text; }
            set { Curve.Label.Text = value; }
        }

        public void Add(double x, double y)
        {
            Points.Add(x, y);
            if (Chart != null)
            {
                Chart.vfRefresh();
            }
        }
    }

    public class Line : Series
    {
        private readonly SeriesPointer m_Pointer;
        public Line() { m_Pointer = new SeriesPointer(Curve); }
        public SeriesPointer Pointer { get { return m_Pointer; } }
    }
}
