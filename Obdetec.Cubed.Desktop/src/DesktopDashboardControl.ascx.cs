/*
 * Renders the signed-in user's dashboard as an HTML table of item controls and applies the actions
 * those controls raise. On each load, the stored dashboard is read and a grid is sized from the
 * highest Row and Column values. Each item gets a loaded DashboardItemControl whose ItemEvent is
 * routed to item_ItemEvent. That handler rereads the dashboard and edits its item list. It mirrors
 * removals, moves and swaps onto the already built table through the private cell helpers, then
 * saves the dashboard and updates the panel. The timer handler walks the same table to refresh
 * item controls, so it depends on OnLoad having built dashtable for the request.
 */
#region

using System;
using System.Configuration;
using System.Linq;
using Obdetec.Cubed.Engine.Desktop;
using Obdetec.Cubed.Structures;
using Obdetec.Cubed.Utilities.Logging;
using System.Web.UI;
using System.Web.UI.HtmlControls;

#endregion

[assembly:
    CLSCompliant(true)]

namespace Obdetec.Cubed.Desktop
{
    public partial class DesktopDashboardControl : UserControl
    {
        /// <summary>
        /// Grid built in OnLoad and edited in place by the event handler and helpers; item
        /// positions are 1-based while table indexes are 0-based, so every index below subtracts
        /// one.
        /// </summary>
        HtmlTable dashtable;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // The dashboard is read on every load, keyed by the current user's identity name,
                // so the table matches the stored state at load time.
                var dash = WebDesktopManager.ReadDashboard(System.Web.HttpContext.Current.User.Identity.Name);
                dashtable = new HtmlTable();

                // With no items both counts stay 0, Max is never called on an empty sequence, and
                // the loops below build an empty table.
                int rowcount = 0;
                if (dash.Items.Count > 0)
                {
                    rowcount = dash.Items.Max(testitem => testitem.Row);
                }
                int columncount = 0;
                if (dash.Items.Count > 0)
                {
                    columncount = dash.Items.Max(testitem => testitem.Column);
                }

                double totrowpercent = 100;
                if (rowcount > 0)
                {
                    // 100 / rowcount is integer division before widening to double, so 3 rows give
                    // 33, not 33.33; with 0 rows the share stays 100.
                    totrowpercent = (100 / rowcount);
                }
                int totrowheight = Convert.ToInt32(totrowpercent);
                
                double totcolpercent = 100;
                if (columncount > 0)
                {
                    totcolpercent = (100 / columncount);
                }
                int totcolwidth = Convert.ToInt32(totcolpercent);
                
                // Shrinks the share until all rows fit in 100 percent; for 3 rows, 33 * 3 = 99, so
                // no step is taken.
                while (totrowheight * rowcount > 100)
                {
                    totrowheight = totrowheight - 1;
                }
                while (totcolwidth * columncount > 100)
                {
                    totcolwidth = totcolwidth - 1;
                }
              
                string cellheight = totrowheight.ToString() + "%";
                string cellwidth = totcolwidth.ToString() + "%";

                dashtable.Height = "100%";
                dashtable.Width = "100%";

