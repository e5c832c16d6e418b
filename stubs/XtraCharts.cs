// Stand-in for DevExpress.XtraCharts (a chart renderer that can't be had): the chart types the dashboard calls, with just what it calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Pie, Pie3D }

    public enum FillMode { Empty, Solid, Gradient }

    public enum FillMode3D { Empty, Solid, Gradient }

    public enum PieSeriesLabelPosition { Outside, Inside }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = argument;
            Values = values;
        }

        public object Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    public class SeriesPointCollection : Collection<SeriesPoint> { }

    public class ExplodedSeriesPointCollection
    {
        private readonly List<SeriesPoint> points = new List<SeriesPoint>();

        public bool Contains(SeriesPoint point) { return points.Contains(point); }

        public void ToggleExplodedState(SeriesPoint point)
        {
            if (!points.Remove(point))
                points.Add(point);
        }
    }

    public abstract class SeriesViewBase { }

    public abstract class PieSeriesViewBase : SeriesViewBase
    {
        private readonly ExplodedSeriesPointCollection explodedPoints = new ExplodedSeriesPointCollection();
        public ExplodedSeriesPointCollection ExplodedPoints { get { return explodedPoints; } }
    }

    public class PieSeriesView : PieSeriesViewBase { }

    public class Pie3DSeriesView : PieSeriesViewBase { }

    public abstract class SeriesLabelBase { }

    public class PieSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabelPosition Position { get; set; }
    }

    public class Series
    {
        public Series(string name, ViewType viewType)
        {
            Name = name;
            ViewType = viewType;
            View = viewType == ViewType.Pie3D ? (SeriesViewBase)new Pie3DSeriesView() : new PieSeriesView();
            Label = new PieSeriesLabel();
            Points = new SeriesPointCollection();
        }

        public string Name { get; private set; }
        public ViewType ViewType { get; private set; }
        /// <summary>
        /// View has no public setter here and is fixed by the constructor from the view type. The
        /// real Series lets callers assign a view.
        /// </summary>
        public SeriesViewBase View { get; private set; }
        public SeriesLabelBase Label { get; private set; }
        public SeriesPointCollection Points { get; private set; }
    }

    public abstract class FillOptionsBase { }

    public abstract class GradientFillOptionsBase : FillOptionsBase { }

    public class FillStyle2D
    {
        public FillMode FillMode { get; set; }
        /// <summary>Options of a gradient fill; none for the other modes.</summary>
        public FillOptionsBase Options { get; set; }
    }

    public class FillStyle3D
    {
        public FillMode3D FillMode { get; set; }
    }

    public class DrawOptions
    {
        public Color Color { get; set; }
    }

    public class PieDrawOptions : DrawOptions
    {
        private readonly FillStyle2D fillStyle = new FillStyle2D();
        public FillStyle2D FillStyle { get { return fillStyle; } }
    }

    public class Pie3DDrawOptions : DrawOptions
    {
        private readonly FillStyle3D fillStyle = new FillStyle3D();
        public FillStyle3D FillStyle { get { return fillStyle; } }
    }

    public class CustomDrawSeriesPointEventArgs : System.EventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, DrawOptions seriesDrawOptions, DrawOptions legendDrawOptions)
        {
            Series = series;
            SeriesPoint = point;
            SeriesDrawOptions = seriesDrawOptions;
            LegendDrawOptions = legendDrawOptions;
        }

        public Series Series { get; private set; }
        public SeriesPoint SeriesPoint { get; private set; }
        public DrawOptions SeriesDrawOptions { get; private set; }
        public DrawOptions LegendDrawOptions { get; private set; }
    }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public class HotTrackEventArgs : System.EventArgs
    {
        public HotTrackEventArgs(object obj, object additionalObject)
        {
            Object = obj;
            AdditionalObject = additionalObject;
        }

        public object Object { get; private set; }
        public object AdditionalObject { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);
}
