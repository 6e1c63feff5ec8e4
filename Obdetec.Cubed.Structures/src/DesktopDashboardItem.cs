/*
 * Describes one tile on a user's dashboard: the search and result it shows, its grid cell, its
 * size and a refresh interval. The placing constructor scans rows 1 to 3, and columns 1 to 3
 * within each row, and takes the first cell that no item of the given dashboard starts on. If the
 * dashboard is null or all nine cells are taken, it falls back to row 1, column 1. Only each
 * existing item's Row and Column are compared, so Width and Height play no part in the overlap
 * test.
 */
using System;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Structures
{
    // a dashboard item
    [Serializable, DataContract()]
    public class DesktopDashboardItem
    {
        private System.Guid _id;
        private System.Guid _search;
        private System.Guid _result;
        private short _column;
        private short _row;
        private short _width;
        private short _height;
        private int _refreshinterval;

        /// <summary>
        /// Parameterless form puts the item at row 0, column 0 with a 1 by 1 size and does no
        /// layout.
        /// </summary>
        public DesktopDashboardItem()
        {
            _id = System.Guid.NewGuid();
            _search=new Guid();
            _result=new Guid();
            _column=0;
            _row=0;
            _width=1;
            _height=1;
            _refreshinterval = 0;
        }
        public DesktopDashboardItem(Guid search, Guid result, DesktopDashboard dashboard, int refreshinterval)
        {
            _id=System.Guid.NewGuid();
            _search=search;
            _result=result;
            _width=1;
            _height=1;
            _refreshinterval = refreshinterval;
            // default position off the layout
            _row=-1;
            _column = -1;
            // position the item on the dashboard pane on the first space possible
            if (dashboard != null)
            {
                // For example, with items at (1,1) and (1,2), the scan sets row 1, column 3 and
                // stops.
                for (short row = 1; row < 4; row++)
                {
                    for (short column = 1; column < 4; column++)
                    {
                        // check there are no overlapping items here
                        if (dashboard.Items.FirstOrDefault(testitem => testitem.Row == row && testitem.Column == column) == null)
                        {
                            // Once a cell is set, the check below breaks the inner loop, so the
                            // first free cell in row order wins.
                            _row=row;
                            _column = column;
                        }
                        if ( _row>0 && _column>0)
                        {
                            break;
                        }
                    }
                    // Also ends the row loop; without it, the next row's first cell could
                    // overwrite the chosen one.
                    if ( _row>0 && _column>0)
                    {
                        break;
                    }
                }
            }
            // if still nothing, default to 1, 1
            if (_row<1 || _column<1)
            {
                // Reached when dashboard is null or all nine cells are taken, so the new item may
                // share cell (1,1) with another item.
                _row = 1;
                _column = 1;
            }
        }
        [DataMember()]
        public System.Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember()]
        public System.Guid Search
        {
            get { return _search; }
            set { _search = value; }
        }
        [DataMember()]
        public System.Guid Result
        {
            get { return _result; }
            set { _result = value; }
        }
        [DataMember()]
        public short Column
        {
            get { return _column; }
            set { _column = value; }
        }
        [DataMember()]
        public short Row
        {
            get { return _row; }
            set { _row = value; }
        }
        [DataMember()]
        public short Width
        {
            get { return _width; }
            set { _width = value; }
        }
        [DataMember()]
        public short Height
        {
            get { return _height; }
            set { _height = value; }
        }
        [DataMember()]
        public int RefreshInterval
        {
            get { return _refreshinterval; }
            set { _refreshinterval = value; }
        }
    }
}