                // Rows and columns run from 1 up to the highest value inclusive, matching the
                // 1-based item positions.
                for (int row = 1; row < rowcount + 1; row++)
                {
                    HtmlTableRow newrow = new HtmlTableRow();
                    newrow.Height = cellheight;
                    // Each row gets only as many cells as its own highest item column; a row with
                    // no items yields 0 through DefaultIfEmpty and gets no cells, while gaps
                    // before the highest column become empty cells.
                    int rowcol = dash.Items.Where(testitem => testitem.Row == row).Select(testitem => (int)testitem.Column).DefaultIfEmpty(0).Max();
                    for (int column = 1; column < rowcol + 1; column++)
                    {
                        HtmlTableCell newcol = new HtmlTableCell();
                        newcol.VAlign = "top";
                        newcol.Align = "center";
                        newcol.Width = cellwidth;
                        newcol.Height = cellheight;
                        // If two items share a position, only the first one found is shown; the
                        // other gets no control.
                        DesktopDashboardItem item = dash.Items.FirstOrDefault(testitem => (testitem.Row == row) && (testitem.Column == column));
                        if (item != null)
                        {
                            DashboardItemControl dashcontrol = (DashboardItemControl)LoadControl("DashboardItemControl.ascx");
                            // The control ID is derived from the item ID, so it stays the same
                            // across postbacks for that item.
                            dashcontrol.ID = string.Concat(item.ID, "_DashboardItem");
                            dashcontrol.DashboardItem = item;
                            // Every action raised by the item control comes back through
                            // item_ItemEvent.
                            dashcontrol.ItemEvent +=
                                new DashboardItemEventDelegate(item_ItemEvent);
                            newcol.Controls.Add(dashcontrol);
                        }
                        newrow.Cells.Add(newcol);
                    }
                    dashtable.Rows.Add(newrow);
                }
                this.DesktopDashboardPanel.ContentTemplateContainer.Controls.Add(dashtable);
            }
            catch (Exception ex)
            {
                // AllKeys is a string array, cast to IList<string> to test membership; when either
                // setting is missing the exception is dropped without logging and the table may be
                // partly or wholly unrendered.
                if ((((System.Collections.Generic.IList<string>)ConfigurationManager.AppSettings.AllKeys).Contains("LoggingPath")) &&
                 (((System.Collections.Generic.IList<string>)ConfigurationManager.AppSettings.AllKeys).Contains("LoggingLevel")))
                {
                    LoggingManager log = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, LoggingTypes.MinorError);
                }
            }
        }

        private void item_ItemEvent(DashboardItemActionArgs args)
        {
            try
            {
               
                // The stored dashboard is reread, its item list edited according to the action,
                // and the result saved at the end for every action, Open included.
                var dash = WebDesktopManager.ReadDashboard(System.Web.HttpContext.Current.User.Identity.Name);
                switch (args.Action)
                {
                    case DashboardItemActionTypes.Remove:
                        // Items are looked up and removed by ID; the table cell is cleared only
                        // when the item was stored.
                        if (dash.Items.Contains(args.Item.ID))
                        {
                            dash.Items.Remove(args.Item.ID);
                            this.RemoveItemFromDashboard(args.Item);
                        }
                        break;
                    case DashboardItemActionTypes.Open:
                        WebDesktopManager.OpenSearch(System.Web.HttpContext.Current.User.Identity.Name, args.Item.Search, args.Item.Result);
                        break;
                    case DashboardItemActionTypes.ChangeRefresh:
                        // Replaces any stored entry with the incoming item, or adds it if none was
                        // stored; the table is left unchanged.
                        if (dash.Items.Contains(args.Item.ID))
                        {
                            dash.Items.Remove(args.Item.ID);
                        }
                        dash.Items.Add(args.Item);
                        break;
                    case DashboardItemActionTypes.MoveLeft:
                        // The moving item is taken out by ID before its Row and Column change and
                        // added back at the end, so the list holds it once with its new position.
                        if (dash.Items.Contains(args.Item.ID))
                        {
                            dash.Items.Remove(args.Item.ID);
                        }
                        // The old position is kept for the swap or move on the table.
                        short itemrow = args.Item.Row;
                        short itemcol = args.Item.Column;

                        // Left wraps across a grid three columns wide: row 2 column 1 goes to row
                        // 1 column 3, row 1 column 1 wraps to row 3 column 3, and otherwise the
                        // column drops by one.
                        if (args.Item.Column == 1 && args.Item.Row > 1)
                        {
                            args.Item.Column = 3;
                            args.Item.Row = (short)(args.Item.Row - 1);
                        }
                        else if (args.Item.Column == 1 && args.Item.Row < 2)
                        {
                            args.Item.Row = 3;
                            args.Item.Column = 3;
                        }
                        else
                        {
                            args.Item.Column = (short)(args.Item.Column - 1);
                        }
                        // An item already at the target takes the old position, changed in place
                        // in the list, and the two table cells swap controls; otherwise the
                        // control moves into the target cell.
                        DesktopDashboardItem swapitem1 = dash.Items.FirstOrDefault(testitem => testitem.Column == args.Item.Column && testitem.Row == args.Item.Row);
                        if (swapitem1 != null)
                        {
                            short swapitemrow = swapitem1.Row;
                            short swapitemcol = swapitem1.Column;
                            swapitem1.Row = itemrow;
                            swapitem1.Column = itemcol;
                            this.SwapItemsOnDashboard(itemrow, itemcol, swapitemrow, swapitemcol);
                        }
                        else
                        {
                            this.MoveItemOnDashboard(itemrow, itemcol, args.Item.Row, args.Item.Column);
                        }
                        dash.Items.Add(args.Item);
                        break;
                    case DashboardItemActionTypes.MoveRight:
                        if (dash.Items.Contains(args.Item.ID))
                        {
                            dash.Items.Remove(args.Item.ID);
                        }
                        itemrow = args.Item.Row;
                        itemcol = args.Item.Column;

                        // Right mirrors left: column 3 of rows 1 and 2 goes to column 1 of the
                        // next row, column 3 of row 3 or higher wraps to row 1 column 1, and
                        // otherwise the column grows by one; for example, row 2 column 3 becomes
                        // row 3 column 1.
                        if (args.Item.Column == 3 && args.Item.Row < 3)
                        {
                            args.Item.Column = 1;
                            args.Item.Row = (short)(args.Item.Row + 1);
                        }
                        else if (args.Item.Column == 3 && args.Item.Row > 2)
                        {
                            args.Item.Row = 1;
                            args.Item.Column = 1;
                        }
                        else
                        {
                            args.Item.Column = (short)(args.Item.Column + 1);
                        }
                        DesktopDashboardItem swapitem2 = dash.Items.FirstOrDefault(testitem => testitem.Column == args.Item.Column && testitem.Row == args.Item.Row);
                        if (swapitem2 != null)
                        {
                            short swapitemrow = swapitem2.Row;
                            short swapitemcol = swapitem2.Column;
                            swapitem2.Row = itemrow;
                            swapitem2.Column = itemcol;
                            this.SwapItemsOnDashboard(itemrow, itemcol, swapitemrow, swapitemcol);
                        }
                        else
                        {
                            this.MoveItemOnDashboard(itemrow, itemcol, args.Item.Row, args.Item.Column);
                        }
                        dash.Items.Add(args.Item);
                        break;
                }
                // Update refreshes the UpdatePanel so the client receives the changed table.
                WebDesktopManager.SaveDashboard(dash);
                this.DesktopDashboardPanel.Update();
            }
            catch (Exception ex)
            {
                if ((((System.Collections.Generic.IList<string>)ConfigurationManager.AppSettings.AllKeys).Contains("LoggingPath")) &&
                  (((System.Collections.Generic.IList<string>)ConfigurationManager.AppSettings.AllKeys).Contains("LoggingLevel")))
                {
                    LoggingManager log = new LoggingManager(ConfigurationManager.AppSettings["LoggingLevel"], ConfigurationManager.AppSettings["LoggingPath"]);
                    log.Write(ex, LoggingTypes.MinorError);
                }
            }
        }
        /// <summary>
        /// Raised by RefreshTimer; only controls that are DashboardItemControl instances are
        /// refreshed, so empty cells are passed over.
        /// </summary>
        protected void RefreshTimer_Tick(object sender, EventArgs e)
        {
            //call refresh on all the dashboardcontrols in the table
            foreach (HtmlTableRow row in dashtable.Rows)
            {
                foreach (HtmlTableCell cell in row.Cells)
                {
                    foreach (Control item in cell.Controls)
                    {
                        if (item is DashboardItemControl)
                        {
                            ((DashboardItemControl)item).Refresh();
                        }
                    }
                }
            }
        }
        private void RemoveItemFromDashboard(DesktopDashboardItem item)
        {
            // Conditions are checked left to right and && stops at the first false, so indexing
            // happens only when the row and cell exist; the cell stays in the table, only emptied.
            if (dashtable.Rows.Count >= item.Row && dashtable.Rows[item.Row - 1].Cells.Count >= item.Column && dashtable.Rows[item.Row - 1].Cells[item.Column - 1].Controls.Count > 0)
            {
                dashtable.Rows[item.Row - 1].Cells[item.Column - 1].Controls.Clear();
            }
        }
        private void MoveItemOnDashboard(short fromrow, short fromcolumn, short torow, short tocolumn)
        {
            // The source cell must hold a control; missing target rows and cells are added.
            if (dashtable.Rows.Count >= fromrow && dashtable.Rows[fromrow - 1].Cells.Count >= fromcolumn && dashtable.Rows[fromrow - 1].Cells[fromcolumn - 1].Controls.Count > 0)
            {
                // Only the first control of the source cell moves; the source cell is cleared and
                // left empty in place.
                HtmlTableCell fromcell = dashtable.Rows[fromrow - 1].Cells[fromcolumn - 1];
                Control item = fromcell.Controls[0];
                fromcell.Controls.Clear();
                // Added rows copy the source row's height; for example, moving from row 1 column 1
                // to row 3 column 3 in a one-row table pads two rows, then three cells in row 3.
                while (dashtable.Rows.Count < torow)
                {
                    HtmlTableRow newrow = new HtmlTableRow();
                    newrow.Height = dashtable.Rows[fromrow - 1].Height;
                    dashtable.Rows.Add(newrow);
                }
                HtmlTableRow targetrow = dashtable.Rows[torow - 1];
                while (targetrow.Cells.Count < tocolumn)
                {
                    HtmlTableCell newcol = new HtmlTableCell();
                    newcol.VAlign = "top";
                    newcol.Align = "center";
                    // New cells copy the source cell's alignment, width and height, so padded
                    // cells match the rest of the grid.
                    newcol.Width = fromcell.Width;
                    newcol.Height = fromcell.Height;
                    targetrow.Cells.Add(newcol);
                }
                targetrow.Cells[tocolumn - 1].Controls.Add(item);
            }
        }
        private void SwapItemsOnDashboard(short item1row, short item1column, short item2row, short item2column)
        {
            // Both cells must exist and hold a control; otherwise nothing changes.
            if(dashtable.Rows.Count >= item1row && dashtable.Rows[item1row-1].Cells.Count >= item1column && dashtable.Rows[item1row-1].Cells[item1column-1].Controls.Count > 0 &&
                 dashtable.Rows.Count >= item2row && dashtable.Rows[item2row-1].Cells.Count >= item2column && dashtable.Rows[item2row-1].Cells[item2column-1].Controls.Count > 0)
            {
                // Both controls are taken out and both cells cleared before either is placed, then
                // each goes into the other's cell.
                Control item1 = dashtable.Rows[item1row-1].Cells[item1column-1].Controls[0];
                                dashtable.Rows[item1row-1].Cells[item1column-1].Controls.Clear();

                                Control item2 = dashtable.Rows[item2row-1].Cells[item2column-1].Controls[0];
                                dashtable.Rows[item2row-1].Cells[item2column-1].Controls.Clear();
                                dashtable.Rows[item1row-1].Cells[item1column-1].Controls.Add(item2);
                                            dashtable.Rows[item2row-1].Cells[item2column-1].Controls.Add(item1);
            }
        }
    }
}
