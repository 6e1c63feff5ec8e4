/*
 * Renders a chart as a Flash object and embed block, with the chart data passed as XML in
 * FlashVars and the movie served from a charts folder. Every setting lives in the ASP.NET session
 * under a key made of the control ID plus a suffix, so settings persist across requests, and
 * controls sharing an ID in one session share settings. RenderContents calls PrepareChartXML to
 * turn Datasource into chart XML and PrepareSource to make sure the .swf for the chosen ChartType
 * is on disk, then writes the markup. The XML layout depends on MultiDimensional, the column count
 * and whether the ChartType value is above 19.
 */
namespace Obdetec.Cubed.UI.WebControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    [DefaultProperty("Text"), ToolboxData("<{0}:FlashChartSubControl runat=server></{0}:FlashChartSubControl>")]
    public class FlashChartSubControl : WebControl
    {
        
        /// <summary>
        /// Stored in Session under ID + "_SubCaption", so it needs HttpContext.Current with session
        /// state; a null ID gives the key "_SubCaption". Reading an unset value stores and returns
        /// an empty string, so the getter itself creates the entry.
        /// </summary>
        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string SubCaption
        {
            get
            {
                if (HttpContext.Current.Session[ID + "_SubCaption"] == null)
                {
                    HttpContext.Current.Session[ID + "_SubCaption"] = string.Empty;
                }

                return (string) HttpContext.Current.Session[ID + "_SubCaption"];
            }
            set
            {
                HttpContext.Current.Session[ID + "_SubCaption"] = value;
            }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string ValueSuffix
        {
            get
            {
                if (HttpContext.Current.Session[ID + "_ValueSuffix"] == null)
                {
                    HttpContext.Current.Session[ID + "_ValueSuffix"] = string.Empty;
                }

                return (string)HttpContext.Current.Session[ID + "_ValueSuffix"];
            }
            set
            {
                HttpContext.Current.Session[ID + "_ValueSuffix"] = value;
            }
        }

        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue("")]
        public string ValuePrefix
        {
            get
            {
                if (HttpContext.Current.Session[ID + "_ValuePrefix"] == null)
                {
                    HttpContext.Current.Session[ID + "_ValuePrefix"] = string.Empty;
                }

                return (string)HttpContext.Current.Session[ID + "_ValuePrefix"];
            }
            set
            {
                HttpContext.Current.Session[ID + "_ValuePrefix"] = value;
            }
        }

        /// <summary>
        /// Unset reads as false; when true, RenderContents adds wmode transparent to both the
        /// object and embed tags.
        /// </summary>
        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue(false)]
        public bool Transparent
        {
            get
            {
                if (HttpContext.Current.Session[ID + "_Transparent"] == null)
                {
                    HttpContext.Current.Session[ID + "_Transparent"] = false;
                }

                return (bool)HttpContext.Current.Session[ID + "_Transparent"];
            }
            set
            {
                HttpContext.Current.Session[ID + "_Transparent"] = value;
            }
        }

        /// <summary>
        /// Written into the chart XML as 0 or 1, both on the root element and on each dataset of
        /// multi-series layouts.
        /// </summary>
        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue(false)]
        public bool ShowValues
        {
            get
            {
                if (HttpContext.Current.Session[ID + "_ShowValues"] == null)
                {
                    HttpContext.Current.Session[ID + "_ShowValues"] = false;
                }

                return (bool)HttpContext.Current.Session[ID + "_ShowValues"];
            }
            set
            {
                HttpContext.Current.Session[ID + "_ShowValues"] = value;
            }
        }

        /// <summary>
        /// The getter stores and returns false when unset; the value goes into the showBorder
        /// attribute as 0 or 1.
        /// </summary>
        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue(true)]
        public bool Border
        {
            get
            {
                if (HttpContext.Current.Session[ID + "_Border"] == null)
                {
                    HttpContext.Current.Session[ID + "_Border"] = false;
                }

                return (bool)HttpContext.Current.Session[ID + "_Border"];
            }
            set
            {
                HttpContext.Current.Session[ID + "_Border"] = value;
            }
        }

        /// <summary>
        /// Written as-is into the decimals attribute of the chart XML, for example 2 gives
        /// decimals='2'.
        /// </summary>
        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue(0)]
        public int DecimalPlaces
        {
            get
            {
                if (HttpContext.Current.Session[ID + "_DecimalPlaces"] == null)
                {
                    HttpContext.Current.Session[ID + "_DecimalPlaces"] = 0;
                }

                return (int)HttpContext.Current.Session[ID + "_DecimalPlaces"];
            }
            set
            {
                HttpContext.Current.Session[ID + "_DecimalPlaces"] = value;
            }
        }

        /// <summary>
        /// Unset reads as Column3D. The member name picks the .swf file and embedded resource, and
        /// a numeric value above 19 selects the multi-series XML layouts.
        /// </summary>
        [Category("Appearance"), Bindable(true), Localizable(true), DefaultValue(ChartType.Column3D)]
        public ChartType ChartType
        {
            get
            {
                string ViewStateKey = ID + "_ChartType"; ;
                if (HttpContext.Current.Session[ViewStateKey] == null)
                {
                    HttpContext.Current.Session[ViewStateKey] = ChartType.Column3D;
                }

                return (ChartType)HttpContext.Current.Session[ViewStateKey];
            }
            set
            {
                string ViewStateKey = ID + "_ChartType"; ;
                HttpContext.Current.Session[ViewStateKey] = value;
            }
        }

        /// <summary>
        /// Reading an unset value stores a new empty DataTable named "Data", so the getter returns
        /// null only after a caller assigns null.
        /// </summary>
        [Category("Data"), Bindable(true), Localizable(true), DefaultValue((string)null)]
        public System.Data.DataTable Datasource
        {
            get
            {
                string ViewStateKey = ID + "_Datasource";
                if (HttpContext.Current.Session[ViewStateKey] == null)
                {
                    HttpContext.Current.Session[ViewStateKey] = new System.Data.DataTable("Data");
                }

                return (System.Data.DataTable)HttpContext.Current.Session[ViewStateKey];
            }
            set
            {
                string ViewStateKey = ID + "_Datasource";
                HttpContext.Current.Session[ViewStateKey] = value;
            }
        }

        /// <summary>
        /// When true and the table has at least two columns and one row, column 0 is read as row
        /// labels and every later column as a numeric value.
        /// </summary>
        [Category("Data"), Bindable(true), Localizable(true), DefaultValue((string)null)]
        public bool MultiDimensional
        {
            get
            {
                string ViewStateKey = ID + "_MultiDimensional";
                if (HttpContext.Current.Session[ViewStateKey] == null)
                {
                    HttpContext.Current.Session[ViewStateKey] = false;
                }

                return (bool)HttpContext.Current.Session[ViewStateKey];
            }
            set
            {
                string ViewStateKey = ID + "_MultiDimensional";
                HttpContext.Current.Session[ViewStateKey] = value;
            }
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            StringBuilder html = new StringBuilder();

            //Create FlashVariables
            string FlashVariables = string.Empty;
            // FlashVars is a query-string-like list split on &, which is why EncodeXmlValue turns
            // every & inside dataXML into %26. Width and Height are Unit values and format as text
            // such as "400px".
            FlashVariables = string.Format("&chartWidth={0}&chartHeight={1}&registerWithJS=0&DOMId={2}&dataXML={3}", this.Width, this.Height, this.ID, this.PrepareChartXML());

            //Create Source
            string fullyQualifiedSource = this.PrepareSource(this.ChartType);

            //Set up Variables to write out FusionChart Uplink
            html.AppendFormat("<!-- START Code Block for Chart {0} -->" + Environment.NewLine, this.ID);

            //Adding Object Tag (Internet Explorer)
            html.AppendFormat("<object classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=8,0,0,0\" style=\"width:100%\" name=\"{2}\" id=\"{2}\" >" + Environment.NewLine, Height, Width, this.ID);
            html.Append("<param name=\"allowScriptAccess\" value=\"always\" />" + Environment.NewLine);
            html.AppendFormat("<param name=\"movie\" value=\"{0}\"/>" + Environment.NewLine, fullyQualifiedSource);
            // HtmlAttributeEncode keeps the quotes and angle brackets of the XML from ending the
            // double-quoted attribute.
            html.AppendFormat("<param name=\"FlashVars\" value=\"{0}\" />" + Environment.NewLine, HttpUtility.HtmlAttributeEncode(FlashVariables));
            html.Append("<param name=\"quality\" value=\"high\" />" + Environment.NewLine);
            // Carries the transparency choice into the embed tag as an extra attribute; it stays
            // empty when Transparent is false, so nothing is added.
            string wmodeValue = string.Empty;
            if (Transparent)
            {
                html.Append("<param name=\"wmode\" value=\"transparent\" />" + Environment.NewLine);
                wmodeValue = "wmode=\"transparent\"";
            }

            //Adding Embed Tag (Netscape)
            html.AppendFormat("<embed src=\"{0}\" FlashVars=\"{1}\" quality=\"high\" width=\"{2}\" height=\"{3}\" name=\"{4}\" id=\"{4}\" allowScriptAccess=\"always\" type=\"application/x-shockwave-flash\" pluginspage=\"http://www.macromedia.com/go/getflashplayer\" {5} />" + Environment.NewLine, fullyQualifiedSource, HttpUtility.HtmlAttributeEncode(FlashVariables), Width, Height, this.ID, wmodeValue);

            //Closing Up
            html.Append("</object>" + Environment.NewLine);
            html.AppendFormat("<!-- END Code Block for Chart {0} -->" + System.Environment.NewLine, this.ID);

            //Render the statement created
            string containerContent = "<div id='" + this.ID + "Div' height='100%' width='100%'>" + html.ToString() + "</div>";
           
            output.Write(containerContent);
        }

        /// <summary>
        /// Returns a page-relative URL such as "./charts/Pie3D.swf", and before that makes sure a
        /// file of that name exists in a charts folder on disk.
        /// </summary>
        private string PrepareSource(ChartType chart)
        {
            //First copy charts to root directory...
            string sourcefilename = @"./charts/" + chart.ToString() + ".swf";
            // Turns the assembly location into a folder path. For "C:\site\bin\X.dll" it cuts to
            // "C:\site\bin\", drops the trailing bin folder to get "C:\site\", trims it, and
            // appends charts to give "C:\site\charts\".
            string assemblypath = Assembly.GetExecutingAssembly().CodeBase;
            string assemblyFilePath = new Uri(assemblypath).LocalPath.Replace('/', '\\');
            assemblyFilePath = assemblyFilePath.Substring(0, assemblyFilePath.LastIndexOf('\\') + 1);
            if (assemblyFilePath.EndsWith(@"\bin\", StringComparison.OrdinalIgnoreCase))
            {
                assemblyFilePath = assemblyFilePath.Substring(0, assemblyFilePath.Length - 4);
            }
            assemblyFilePath = assemblyFilePath.TrimEnd('\\');
            assemblyFilePath = assemblyFilePath + @"\charts\";

            if (!Directory.Exists(assemblyFilePath))
            {
                Directory.CreateDirectory(assemblyFilePath);
            }

            // Extraction happens only when the file is absent, so an existing .swf is never
            // overwritten, even if the embedded resource changes.
            if (!File.Exists(assemblyFilePath + chart.ToString() + ".swf"))
            {
                // The resource name is the namespace prefix, "charts." and the ChartType name with
                // ".swf". A ChartType with no matching resource makes the stream null, and reading
                // Length then throws.
                UnmanagedMemoryStream unmanagedStream = (UnmanagedMemoryStream)Assembly.GetExecutingAssembly().GetManifestResourceStream("Obdetec.Cubed.UI.WebControls.charts." + chart.ToString() + ".swf");
                byte[] buffer = new byte[unmanagedStream.Length];
                // One Read call fills a buffer sized to the whole stream before the bytes are
                // written out as the file.
                unmanagedStream.Read(buffer, 0, Convert.ToInt32(unmanagedStream.Length));
                unmanagedStream.Close();
                File.WriteAllBytes(assemblyFilePath + chart.ToString() + ".swf", buffer);
            }
            return sourcefilename;
        }

        /// <summary>
        /// Null becomes empty. SecurityElement.Escape turns &lt; &gt; " ' and &amp; into entities,
        /// which keeps values from breaking the single-quoted XML attributes. Each &amp; is then
        /// changed to %26, so "A&amp;B" becomes "A&amp;amp;B" and then "A%26amp;B".
        /// </summary>
        private static string EncodeXmlValue(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            return SecurityElement.Escape(value).Replace("&", "%26");
        }

        /// <summary>
        /// Builds a chart root element holding the display settings, then fills it using at most
        /// one of three layouts chosen from the table's shape; a table with no rows, or with fewer
        /// than two columns, yields only the root element.
        /// </summary>
        private string PrepareChartXML()
        {
            StringBuilder Output = new StringBuilder();

            // Booleans are written as 0 or 1 through Convert.ToInt16. The group and decimal
            // separators come from the current culture's currency format, for example "," and "."
            // under en-US.
            Output.Append("<chart subCaption='" + EncodeXmlValue(this.SubCaption) + "' showBorder='" + Convert.ToInt16(this.Border).ToString() + "' showvalues='" + Convert.ToInt16(this.ShowValues).ToString() + "' formatNumberScale='0' decimals='" + this.DecimalPlaces.ToString() + "' inThousandSeparator='" + EncodeXmlValue(CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator) + "' inDecimalSeparator='" + EncodeXmlValue(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator) + "' numberSuffix='" + EncodeXmlValue(this.ValueSuffix) + "' numberPrefix='" + EncodeXmlValue(this.ValuePrefix) + "'>");

            // First layout: column 0 holds labels, and columns 1 onward hold one numeric value per
            // row.
            if (this.MultiDimensional && this.Datasource != null && this.Datasource.Columns.Count > 1 && this.Datasource.Rows.Count > 0)
            {
                // Values above 19 are the MS, Scroll and Stacked members of ChartType, which take
                // categories and datasets rather than single set elements.
                if (Convert.ToInt16(this.ChartType) > 19)
                {
                    //Multi Series Chart
                    Output.Append("<categories>");
                    // Categories are the names of columns 1 onward, in column order, with &
                    // replaced by + before encoding.
                    for (int i = 1; i < this.Datasource.Columns.Count; i++)
                    {
                        Output.AppendFormat("<category label='{0}'/>", EncodeXmlValue(this.Datasource.Columns[i].ColumnName.Replace("&", "+")));
                    }
                    Output.Append("</categories>");
                    // Each row becomes one dataset named from column 0, with one set per value
                    // column, so set counts always match the category count.
                    foreach (DataRow dr in this.Datasource.Rows)
                    {
                        Output.AppendFormat("<dataset seriesName='{0}' showValues='{1}'>", EncodeXmlValue(dr[0].ToString().Replace("&", "+")), Convert.ToInt16(this.ShowValues).ToString());
                        for (int i = 1; i < this.Datasource.Columns.Count; i++)
                        {
                            double retnumValue = 0;
                            // When parsing fails, TryParse leaves the value at 0, so text or
                            // DBNull cells chart as zero instead of being dropped. Values are
                            // written in current-culture format.
                            double.TryParse(dr[i].ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out retnumValue);
                            Output.AppendFormat("<set value='{0}'/>", retnumValue.ToString(CultureInfo.CurrentCulture));
                        }
                        Output.Append("</dataset>");
                    }
                }
                else
                {
                    // Single-series types get one set per cell, labelled column name, " - ", then
                    // row label; for example column "Q1" and row "North" give "Q1 - North".
                    foreach (DataRow dr in this.Datasource.Rows)
                    {
                        for (int i = 1; i < this.Datasource.Columns.Count; i++)
                        {
                            double retnumValue = 0;
                            double.TryParse(dr[i].ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out retnumValue);
                            Output.AppendFormat("<set label='{0}' value='{1}' />", EncodeXmlValue(this.Datasource.Columns[i].ColumnName.Replace("&", "+") + " - " + dr[0].ToString()), retnumValue.ToString(CultureInfo.CurrentCulture));
                        }
                    }
                }
            }
            else if (this.Datasource != null && this.Datasource.Columns.Count > 2 && this.Datasource.Rows.Count > 0) 
            {
                int xaxisindex = 0;
                int yaxisindex = 1;
                int dataindex = 2;
                if (xaxisindex > -1 && xaxisindex < this.Datasource.Columns.Count && yaxisindex > -1 && yaxisindex < this.Datasource.Columns.Count && dataindex > -1 && dataindex < this.Datasource.Columns.Count)
                {
                    if (Convert.ToInt16(this.ChartType) > 19)
                    {
                        //Multi Series Chart - Category
                        Output.Append("<categories>");
                        // Distinct categories in order of first appearance, compared without case;
                        // the first spelling is kept, so "Jan", "JAN", "Feb" give Jan and Feb.
                        List<string> categories = new List<string>();
                        foreach (DataRow thisrow in this.Datasource.Rows)
                        {
                            if (!categories.Exists(thiscat => thiscat.ToUpper() == thisrow[xaxisindex].ToString().ToUpper()))
                            {
                                categories.Add(thisrow[xaxisindex].ToString());
                            }
                        }

                        foreach (string category in categories)
                        {
                            Output.AppendFormat("<category label='{0}'/>", EncodeXmlValue(category.Replace("&", "+")));
                        }

                        Output.Append("</categories>");

                        // Series are de-duplicated the same way, but stored with & already
                        // replaced by +, which the lookup below matches against.
                        List<string> series = new List<string>();
                        foreach (DataRow thisrow in this.Datasource.Rows)
                        {
                            if (!series.Exists(thisseries => thisseries.ToUpper() == thisrow[yaxisindex].ToString().ToUpper().Replace("&", "+")))
                            {
                                series.Add(thisrow[yaxisindex].ToString().Replace("&", "+"));
                            }
                        }

                        foreach (string thisseries in series)
                        {
                            Output.AppendFormat("<dataset seriesName='{0}' showValues='{1}'>", EncodeXmlValue(thisseries.Replace("&", "+")), Convert.ToInt16(this.ShowValues).ToString());
                            foreach (string thiscat in categories)
                            {
                                // For each series and category pair, finds the first row whose
                                // category and series match without case. A missing pair writes 0,
                                // so every dataset has one set per category in category order.
                                // Duplicate pairs use only the first row.
                                DataRow thisrow = this.Datasource.AsEnumerable().FirstOrDefault(
                                    prodrow => prodrow[xaxisindex].ToString().ToUpper() == thiscat.ToUpper() && prodrow[yaxisindex].ToString().ToUpper().Replace("&", "+") == thisseries.ToUpper());

                                double numvalue = 0;
                                if (thisrow != null)
                                {
                                    double.TryParse(thisrow[dataindex].ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out numvalue);
                                }

                                Output.AppendFormat("<set value='{0}'/>", numvalue.ToString(CultureInfo.CurrentCulture));
                            }

                            Output.Append("</dataset>");
                        }
                    }
                    else
                    {
                        // Single-series types label each set as category, a space, then series,
                        // and take the value from column 2. A row is skipped when its category is
                        // empty or its value does not parse; DBNull converts to an empty string,
                        // so it is skipped as well.
                        foreach (DataRow dr in this.Datasource.Rows)
                        {
                            decimal dataValue = 0;
                            if (dr[xaxisindex] != null && dr[xaxisindex].ToString() != string.Empty && dr[dataindex] != null && decimal.TryParse(dr[dataindex].ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out dataValue))
                            {
                                Output.AppendFormat("<set label='{0}' value='{1}' />", EncodeXmlValue(dr[xaxisindex].ToString().Replace("&", "+") + " " +  dr[yaxisindex].ToString()), dataValue.ToString(CultureInfo.CurrentCulture));
                            }
                        }
                    }
                }
                else if (xaxisindex > -1 && xaxisindex < this.Datasource.Columns.Count && dataindex > -1 && dataindex < this.Datasource.Columns.Count)
                {
                    foreach (DataRow dr in this.Datasource.Rows)
                    {
                        decimal dataValue = 0;
                        if (dr[xaxisindex] != null && dr[xaxisindex].ToString() != string.Empty && dr[dataindex] != null && decimal.TryParse(dr[dataindex].ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out dataValue))
                        {
                            Output.AppendFormat("<set label='{0}' value='{1}' />", EncodeXmlValue(dr[xaxisindex].ToString().Replace("&", "+")), dataValue.ToString(CultureInfo.CurrentCulture));
                        }
                    }
                }
            }
            else if (this.Datasource != null && this.Datasource.Columns.Count > 1 && this.Datasource.Rows.Count > 0) 
            {
                int xaxisindex = 0;
                int dataindex = 1;

                foreach (DataRow dr in this.Datasource.Rows)
                {
                    decimal dataValue = 0;
                    // Rows with an empty label or an unparseable value are left out, not written
                    // as 0.
                    if (dr[xaxisindex] != null && dr[xaxisindex].ToString() != string.Empty && dr[dataindex] != null && decimal.TryParse(dr[dataindex].ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out dataValue))
                    {
                        Output.AppendFormat("<set label='{0}' value='{1}' />", EncodeXmlValue(dr[xaxisindex].ToString().Replace("&", "+")), dataValue.ToString(CultureInfo.CurrentCulture));
                    }
                }
            }

            Output.Append("</chart>");
            return Output.ToString();
        }
    }

    /// <summary>
    /// Member names must match both the .swf resource names and the file names; values 1 to 9 are
    /// single-series, and 20 to 33 are treated as multi-series.
    /// </summary>
    public enum ChartType
    {
        Area2D = 1,
        Bar2D = 2,
        Column2D = 3,
        Column3D = 4,
        Doughnut2D = 5,
        Doughnut3D = 6,
        Line = 7,
        Pie2D = 8,
        Pie3D = 9,
        MSBar2D = 20,
        MSBar3D = 21,
        MSColumn2D = 22,
        MSColumn3D = 23,
        MSLine = 24,
        ScrollArea2D = 25,
        ScrollColumn2D = 26,
        ScrollLine2D = 27,
        ScrollStackedColumn2D = 28,
        StackedArea2D = 29,
        StackedBar2D = 30,
        StackedBar3D = 31,
        StackedColumn2D = 32,
        StackedColumn3D = 33
    }
}
