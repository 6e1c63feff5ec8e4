/*
 * Groups the values that describe a data source: five strings for its name, description, catalog,
 * URL and provider, a list of provider types, an authentication mode and five string lists of
 * property, schema, enum, keyword and literal names. Each of the twelve properties is a plain get
 * and set over its own field and is marked DataMember, so all of them take part in data contract
 * serialization. The constructor supplies non-null defaults, and no property checks or changes its
 * value, so callers decide what an empty string or empty list means.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obdetec.Cubed.Structures.XMLA
{
    /// <remarks/>
    /// <version>1.0.0.0</version>
    /// <date>1980-01-19</date>
    /// <summary>Dataset de Restricciones</summary>
    [DataContract()]
    [Serializable()]
    public class RestrictionList
    {
        /// <summary>
        /// The constructor sets every string to empty and every list to a new empty list.
        /// Deserialization does not run the constructor, so absent members stay null there.
        /// </summary>
        private string          datasourcename;
        private string          datasourcedescription;
        private string          catalogname;
        private string          url;
        private string          providername;
        private List<ProviderTypes> providertype;
        private AuthenticationModeTypes   authenticationmode;
        private List<string>    propertyname;
        private List<string>    schemaname;
        private List<string>    enumname;
        private List<string>    keyword;
        private List<string>    literalname;
        
        /// <summary>
        /// Each list gets its own new instance, so two RestrictionList objects share a list only if
        /// a setter is given the same list for both.
        /// </summary>
        public RestrictionList()
        {
            // Strings start as empty rather than null, so a freshly built object can be read
            // without null checks, while a deserialized one may still hold nulls.
            datasourcename          = String.Empty;
            datasourcedescription   = String.Empty;
            url                     = String.Empty;
            catalogname             = String.Empty;
            providername            = String.Empty;
            providertype            = new List<ProviderTypes>();
            // Integrated, the one mode the server reports, is the mode used unless a caller
            // changes it.
            authenticationmode      = Structures.XMLA.AuthenticationModeTypes.Integrated;
            propertyname            = new List<string>();
            schemaname              = new List<string>();
            enumname                = new List<string>();
            keyword                 = new List<string>();
            literalname             = new List<string>();
        }

        /// <remarks/>
	    [DataMember()]
	    public string DataSourceName {
		    get {
			    return datasourcename;
		    }
		    set {
			    // The value is stored as given, with no check for null, empty text or length.
			    datasourcename = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public string DataSourceDescription
        {
		    get
            {
			    return datasourcedescription;
		    }
		    set
            {
			    datasourcedescription = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public string CatalogName {
		    get {
			    return catalogname;
		    }
		    set {
			    catalogname = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public string URL {
		    get {
			    return url;
		    }
		    set {
			    url = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public string ProviderName {
		    get {
			    return providername;
		    }
		    set {
			    providername = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public List<ProviderTypes> ProviderType {
		    get {
			    // These getters do not recreate lists, so assigning null leaves the member null.
			    return providertype;
		    }
		    // The caller's list is kept by reference, so later changes made through that list show
		    // up here, and changes made here show up in it.
		    set {
			    providertype = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public AuthenticationModeTypes AuthenticationMode {
		    get {
			    return authenticationmode;
		    }
		    set {
			    authenticationmode = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public List<string> PropertyName {
		    get {
			    return propertyname;
		    }
		    set {
			    // The same reference rule applies to every list setter, and a reader must treat an
			    // empty list and null as two different states.
			    propertyname = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public List<string> SchemaName {
		    get {
			    return schemaname;
		    }
		    set {
			    schemaname = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public List<string> EnumName {
		    get {
			    return enumname;
		    }
		    set {
			    enumname = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public List<string> KeyWord {
		    get {
			    return keyword;
		    }
		    set {
			    keyword = value;
		    }
	    }

        /// <remarks/>
	    [DataMember()]
	    public List<string> LiteralName {
		    get {
			    return literalname;
		    }
		    set {
			    literalname = value;
		    }
	    }
    }
}
