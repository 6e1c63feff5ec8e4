using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.AddIns.DesktopResults;
using Obdetec.Cubed.AddIns.DesktopSearches;
using Obdetec.Cubed.Engine.Desktop;
using Obdetec.Cubed.UI.WebControls;
using Obdetec.Cubed.UI.WebControls.TrafficLightsGaugeObjects;
using Xunit;

namespace Obdetec.Cubed.Web.Tests
{
    public class WebDesktopTests
    {
        /// <summary>A request with a session, as the viewers' controls keep their state there.</summary>
        private static void Request()
        {
            HttpContext context = new HttpContext(new HttpRequest(string.Empty, "http://127.0.0.1/Default.aspx", string.Empty), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("tests", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
        }

        private static string Render(Control control)
        {
            StringWriter writer = new StringWriter();
            // The client ID is the control ID, with no page or web.config to take it from.
            control.ClientIDMode = ClientIDMode.Static;
            control.RenderControl(new HtmlTextWriter(writer));
            return writer.ToString();
        }

        // Job 1: the desktop has a tab per search add-in found in bin/AddIns, each offering viewers that are there too.
        [Fact]
        public void AddInsDirectoryOffersTheSearchesAndTheirViewers()
        {
            string directory = Path.Combine(Path.GetTempPath(), "web-tests-addins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            foreach (Type addin in new[] { typeof(Grid), typeof(CubeExplorer) })
            {
                File.Copy(addin.Assembly.Location, Path.Combine(directory, Path.GetFileName(addin.Assembly.Location)));
            }
            AddInManager.AddInsDirectory = directory + Path.DirectorySeparatorChar;

            Assert.Equal(new[] { "Cube Explorer", "Relational Explorer" }, AddInManager.SearchControls.Select(search => search.Name).OrderBy(name => name));
            foreach (CubedSearchDescription search in AddInManager.SearchControls)
            {
                Assert.Equal(new[] { "Grid", "Chart", "Map", "Traffic Light", "Gauge" }, search.SearchInstance.ResultsViewers.Select(viewer => AddInManager.ResultControls[viewer.AddInID].Name));
            }
        }

        // Job 2 (Chart): the chart movie gets the result as chart XML, a set per value.
        [Fact]
        public void ChartCarriesTheResultAsChartXml()
        {
            Request();
            DataTable table = new DataTable();
            table.Columns.Add("Region");
            table.Columns.Add("Amount", typeof(double));
            table.Rows.Add("North", 15.0);
            table.Rows.Add("South", 20.0);
            FlashChartSubControl chart = new FlashChartSubControl { ID = "chart" };
            chart.Datasource = table;
            chart.MultiDimensional = true;
            chart.ChartType = ChartType.Column2D;

            string html = HttpUtility.HtmlDecode(Render(chart));

            Assert.Contains("<set label='Amount - North' value='15' /><set label='Amount - South' value='20' />", html);
            Assert.Contains("./charts/Column2D.swf", html);
        }

        // Job 2 (Gauge, TrafficLights): one needle a row; the light lit follows the thresholds and the display style.
        [Fact]
        public void GaugeDrawsANeedleARowAndTrafficLightsLightByThresholds()
        {
            ImageGaugeSubControl gauge = new ImageGaugeSubControl { ID = "gauge", MaxValue = 20, ScaleLinesMajorStepValue = 5 };
            gauge.Needles = new[] { new ImageGaugeSubControl.Needle { NeedleText = "North", Value = 15, NeedleColor = ImageGaugeSubControl.NeedleColorEnum.Black }, new ImageGaugeSubControl.Needle { NeedleText = "South", Value = 20, NeedleColor = ImageGaugeSubControl.NeedleColorEnum.Blue } };
            string svg = Render(gauge);
            Assert.Contains(">North: 15</text>", svg);
            Assert.Contains(">South: 20</text>", svg);
            Assert.Contains("stroke=\"Blue\"", svg);

            TrafficLightsGauge lights = new TrafficLightsGauge { LowMaxValue = 10, HiMinValue = 20 };
            Assert.Equal(new[] { 2, 2, 1, 0, 0 }, new double[] { 5, 10, 15, 20, 25 }.Select(value => { lights.Value = value; return lights.LitLight; }));
            lights.Value = 25;
            lights.DisplayStyle = TrafficLightsGaugeDisplayStyle.RedIsHighest;
            Assert.Contains("background:#e02020;opacity:1", Render(lights));
            lights.DisplayStyle = TrafficLightsGaugeDisplayStyle.GreenIsHighest;
            Assert.Contains("background:#20b020;opacity:1", Render(lights));
        }

        // Job 4: a saved search keeps the search's details and its viewer's settings as strings, read back on opening.
        [Fact]
        public void SavedSearchDetailsAndViewerSettingsReadBack()
        {
            CubeExplorerDisplaySettings search = new CubeExplorerDisplaySettings { SelectedCube = Guid.NewGuid(), CurrentMDX = "SELECT {[Region].[North]} ON COLUMNS FROM [Shop]", IncludeZeros = false };
            CubeExplorerDisplaySettings opened = new CubeExplorerDisplaySettings();
            opened.FromString(search.ToString());
            Assert.Equal(new object[] { search.SelectedCube, search.CurrentMDX, false }, new object[] { opened.SelectedCube, opened.CurrentMDX, opened.IncludeZeros });

            ChartDisplaySettings chart = new ChartDisplaySettings { DefaultXAxis = "COLUMNS", DefaultYAxis = "ROWS", DecimalPlaces = 1 };
            ChartDisplaySettings chartopened = new ChartDisplaySettings { Chart = ChartType.Pie2D };
            chartopened.FromString(chart.ToString());
            Assert.Equal(new object[] { "COLUMNS", "ROWS", chart.Chart, 1 }, new object[] { chartopened.DefaultXAxis, chartopened.DefaultYAxis, chartopened.Chart, chartopened.DecimalPlaces });
        }

        // Jobs 4 and 5: a search opened as a tab, from the results or the dashboard, is the user's until closed.
        [Fact]
        public void OpenedSearchesAreKeptPerUserUntilClosed()
        {
            Guid search = Guid.NewGuid(), result = Guid.NewGuid();
            WebDesktopManager.OpenSearch(@"VM\tester", search, result);
            WebDesktopManager.OpenSearch(@"vm\TESTER", search, result);
            Assert.Single(WebDesktopManager.UserSearches(@"vm\tester"));
            Assert.Empty(WebDesktopManager.UserSearches(@"vm\other"));
            WebDesktopManager.CloseSearch(@"vm\tester", search, result);
            Assert.Empty(WebDesktopManager.UserSearches(@"vm\tester"));
        }
    }
}
