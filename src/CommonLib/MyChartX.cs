/*
 * Wraps a ZedGraphControl, nested in two docked panels, as a waveform chart with µs on X and V on
 * Y. It copies its context menu onto the inner graph, and turns chart DataPoints into ZedGraph
 * curves.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataPoint = System.Windows.Forms.DataVisualization.Charting.DataPoint;
using ZedGraph;

namespace CommonLib.Windows
{
    /// <summary>
    /// A waveform chart: the ZedGraphControl sits three parents down, and the ContextMenuStrip given
    /// to the chart is handed on to it.
    /// </summary>
    public class MyChartX : UserControl
    {
        private readonly ZedGraphControl zedGraph = new ZedGraphControl { Dock = DockStyle.Fill };

        public MyChartX()
        {
            var outer = new Panel { Dock = DockStyle.Fill };
            var inner = new Panel { Dock = DockStyle.Fill };
            inner.Controls.Add(zedGraph);
            outer.Controls.Add(inner);
            Controls.Add(outer);
            Size = new Size(600, 250);
            zedGraph.GraphPane.Title.Text = string.Empty;
            zedGraph.GraphPane.XAxis.Title.Text = "uS";
            zedGraph.GraphPane.YAxis.Title.Text = "V";
        }

        protected override void OnContextMenuStripChanged(System.EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            // Whatever menu is set on this control, null included, is copied to the graph each
            // time it changes.
            zedGraph.ContextMenuStrip = ContextMenuStrip;
        }

        public void AddData(List<DataPoint> points, string name)
        {
            var list = new PointPairList();
            // Only the first Y value of each point is used, and each call adds another blue curve
            // rather than replacing the last.
            foreach (DataPoint p in points) list.Add(p.XValue, p.YValues[0]);
            zedGraph.GraphPane.AddCurve(name, list, Color.Blue, SymbolType.None);
            // AxisChange rescales the axes to the new data before Invalidate repaints.
            zedGraph.AxisChange();
            zedGraph.Invalidate();
        }

        public void ClearData()
        {
            // Only the curves go; the axis scales stay as they were.
            zedGraph.GraphPane.CurveList.Clear();
            zedGraph.Invalidate();
        }
    }
}
