using System;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <summary>Lista de propiedades</summary>
    /// <remarks>Propiedades de un Discover o Execute de XMLA.</remarks>
    [DataContract()]
    [Serializable()]
    public class PropertyList
    {
        /// <summary>
        /// The constructor sets the XMLA defaults. Deserialization does not run it, so absent
        /// members keep their type defaults there.
        /// </summary>
        private AxisFormatTypes axisformat;
        private int beginrange;
        private int endrange;
        private string cube;
        private string commandtype;
        private string connectionstring;
        private ContentTypes content;
        private string datasourceinfo;
        private FormatTypes format;
        private bool includezeros;
        private int localeidentifier;
        private MDXSupportTypes mdxsupport;
        private string providername;
        private string providerversion;
        private StateSupportTypes statesupport;

        public PropertyList()
        {
            axisformat          = AxisFormatTypes.TupleFormat;
            beginrange          = -1;
            endrange            = -1;
            cube                = String.Empty;
            // The alias the server's default settings give the MDX parser (its add-in name).
            commandtype         = "MDX Query Parser";
            connectionstring    = String.Empty;
            content             = ContentTypes.SchemaData;
            datasourceinfo      = String.Empty;
            format              = FormatTypes.Native;
            localeidentifier    = System.Globalization.CultureInfo.CurrentCulture.LCID;
            mdxsupport          = MDXSupportTypes.Core;
            providername        = String.Empty;
            providerversion     = String.Empty;
            statesupport        = StateSupportTypes.None;
        }

        /// <remarks/>
        [DataMember()]
        public AxisFormatTypes AxisFormat
        {
            get { return axisformat; }
            set { axisformat = value; }
        }

        /// <remarks/>
        [DataMember()]
        public int BeginRange
        {
            get { return beginrange; }
            set { beginrange = value; }
        }

        /// <remarks/>
        [DataMember()]
        public int EndRange
        {
            get { return endrange; }
            set { endrange = value; }
        }

        /// <remarks/>
        [DataMember()]
        public string Cube
        {
            get { return cube; }
            set { cube = value; }
        }

        /// <remarks/>
        /// <summary>Type alias of the query parser that reads the statement.</summary>
        [DataMember()]
        public string CommandType
        {
            get { return commandtype; }
            set { commandtype = value; }
        }

        /// <remarks/>
        [DataMember()]
        public string ConnectionString
        {
            get { return connectionstring; }
            set { connectionstring = value; }
        }

        /// <remarks/>
        [DataMember()]
        public ContentTypes Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <remarks/>
        /// <summary>Name of the cube datasource a relational statement runs on.</summary>
        [DataMember()]
        public string DataSourceInfo
        {
            get { return datasourceinfo; }
            set { datasourceinfo = value; }
        }

        /// <remarks/>
        [DataMember()]
        public FormatTypes Format
        {
            get { return format; }
            set { format = value; }
        }

        /// <remarks/>
        [DataMember()]
        public bool IncludeZeros
        {
            get { return includezeros; }
            set { includezeros = value; }
        }

        /// <remarks/>
        [DataMember()]
        public int LocaleIdentifier
        {
            get { return localeidentifier; }
            set { localeidentifier = value; }
        }

        /// <remarks/>
        [DataMember()]
        public MDXSupportTypes MDXSupport
        {
            get { return mdxsupport; }
            set { mdxsupport = value; }
        }

        /// <remarks/>
        [DataMember()]
        public string ProviderName
        {
            get { return providername; }
            set { providername = value; }
        }

        /// <remarks/>
        [DataMember()]
        public string ProviderVersion
        {
            get { return providerversion; }
            set { providerversion = value; }
        }

        /// <remarks/>
        [DataMember()]
        public StateSupportTypes StateSupport
        {
            get { return statesupport; }
            set { statesupport = value; }
        }
    }
}
