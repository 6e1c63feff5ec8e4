/*
 * Groups one user's dashboard items under a random ID, with the items kept in a
 * GenericKeyCollection keyed by Guid.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Structures
{
    // a dashboard containing all a given user's dashboard items
    [Serializable, DataContract()]
    public class DesktopDashboard
    {
        private System.Guid _id;
        private string _username;
        private GenericKeyCollection<Guid, DesktopDashboardItem> _items;

        /// <summary>
        /// Parameterless form leaves Username empty and starts with no items.
        /// </summary>
        public DesktopDashboard()
        {
            _id=System.Guid.NewGuid();
            _username=string.Empty;
            _items=new GenericKeyCollection<Guid, DesktopDashboardItem>();
        }
        /// <summary>
        /// Starts with no items. DesktopDashboardItem's placing constructor reads Items to find a
        /// free cell, so an item should be added here before the next one is created.
        /// </summary>
        public DesktopDashboard(string username)
        {
            _id=System.Guid.NewGuid();
            _username=username;
            _items=new GenericKeyCollection<Guid, DesktopDashboardItem>();
        }
        [DataMember()]
        public System.Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        [DataMember()]
        public GenericKeyCollection<Guid, DesktopDashboardItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
