// Stand-in for the outside geocoding service the Map viewer asks for coordinates (it can't be reached
// here). An HTTP handler, mapped in the site's web.config, that answers "q=place" in the same CSV form,
// "status,accuracy,latitude,longitude", from a small table of places; an unknown place gets status 602.
namespace Obdetec.Cubed.Web.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Web;

    public class GeocoderStandIn : IHttpHandler
    {
        private static readonly Dictionary<string, double[]> Places = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "London", new[] { 51.507, -0.128 } }, { "Paris", new[] { 48.857, 2.352 } }, { "Berlin", new[] { 52.520, 13.405 } },
            { "Madrid", new[] { 40.417, -3.704 } }, { "Rome", new[] { 41.903, 12.496 } }, { "Dublin", new[] { 53.350, -6.260 } },
            { "New York", new[] { 40.713, -74.006 } }, { "Chicago", new[] { 41.878, -87.630 } }, { "Los Angeles", new[] { 34.052, -118.244 } },
            { "Seattle", new[] { 47.606, -122.332 } }, { "Toronto", new[] { 43.653, -79.383 } }, { "Sydney", new[] { -33.869, 151.209 } },
            { "Tokyo", new[] { 35.690, 139.692 } }, { "Beijing", new[] { 39.904, 116.407 } }, { "Mumbai", new[] { 19.076, 72.878 } },
            { "Cape Town", new[] { -33.925, 18.424 } }, { "Sao Paulo", new[] { -23.551, -46.633 } }, { "Mexico City", new[] { 19.433, -99.133 } },
            { "United Kingdom", new[] { 54.0, -2.0 } }, { "France", new[] { 46.6, 2.2 } }, { "Germany", new[] { 51.2, 10.4 } },
            { "Spain", new[] { 40.4, -3.7 } }, { "Italy", new[] { 42.8, 12.8 } }, { "Ireland", new[] { 53.4, -8.2 } },
            { "USA", new[] { 39.8, -98.6 } }, { "United States", new[] { 39.8, -98.6 } }, { "Canada", new[] { 56.1, -106.3 } },
            { "Australia", new[] { -25.3, 133.8 } }, { "Japan", new[] { 36.2, 138.3 } }, { "China", new[] { 35.9, 104.2 } },
            { "India", new[] { 20.6, 79.0 } }, { "Brazil", new[] { -14.2, -51.9 } }, { "Mexico", new[] { 23.6, -102.6 } },
            { "South Africa", new[] { -30.6, 22.9 } }, { "North", new[] { 55.0, -2.0 } }, { "South", new[] { 51.0, -1.0 } },
            { "East", new[] { 52.5, 1.0 } }, { "West", new[] { 51.5, -4.0 } }
        };

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string query = context.Request.QueryString["q"] ?? string.Empty;
            // The whole query names the place, or else the longest known name it contains.
            string name = Places.ContainsKey(query.Trim()) ? query.Trim()
                : Places.Keys.Where(place => query.IndexOf(place, StringComparison.OrdinalIgnoreCase) > -1).OrderByDescending(place => place.Length).FirstOrDefault();
            context.Response.ContentType = "text/plain";
            if (name == null)
            {
                context.Response.Write("602,0,0,0");
            }
            else
            {
                context.Response.Write("200,4," + Places[name][0].ToString(CultureInfo.InvariantCulture) + "," + Places[name][1].ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
