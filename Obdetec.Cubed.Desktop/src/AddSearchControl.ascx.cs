/*
 * Exposes the name, description and keywords text boxes of this control as typed properties, so a
 * hosting page can read or prefill the fields of a new search. Each property reads and writes the
 * matching box's Text directly and keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Obdetec.Cubed.Desktop
{/// <summary>
/// This is the Web Control that provides the user interface for adding a new search
/// to the desktop.
/// </summary>
    public partial class AddSearchControl : System.Web.UI.UserControl
    {
        #region Web Properties
        public string NewSearchName
        {
            get
            {
                return SearchName.Text;
            }
            set
            {
                SearchName.Text = value;
            }
        }
        public string NewSearchDescription
        {
            get
            {
                return SearchDescription.Text;
            }
            set
            {
                SearchDescription.Text = value;
            }
        }
        public List<string> NewSearchKeywords
        {
            get
            {
                // Splits on single spaces, so "red blue" gives two keywords, "red  blue" gives
                // three with an empty middle entry, and an empty box gives a list holding one
                // empty string.
                return new List<string>(SearchKeywords.Text.Split(' '));
            }
            set
            {
                // Joins with single spaces, so a list read through the getter writes back the same
                // text.
                SearchKeywords.Text = String.Join(" ", value.ToArray());
            }
        }
        #endregion
    }
}
