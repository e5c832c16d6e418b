// Stand-in for DevExpress.XtraCharts.Web.WebChartControl (a chart renderer that can't be had): it draws each series
// as a plain CSS pie with a legend of its points (argument: value), raising CustomDrawSeriesPoint for each point so the
// page's colours show, and ObjectSelected with the series and point when a point's link is clicked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.XtraCharts.Web
{
    /// <summary>
    /// The real WebChartControl in DevExpress exposes Series as a SeriesCollection. This stub uses
    /// a plain List&lt;Series&gt;, so members such as Find and the index access used here come from
    /// List.
    /// </summary>
    public class WebChartControl : WebControl, IPostBackEventHandler
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Orange, Color.MediumPurple, Color.Goldenrod };
        private readonly List<Series> series = new List<Series>();

        public WebChartControl() : base(HtmlTextWriterTag.Div) { }

        public List<Series> Series { get { return series; } }

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public event HotTrackEventHandler ObjectSelected;

        protected override object SaveViewState()
        {
            List<object[]> state = new List<object[]>();
            foreach (Series s in series)
            {
                PieSeriesViewBase view = (PieSeriesViewBase)s.View;
                foreach (SeriesPoint point in s.Points)
                    state.Add(new object[] { s.Name, s.ViewType, Convert.ToString(point.Argument), point.Values[0], view.ExplodedPoints.Contains(point) });
            }
            return new Pair(base.SaveViewState(), state.ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            series.Clear();
            foreach (object[] item in (object[][])pair.Second)
            {
                Series s = series.Find(x => x.Name == (string)item[0]);
                if (s == null)
                {
                    s = new Series((string)item[0], (ViewType)item[1]);
                    series.Add(s);
                }
                SeriesPoint point = new SeriesPoint(item[2], (double)item[3]);
                s.Points.Add(point);
                if ((bool)item[4])
                    ((PieSeriesViewBase)s.View).ExplodedPoints.ToggleExplodedState(point);
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            string[] index = eventArgument.Split(':');
            Series s = series[int.Parse(index[0])];
            if (ObjectSelected != null)
                ObjectSelected(this, new HotTrackEventArgs(s, s.Points[int.Parse(index[1])]));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < series.Count; i++)
            {
                Series s = series[i];
                double total = 0;
                foreach (SeriesPoint point in s.Points)
                    total += point.Values[0];
                StringBuilder pie = new StringBuilder();
                StringBuilder legend = new StringBuilder();
                double start = 0;
                for (int p = 0; p < s.Points.Count; p++)
                {
                    SeriesPoint point = s.Points[p];
                    DrawOptions options = s.ViewType == ViewType.Pie3D ? (DrawOptions)new Pie3DDrawOptions() : new PieDrawOptions();
                    DrawOptions legendOptions = new DrawOptions();
                    options.Color = legendOptions.Color = Palette[p % Palette.Length];
                    if (CustomDrawSeriesPoint != null)
                        CustomDrawSeriesPoint(this, new CustomDrawSeriesPointEventArgs(s, point, options, legendOptions));
                    double end = total > 0 ? start + point.Values[0] * 100 / total : start;
                    pie.AppendFormat(CultureInfo.InvariantCulture, "{0}{1} {2:0.##}% {3:0.##}%", pie.Length > 0 ? ", " : "", ColorTranslator.ToHtml(options.Color), start, end);
                    start = end;
                    bool exploded = ((PieSeriesViewBase)s.View).ExplodedPoints.Contains(point);
                    legend.AppendFormat("<li class=\"chart-point{0}\" data-color=\"{1}\"><a href=\"{2}\"><span class=\"chart-swatch\" style=\"background:{3}\"></span>{4}: {5}</a></li>",
                        exploded ? " exploded" : "", ColorTranslator.ToHtml(options.Color),
                        HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, i + ":" + p, true)),
                        ColorTranslator.ToHtml(legendOptions.Color), HttpUtility.HtmlEncode(Convert.ToString(point.Argument)), point.Values[0]);
                }
                writer.Write("<div class=\"chart-series\" title=\"{0}\"><div class=\"chart-pie\" style=\"background:{1}\"></div><ul class=\"chart-legend\">{2}</ul></div>",
                    HttpUtility.HtmlAttributeEncode(s.Name), total > 0 ? "conic-gradient(" + pie + ")" : "#eee", legend);
            }
        }
    }
}
