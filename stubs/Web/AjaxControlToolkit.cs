// Stand-in for the AjaxControlToolkit controls the web desktop uses (TabContainer, TabPanel,
// NumericUpDownExtender), which no package registry serves. Server controls that render plain HTML
// with only the members the desktop calls; the active tab is switched in the browser and posted back.
namespace AjaxControlToolkit
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>Tab strip: one header per tab, the active tab's content shown.</summary>
    [ParseChildren(false), PersistChildren(true)]
    public class TabContainer : WebControl, IPostBackDataHandler
    {
        private TabPanelCollection _tabs;

        public TabContainer()
        {
            _tabs = new TabPanelCollection(this);
        }

        public TabPanelCollection Tabs
        {
            get { return _tabs; }
        }

        public int ActiveTabIndex
        {
            get { return ViewState["ActiveTabIndex"] == null ? 0 : (int)ViewState["ActiveTabIndex"]; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        public TabPanel ActiveTab
        {
            get { return ActiveTabIndex < Tabs.Count ? Tabs[ActiveTabIndex] : null; }
            set { ActiveTabIndex = Controls.IndexOf(value); }
        }

        protected override void AddParsedSubObject(object obj)
        {
            if (obj is TabPanel) Controls.Add((TabPanel)obj);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.RegisterRequiresPostBack(this);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int index;
            if (int.TryParse(postCollection[postDataKey], out index)) ActiveTabIndex = index;
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            int active = ActiveTabIndex < Tabs.Count ? ActiveTabIndex : 0;
            writer.Write("<div id=\"" + ClientID + "\" class=\"ajax__tab_container\">");
            writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_ActiveTabIndex\" name=\"" + UniqueID + "\" value=\"" + active + "\" />");
            writer.Write("<div class=\"ajax__tab_header\">");
            for (int i = 0; i < Tabs.Count; i++)
            {
                writer.Write("<span class=\"ajax__tab" + (i == active ? " ajax__tab_active" : string.Empty) + "\" id=\"" + Tabs[i].ClientID + "_tab\">");
                writer.Write("<a href=\"#\" onclick=\"var c=document.getElementById('" + ClientID + "');var p=c.querySelectorAll(':scope>div.ajax__tab_body>div.ajax__tab_panel');var h=c.querySelectorAll(':scope>div.ajax__tab_header>span');for(var j=0;j<p.length;j++){p[j].style.display=j==" + i + "?'block':'none';h[j].className=j==" + i + "?'ajax__tab ajax__tab_active':'ajax__tab';}document.getElementById('" + ClientID + "_ActiveTabIndex').value='" + i + "';return false;\">");
                writer.WriteEncodedText(Tabs[i].HeaderText);
                writer.Write("</a></span> ");
            }
            writer.Write("</div><div class=\"ajax__tab_body\">");
            for (int i = 0; i < Tabs.Count; i++)
            {
                writer.Write("<div class=\"ajax__tab_panel\" id=\"" + Tabs[i].ClientID + "\" style=\"display:" + (i == active ? "block" : "none") + "\">");
                Tabs[i].RenderControl(writer);
                writer.Write("</div>");
            }
            writer.Write("</div></div>");
        }
    }

    /// <summary>The tabs of a TabContainer, kept as its child controls.</summary>
    public class TabPanelCollection : IEnumerable
    {
        private readonly TabContainer _owner;

        public TabPanelCollection(TabContainer owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _owner.Controls.Count; }
        }

        public TabPanel this[int index]
        {
            get { return (TabPanel)_owner.Controls[index]; }
        }

        public void Add(TabPanel item)
        {
            _owner.Controls.Add(item);
        }

        public void AddAt(int index, TabPanel item)
        {
            _owner.Controls.AddAt(index, item);
        }

        public void RemoveAt(int index)
        {
            _owner.Controls.RemoveAt(index);
        }

        public IEnumerator GetEnumerator()
        {
            return _owner.Controls.GetEnumerator();
        }
    }

    /// <summary>One tab: a header text and the content of its template or child controls.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class TabPanel : WebControl, INamingContainer
    {
        public string HeaderText
        {
            get { return (string)ViewState["HeaderText"] ?? string.Empty; }
            set { ViewState["HeaderText"] = value; }
        }

        [Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single)]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            if (ContentTemplate != null)
            {
                ContentTemplate.InstantiateIn(this);
            }
            base.OnInit(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            RenderChildren(writer);
        }
    }

    /// <summary>Up and down buttons for a number box: here it renders nothing and the box takes the
    /// number as typed.</summary>
    public class NumericUpDownExtender : Control
    {
        public string TargetControlID { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
    }
}
