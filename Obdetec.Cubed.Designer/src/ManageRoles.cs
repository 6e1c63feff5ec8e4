/*
 * Edits the read and write roles attached to one part of a cube, and the user names inside each
 * role, through four grids. The part is chosen from the IDs given to the constructor: a non-empty
 * member ID edits that member's denied roles, otherwise a non-empty dimension ID edits the
 * dimension's roles, otherwise the cube's own roles, where only the read half is shown. Every grid
 * is filled from a DataTable rebuilt from the cube model, and every edit or button writes straight
 * back into the model and then usually rebuilds the grids through BindGrids. The user grids depend
 * on the row selected in the role grids, so role grids must be bound and selected first, and the
 * _isloading flag keeps selection events quiet while that happens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    public partial class ManageRoles : UserControl
    {
        /// <summary>
        /// True while grids are being rebound; both SelectionChanged handler pairs do nothing while
        /// it is set, so setting DataSource and selecting first rows inside BindGrids does not
        /// start extra user-grid refreshes or button toggles partway through.
        /// </summary>
        bool _isloading;
        /// <summary>
        /// The model every edit goes to directly; the grids only hold copies built from it, so a
        /// rebind always shows the model's current state.
        /// </summary>
        Cube _editingcube;
        /// <summary>
        /// Guid.Empty here means cube level. A member ID is only usable together with a dimension
        /// ID, because every member lookup goes through Dimensions[_dimensionid] first.
        /// </summary>
        Guid _dimensionid;
        /// <summary>
        /// When not Guid.Empty, every branch below works on the member's DeniedRoles and
        /// DeniedWritebackRoles; this test is always made before the dimension test, so member
        /// level wins whenever both IDs are set.
        /// </summary>
        Guid _memberid;

        /// <summary>
        /// User name captured when a read user cell starts editing, so the end-edit handler can
        /// remove the old name before adding the new one; while it is empty that handler ignores
        /// the edit.
        /// </summary>
        string _previousreaduser = String.Empty;
        /// <summary>
        /// Write-side counterpart of _previousreaduser, filled by WriteRoleUsersGrid_CellBeginEdit
        /// and read by WriteRoleUsersGrid_CellEndEdit.
        /// </summary>
        string _previouswriteuser = String.Empty;

        #region Setup

        /// <summary>
        /// Create a new role management form
        /// </summary>
        /// <param name="editingcube">the cube the form is working with</param>
        /// <param name="dimensionid">the dimension that the form needs to work on (or blank Guid for cube level)</param>
        /// <param name="memberid">the members being worked with for denied roles</param>
        public ManageRoles(Cube editingcube, Guid dimensionid, Guid memberid)
        {
            // Creates the controls first, since the code below sets their text, images and
            // visibility and BindGrids needs the grids to exist.
            InitializeComponent();

            _editingcube = editingcube;
            _dimensionid = dimensionid;
            _memberid = memberid;
            // Set before the header setup so that no selection handler acts before the grids are
            // filled; BindGrids also sets and clears it itself.
            _isloading = true;

            // setup form
            if (memberid != Guid.Empty)
            {
                // Member level: header text names the member, and images 2 and 3 are the DenyRead
                // and DenyWrite entries keyed in the designer's image list. The lookup needs both
                // the dimension and the member to exist in the cube.
                HeaderLabel.Text = "Managing Denied Roles for member: " + _editingcube.Dimensions[_dimensionid].Members[_memberid].Name;
                ReadWriteSplit.Panel2.Show();
                ReadHeaderImage.Image = Images.Images[2];
                WriteHeaderImage.Image = Images.Images[3];
                ReadHeaderLabel.Text = "Roles to deny read access to";
                WriteHeaderLabel.Text = "Roles to deny write access to";
            }
            else if (dimensionid != Guid.Empty)
            {
                // Dimension level: both halves are shown with grant wording and images 0 and 1,
                // the GrantRead and GrantWrite entries.
                HeaderLabel.Text = "Managing Roles for dimension: " + _editingcube.Dimensions[_dimensionid].Name;
                ReadWriteSplit.Panel2.Show();
                ReadHeaderImage.Image = Images.Images[0];
                WriteHeaderImage.Image = Images.Images[1];
                ReadHeaderLabel.Text = "Roles to grant read access to";
                WriteHeaderLabel.Text = "Roles to grant write access to";
            }
            else
            {
                HeaderLabel.Text = "Managing Roles for cube: " + _editingcube.Name;
                // Cube level hides the write half; CurrentWriteRoles has no cube branch and
                // returns an empty table there, so the hidden grid would have no rows anyway.
                ReadWriteSplit.Panel2.Hide();
                ReadHeaderImage.Image = Images.Images[0];
                WriteHeaderImage.Image = Images.Images[1];
                ReadHeaderLabel.Text = "Roles to grant read access to";
                WriteHeaderLabel.Text = "Roles to grant write access to";
            }
            // Fills all four grids and selects their first rows while selection events are still
            // suppressed.
            BindGrids();
            // Cleared here as well as at the end of BindGrids, so it is false once construction
            // ends and user actions are handled.
            _isloading = false;
            // Both captured names start empty, so a user end-edit is skipped unless a begin-edit
            // has captured a name since construction.
            _previousreaduser = String.Empty;
            _previouswriteuser = String.Empty;
        }

        /// <summary>
        /// Setting EditingCube, DimensionID or MemberID only swaps the field. The header text and
        /// the visible halves are set only in the constructor, and the grids change only when a
        /// handler later calls BindGrids.
        /// </summary>
        public Cube EditingCube
        {
            get { return _editingcube; }
            set { _editingcube = value; }
        }

        public Guid DimensionID
        {
            get { return _dimensionid; }
            set { _dimensionid = value; }
        }

        public Guid MemberID
        {
            get { return _memberid; }
            set { _memberid = value; }
        }

        #endregion

        #region Grids

        /// <summary>
        /// Rebuilds all four grids from the model and moves the selection to the first row of each,
        /// discarding any grid text not written to the model, such as a rejected duplicate name.
        /// Role grids are bound first because CurrentReadRoleUsers and CurrentWriteRoleUsers read
        /// the selected role row.
        /// </summary>
        private void BindGrids()
        {
            _isloading = true;
            UpdateRoleGrids();
            // With no roles, remove-role and add-user are disabled because both need a selected
            // role; add-role stays usable so the grid can be filled again.
            if (ReadRolesGrid.Rows.Count > 0)
            {
                ReadRolesGrid.Rows[0].Selected = true;
                ReadRemoveRoleButton.Enabled = true;
                ReadAddUserButton.Enabled = true;
            }
            else
            {
                ReadRemoveRoleButton.Enabled = false;
                ReadAddUserButton.Enabled = false;
            }

            if (WriteRolesGrid.Rows.Count > 0)
            {
                WriteRolesGrid.Rows[0].Selected = true;
                WriteRemoveRoleButton.Enabled = true;
                WriteAddUserButton.Enabled = true;
            }
            else
            {
                WriteRemoveRoleButton.Enabled = false;
                WriteAddUserButton.Enabled = false;
            }

            // Runs after the first role rows are selected; since _isloading stopped the role
            // SelectionChanged handlers, this is the single user-grid refresh of the rebind.
            UpdateUserGrids();

            // Same first-row rule for users: remove-user is enabled only when there is a user row
            // to select.
            if (ReadRoleUsersGrid.Rows.Count > 0)
            {
                ReadRoleUsersGrid.Rows[0].Selected = true;
                ReadRemoveUserButton.Enabled = true;
            }
            else
            {
                ReadRemoveUserButton.Enabled = false;
            }

            if (WriteRoleUsersGrid.Rows.Count > 0)
            {
                WriteRoleUsersGrid.Rows[0].Selected = true;
                WriteRemoveUserButton.Enabled = true;
            }
            else
            {
                WriteRemoveUserButton.Enabled = false;
            }
            _isloading = false;
        }

        /// <summary>
        /// Rebinds both role grids to freshly built tables. With AutoGenerateColumns off, only the
        /// designer columns appear, matched to table columns by DataPropertyName, for example the
        /// hidden ReadRoleID column to the table's ReadRoleID column.
        /// </summary>
        private void UpdateRoleGrids()
        {
            // Any exception while building or binding is caught and ignored, so a failing lookup
            // leaves the grids bound as far as the code got, with no message shown.
            try
            {
                // set main grid
                ReadRolesGrid.AutoGenerateColumns = false;
                ReadRolesGrid.DataSource = null;
                ReadRolesGrid.DataSource = CurrentReadRoles();
                WriteRolesGrid.AutoGenerateColumns = false;
                WriteRolesGrid.DataSource = null;
                WriteRolesGrid.DataSource = CurrentWriteRoles();
            }
            catch 
            {
                // dont get too worked up about exceptions!
            }
        }

        /// <summary>
        /// Rebinds both user grids from the role currently selected in each role grid; read and
        /// write are refreshed together, whichever role grid changed. Exceptions are swallowed here
        /// too, for example if a selected role ID no longer resolves in the model.
        /// </summary>
        private void UpdateUserGrids()
        {
            // set subgrid
            try
            {
                ReadRoleUsersGrid.AutoGenerateColumns = false;
                ReadRoleUsersGrid.DataSource = null;
                ReadRoleUsersGrid.DataSource = CurrentReadRoleUsers();
                WriteRoleUsersGrid.AutoGenerateColumns = false;
                WriteRoleUsersGrid.DataSource = null;
                WriteRoleUsersGrid.DataSource = CurrentWriteRoleUsers();
            }
            catch
            {
                // dont get irritated by the exceptions
            }
        }

        /// <summary>
        /// Builds the read role table from the collection for the current level. Columns added only
        /// by name are string columns, so the Guid ID and the bool Enabled are stored as text:
        /// Enabled true becomes "True", which Convert.ToBoolean reads back in the end-edit handler,
        /// and the ID text is parsed back with new Guid.
        /// </summary>
        private DataTable CurrentReadRoles()
        {
            DataTable newtable = new DataTable();
            newtable.Columns.Add("ReadRoleName");
            newtable.Columns.Add("ReadRoleID");
            newtable.Columns.Add("ReadRoleEnabled");

            // Member level reads DeniedRoles, dimension level the dimension's Roles and cube level
            // the cube's Roles; this same three-way order recurs in every read handler below.
            if (_memberid != Guid.Empty)
            {
                foreach (Role role in _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles)
                {
                    DataRow newrow = newtable.NewRow();
                    newrow["ReadRoleName"] = role.Name;
                    newrow["ReadRoleID"] = role.ID;
                    newrow["ReadRoleEnabled"] = role.Enabled;
                    newtable.Rows.Add(newrow);
                }
            }
            else if (_dimensionid != Guid.Empty)
            {
                foreach (Role role in _editingcube.Dimensions[_dimensionid].Roles)
                {
                    DataRow newrow = newtable.NewRow();
                    newrow["ReadRoleName"] = role.Name;
                    newrow["ReadRoleID"] = role.ID;
                    newrow["ReadRoleEnabled"] = role.Enabled;
                    newtable.Rows.Add(newrow);
                }
            }
            else
            {
                foreach (Role role in _editingcube.Roles)
                {
                    DataRow newrow = newtable.NewRow();
                    newrow["ReadRoleName"] = role.Name;
                    newrow["ReadRoleID"] = role.ID;
                    newrow["ReadRoleEnabled"] = role.Enabled;
                    newtable.Rows.Add(newrow);
                }
            }

            return newtable;
        }

        /// <summary>
        /// Lists the user names of the role selected in the read role grid, or returns an empty
        /// table when no role is selected. Each row also carries the role ID in the hidden
        /// ReadUserRoleID column, which the user edit and remove handlers use to find the role
        /// again.
        /// </summary>
        private DataTable CurrentReadRoleUsers()
        {
            DataTable newtable = new DataTable();
            newtable.Columns.Add("ReadRoleUserName");
            newtable.Columns.Add("ReadUserRoleID");

            // get role from a grid
            if (ReadRolesGrid.SelectedRows.Count > 0)
            {
                // The hidden ID cell holds the Guid's text form; parsing it gives the key used to
                // look the role up in the level's collection.
                Guid roleid = new Guid(ReadRolesGrid.SelectedRows[0].Cells["ReadRoleID"].Value.ToString());

                if (_memberid != Guid.Empty)
                {
                    // Members is iterated in list order, so the user grid shows users in the order
                    // they were added or last renamed.
                    foreach (string user in _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[roleid].Members)
                    {
                        DataRow newrow = newtable.NewRow();
                        newrow["ReadRoleUserName"] = user;
                        newrow["ReadUserRoleID"] = roleid;
                        newtable.Rows.Add(newrow);
                    }
                }
                else if (_dimensionid != Guid.Empty)
                {
                    foreach (string user in _editingcube.Dimensions[_dimensionid].Roles[roleid].Members)
                    {
                        DataRow newrow = newtable.NewRow();
                        newrow["ReadRoleUserName"] = user;
                        newrow["ReadUserRoleID"] = roleid;
                        newtable.Rows.Add(newrow);
                    }
                }
                else
                {
                    foreach (string user in _editingcube.Roles[roleid].Members)
                    {
                        DataRow newrow = newtable.NewRow();
                        newrow["ReadRoleUserName"] = user;
                        newrow["ReadUserRoleID"] = roleid;
                        newtable.Rows.Add(newrow);
                    }
                }
            }
            
            return newtable;
        }

        /// <summary>
        /// Same shape as CurrentReadRoles, over DeniedWritebackRoles or the dimension's
        /// WritebackRoles. There is no cube branch, so at cube level the table has columns but no
        /// rows.
        /// </summary>
        private DataTable CurrentWriteRoles()
        {
            DataTable newtable = new DataTable();
            newtable.Columns.Add("WriteRoleName");
            newtable.Columns.Add("WriteRoleID");
            newtable.Columns.Add("WriteRoleEnabled");

            if (_memberid != Guid.Empty)
            {
                foreach (Role role in _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles)
                {
                    DataRow newrow = newtable.NewRow();
                    newrow["WriteRoleName"] = role.Name;
                    newrow["WriteRoleID"] = role.ID;
                    newrow["WriteRoleEnabled"] = role.Enabled;
                    newtable.Rows.Add(newrow);
                }
            }
            else if (_dimensionid != Guid.Empty)
            {
                foreach (Role role in _editingcube.Dimensions[_dimensionid].WritebackRoles)
                {
                    DataRow newrow = newtable.NewRow();
                    newrow["WriteRoleName"] = role.Name;
                    newrow["WriteRoleID"] = role.ID;
                    newrow["WriteRoleEnabled"] = role.Enabled;
                    newtable.Rows.Add(newrow);
                }
            }
            return newtable;
        }

        /// <summary>
        /// Write counterpart of CurrentReadRoleUsers. At cube level the write role grid has no
        /// rows, so nothing is selected and this returns an empty table.
        /// </summary>
        private DataTable CurrentWriteRoleUsers()
        {
            DataTable newtable = new DataTable();
            newtable.Columns.Add("WriteRoleUserName");
            newtable.Columns.Add("WriteUserRoleID");

            // get role from a grid
            if (WriteRolesGrid.SelectedRows.Count > 0)
            {
                Guid roleid = new Guid(WriteRolesGrid.SelectedRows[0].Cells["WriteRoleID"].Value.ToString());

                if (_memberid != Guid.Empty)
                {
                    foreach (string user in _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[roleid].Members)
                    {
                        DataRow newrow = newtable.NewRow();
                        newrow["WriteRoleUserName"] = user;
                        newrow["WriteUserRoleID"] = roleid;
                        newtable.Rows.Add(newrow);
                    }
                }
                else if (_dimensionid != Guid.Empty)
                {
                    foreach (string user in _editingcube.Dimensions[_dimensionid].WritebackRoles[roleid].Members)
                    {
                        DataRow newrow = newtable.NewRow();
                        newrow["WriteRoleUserName"] = user;
                        newrow["WriteUserRoleID"] = roleid;
                        newtable.Rows.Add(newrow);
                    }
                }
            }
            return newtable;
        }

        /// <summary>
        /// Ignored during BindGrids. Otherwise toggles the two buttons that need a selected role
        /// and refreshes the user grids so they follow the newly selected role.
        /// </summary>
        private void ReadRolesGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (!_isloading)
            {
                if (ReadRolesGrid.SelectedRows.Count > 0)
                {
                    ReadRemoveRoleButton.Enabled = true;
                    ReadAddUserButton.Enabled = true;
                }
                else
                {
                    ReadRemoveRoleButton.Enabled = false;
                    ReadAddUserButton.Enabled = false;
                }
                // Refreshes both user grids; unlike BindGrids this does not select a user row, and
                // the remove-user buttons are updated only by the user grids' own SelectionChanged
                // handlers.
                UpdateUserGrids();
            }
        }

        /// <summary>
        /// Write counterpart of ReadRolesGrid_SelectionChanged, toggling the write buttons and
        /// refreshing both user grids.
        /// </summary>
        private void WriteRolesGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (!_isloading)
            {
                if (WriteRolesGrid.SelectedRows.Count > 0)
                {
                    WriteRemoveRoleButton.Enabled = true;
                    WriteAddUserButton.Enabled = true;
                }
                else
                {
                    WriteRemoveRoleButton.Enabled = false;
                    WriteAddUserButton.Enabled = false;
                }
                UpdateUserGrids();
            }
        }

        /// <summary>
        /// Writes a finished edit in the read role grid back into the model; header cells (column
        /// -1) are ignored. A name is checked against every role name at this level, ignoring case;
        /// on a match the model is left alone and BindGrids reloads the stored name. The role's own
        /// current name is in that collection, so leaving the name as it was or only changing its
        /// case, say "Admins" to "ADMINS", also matches and is reverted.
        /// </summary>
        private void ReadRolesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // a cell has changed - is it the role?
            if (e.ColumnIndex > -1)
            {
                // The column is identified by its designer Name, so renaming a column in the
                // designer must be matched here and in the cell lookups.
                if (ReadRolesGrid.Columns[e.ColumnIndex].Name == "ReadRoleName")
                {
                    if (_memberid != Guid.Empty)
                    {
                        // denied roles
                        if (CheckIfRoleExists(_editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles, ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleName"].Value.ToString()))
                        {
                            // its a duplicate, revert back
                            BindGrids();
                        }
                        else
                        {
                            // No clash: the role is found by the hidden ID of the edited row and
                            // renamed in place, so its key in the collection stays the same and
                            // the grid needs no rebind.
                            _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[new Guid(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleID"].Value.ToString())].Name =
                            ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleName"].Value.ToString();
                        }
                    }
                    else if (_dimensionid != Guid.Empty)
                    {
                        // available roles
                        if (CheckIfRoleExists(_editingcube.Dimensions[_dimensionid].Roles, ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleName"].Value.ToString()))
                        {
                            // its a duplicate, revert back
                            BindGrids();
                        }
                        else
                        {
                            // Dimension-level rename, keyed the same way by the row's hidden role
                            // ID.
                            _editingcube.Dimensions[_dimensionid].Roles[new Guid(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleID"].Value.ToString())].Name =
                            ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleName"].Value.ToString();
                        }
                    }
                    else
                    {
                        // cube roles
                        if (CheckIfRoleExists(_editingcube.Roles, ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleName"].Value.ToString()))
                        {
                            // its a duplicate, revert back
                            BindGrids();
                        }
                        else
                        {
                            // Cube-level rename, keyed the same way by the row's hidden role ID.
                            _editingcube.Roles[new Guid(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleID"].Value.ToString())].Name =
                            ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleName"].Value.ToString();
                        }
                    }
                }
                else if (ReadRolesGrid.Columns[e.ColumnIndex].Name == "ReadRoleEnabled")
                {
                    // The cell holds "True"/"False" from the bound table or the "true"/"false"
                    // TrueValue and FalseValue set in the designer; Convert.ToBoolean accepts
                    // either case. Enabled edits need no duplicate check and trigger no rebind.
                    if (_memberid != Guid.Empty)
                    {
                        // denied roles
                        _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[new Guid(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleID"].Value.ToString())].Enabled =
                            Convert.ToBoolean(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleEnabled"].Value.ToString());
                    }
                    else if (_dimensionid != Guid.Empty)
                    {
                        // available roles
                        _editingcube.Dimensions[_dimensionid].Roles[new Guid(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleID"].Value.ToString())].Enabled =
                            Convert.ToBoolean(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleEnabled"].Value.ToString());
                    }
                    else
                    {
                        // cube roles
                        _editingcube.Roles[new Guid(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleID"].Value.ToString())].Enabled =
                           Convert.ToBoolean(ReadRolesGrid.Rows[e.RowIndex].Cells["ReadRoleEnabled"].Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Write counterpart of ReadRolesGrid_CellEndEdit with the same duplicate rule, but with no
        /// cube branch; at cube level the write grid has no rows to edit.
        /// </summary>
        private void WriteRolesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // a cell has changed - is it the role?
            if (e.ColumnIndex > -1)
            {
                if (WriteRolesGrid.Columns[e.ColumnIndex].Name == "WriteRoleName")
                {
                    // Member level renames within DeniedWritebackRoles, checked against that
                    // collection only, so a read role and a write role may share a name.
                    if (_memberid != Guid.Empty)
                    {
                        // denied roles
                        if (CheckIfRoleExists(_editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles, WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleName"].Value.ToString()))
                        {
                            // its a duplicate, revert back
                            BindGrids();
                        }
                        else
                        {
                            _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[new Guid(WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleID"].Value.ToString())].Name =
                            WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleName"].Value.ToString();
                        }
                    }
                    else if (_dimensionid != Guid.Empty)
                    {
                        // available roles
                        if (CheckIfRoleExists(_editingcube.Dimensions[_dimensionid].WritebackRoles, WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleName"].Value.ToString()))
                        {
                            // its a duplicate, revert back
                            BindGrids();
                        }
                        else
                        {
                            _editingcube.Dimensions[_dimensionid].WritebackRoles[new Guid(WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleID"].Value.ToString())].Name =
                            WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleName"].Value.ToString();
                        }
                    }
                }
                else if (WriteRolesGrid.Columns[e.ColumnIndex].Name == "WriteRoleEnabled")
                {
                    // Same Convert.ToBoolean parsing of the checkbox text as on the read side.
                    if (_memberid != Guid.Empty)
                    {
                        // denied roles
                        _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[new Guid(WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleID"].Value.ToString())].Enabled =
                            Convert.ToBoolean(WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleEnabled"].Value.ToString());
                    }
                    else if (_dimensionid != Guid.Empty)
                    {
                        // available roles
                        _editingcube.Dimensions[_dimensionid].WritebackRoles[new Guid(WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleID"].Value.ToString())].Enabled =
                            Convert.ToBoolean(WriteRolesGrid.Rows[e.RowIndex].Cells["WriteRoleEnabled"].Value.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Captures the user name before it is edited, so the end-edit handler knows which entry to
        /// replace in the role's Members list; other columns and header cells are ignored.
        /// </summary>
        private void ReadRoleUsersGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // read
            if (e.ColumnIndex > -1)
            {
                if (ReadRoleUsersGrid.Columns[e.ColumnIndex].Name == "ReadRoleUserName")
                {
                    _previousreaduser = ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadRoleUserName"].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Write counterpart of ReadRoleUsersGrid_CellBeginEdit, filling _previouswriteuser.
        /// </summary>
        private void WriteRoleUsersGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // write
            if (e.ColumnIndex > -1)
            {
                if (WriteRoleUsersGrid.Columns[e.ColumnIndex].Name == "WriteRoleUserName")
                {
                    _previouswriteuser = WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteRoleUserName"].Value.ToString();
                }
            }
        }

        /// <summary>
        /// Replaces the edited user name in the role found by the row's hidden role ID. Remove
        /// drops the name captured at begin-edit and Add appends the new one, so the user moves to
        /// the end of Members: editing "New User" to "Sales" in [New User, Ann] gives [Ann, Sales].
        /// If the new name matches an existing member ignoring case, the model is untouched and
        /// BindGrids restores the old text.
        /// </summary>
        private void ReadRoleUsersGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // a cell has changed - is it the user?
            // was there a previous user, too (ignore newly added rows)

            if (_previousreaduser != String.Empty)
            {
                // The captured name is not cleared after use, so once any name has been captured,
                // later end-edits go ahead.
                if (e.ColumnIndex > -1)
                {
                    if (ReadRoleUsersGrid.Columns[e.ColumnIndex].Name == "ReadRoleUserName")
                    {
                        if (_memberid != Guid.Empty)
                        {
                            // check that it doesn't already exist
                            if (CheckIfUserExists(_editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members,
                                ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadRoleUserName"].Value.ToString()))
                            {
                                // Duplicate name: rebinding from the model, which still holds the
                                // old name, puts the old text back in the grid.
                                BindGrids();
                            }
                            else
                            {
                                // denied roles
                                _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members.Remove(_previousreaduser);
                                // The role is looked up again by the same hidden ID for the Add;
                                // there is no rebind, because the grid row already shows the new
                                // name.
                                _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members.Add(
                                    ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadRoleUserName"].Value.ToString());
                            }
                        }
                        else if (_dimensionid != Guid.Empty)
                        {
                            // check that it doesn't already exist
                            if (CheckIfUserExists(_editingcube.Dimensions[_dimensionid].Roles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members,
                                ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadRoleUserName"].Value.ToString()))
                            {
                                // Dimension-level duplicate: reload from the model as above.
                                BindGrids();
                            }
                            else
                            {
                                // available roles
                                _editingcube.Dimensions[_dimensionid].Roles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members.Remove(_previousreaduser);
                                _editingcube.Dimensions[_dimensionid].Roles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members.Add(
                                    ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadRoleUserName"].Value.ToString());
                            }
                        }
                        else
                        {
                            // check that it doesn't already exist
                            if (CheckIfUserExists(_editingcube.Roles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members,
                                ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadRoleUserName"].Value.ToString()))
                            {
                                // Cube-level duplicate: reload from the model as above.
                                BindGrids();
                            }
                            else
                            {
                                // cube roles
                                _editingcube.Roles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members.Remove(_previousreaduser);
                                _editingcube.Roles[new Guid(ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadUserRoleID"].Value.ToString())].Members.Add(
                                    ReadRoleUsersGrid.Rows[e.RowIndex].Cells["ReadRoleUserName"].Value.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write counterpart of ReadRoleUsersGrid_CellEndEdit using _previouswriteuser, with member
        /// and dimension branches only.
        /// </summary>
        private void WriteRoleUsersGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // a cell has changed - is it the user?
            // was there a previous user, too (ignore newly added rows)

            if (_previouswriteuser != String.Empty)
            {
                if (e.ColumnIndex > -1)
                {
                    if (WriteRoleUsersGrid.Columns[e.ColumnIndex].Name == "WriteRoleUserName")
                    {
                        if (_memberid != Guid.Empty)
                        {
                            // check that it doesn't already exist
                            if (CheckIfUserExists(_editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[new Guid(WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteUserRoleID"].Value.ToString())].Members,
                                WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteRoleUserName"].Value.ToString()))
                            {
                                // Duplicate name: rebind restores the old text from the model.
                                BindGrids();
                            }
                            else
                            {
                                // denied roles
                                _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[new Guid(WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteUserRoleID"].Value.ToString())].Members.Remove(_previouswriteuser);
                                _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[new Guid(WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteUserRoleID"].Value.ToString())].Members.Add(
                                    WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteRoleUserName"].Value.ToString());
                            }
                        }
                        else if (_dimensionid != Guid.Empty)
                        {
                            // check that it doesn't already exist
                            if (CheckIfUserExists(_editingcube.Dimensions[_dimensionid].WritebackRoles[new Guid(WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteUserRoleID"].Value.ToString())].Members,
                                WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteRoleUserName"].Value.ToString()))
                            {
                                BindGrids();
                            }
                            else
                            {
                                // available roles
                                _editingcube.Dimensions[_dimensionid].WritebackRoles[new Guid(WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteUserRoleID"].Value.ToString())].Members.Remove(_previouswriteuser);
                                _editingcube.Dimensions[_dimensionid].WritebackRoles[new Guid(WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteUserRoleID"].Value.ToString())].Members.Add(
                                    WriteRoleUsersGrid.Rows[e.RowIndex].Cells["WriteRoleUserName"].Value.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables remove-user only while a user row is selected; ignored during BindGrids, which
        /// sets the button itself.
        /// </summary>
        private void ReadRoleUsersGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (!_isloading)
            {
                if (ReadRoleUsersGrid.SelectedRows.Count > 0)
                {
                    ReadRemoveUserButton.Enabled = true;
                }
                else
                {
                    ReadRemoveUserButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Write counterpart of ReadRoleUsersGrid_SelectionChanged.
        /// </summary>
        private void WriteRoleUsersGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (!_isloading)
            {
                if (WriteRoleUsersGrid.SelectedRows.Count > 0)
                {
                    WriteRemoveUserButton.Enabled = true;
                }
                else
                {
                    WriteRemoveUserButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Removes the selected read role from the level's collection by its hidden ID, users
        /// included, then rebinds so the first remaining role, if any, is selected and its users
        /// shown.
        /// </summary>
        private void ReadRemoveRoleButton_Click(object sender, EventArgs e)
        {
            if (ReadRolesGrid.SelectedRows.Count > 0)
            {
                if (_memberid != Guid.Empty)
                {
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles.Remove(new Guid(ReadRolesGrid.SelectedRows[0].Cells["ReadRoleID"].Value.ToString()));
                }
                else if (_dimensionid != Guid.Empty)
                {
                    _editingcube.Dimensions[_dimensionid].Roles.Remove(new Guid(ReadRolesGrid.SelectedRows[0].Cells["ReadRoleID"].Value.ToString()));
                }
                else
                {
                    _editingcube.Roles.Remove(new Guid(ReadRolesGrid.SelectedRows[0].Cells["ReadRoleID"].Value.ToString()));
                }
                BindGrids();
            }
        }

        /// <summary>
        /// Write counterpart of ReadRemoveRoleButton_Click; at cube level neither branch applies
        /// and only the rebind runs.
        /// </summary>
        private void WriteRemoveRoleButton_Click(object sender, EventArgs e)
        {
            if (WriteRolesGrid.SelectedRows.Count > 0)
            {
                if (_memberid != Guid.Empty)
                {
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles.Remove(new Guid(WriteRolesGrid.SelectedRows[0].Cells["WriteRoleID"].Value.ToString()));
                }
                else if (_dimensionid != Guid.Empty)
                {
                    _editingcube.Dimensions[_dimensionid].WritebackRoles.Remove(new Guid(WriteRolesGrid.SelectedRows[0].Cells["WriteRoleID"].Value.ToString()));
                }
                BindGrids();
            }
        }

        /// <summary>
        /// Removes the selected user name from the role given by the row's hidden role ID, then
        /// rebinds. List Remove drops only the first entry that matches exactly, unlike the
        /// duplicate checks, which ignore case.
        /// </summary>
        private void ReadRemoveUserButton_Click(object sender, EventArgs e)
        {
            if (ReadRoleUsersGrid.SelectedRows.Count > 0)
            {
                if (_memberid != Guid.Empty)
                {
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[new Guid(ReadRoleUsersGrid.SelectedRows[0].Cells["ReadUserRoleID"].Value.ToString())].Members.Remove(ReadRoleUsersGrid.SelectedRows[0].Cells["ReadRoleUserName"].Value.ToString());
                }
                else if (_dimensionid != Guid.Empty)
                {
                    _editingcube.Dimensions[_dimensionid].Roles[new Guid(ReadRoleUsersGrid.SelectedRows[0].Cells["ReadUserRoleID"].Value.ToString())].Members.Remove(ReadRoleUsersGrid.SelectedRows[0].Cells["ReadRoleUserName"].Value.ToString());
                }
                else
                {
                    _editingcube.Roles[new Guid(ReadRoleUsersGrid.SelectedRows[0].Cells["ReadUserRoleID"].Value.ToString())].Members.Remove(ReadRoleUsersGrid.SelectedRows[0].Cells["ReadRoleUserName"].Value.ToString());
                }
                BindGrids();
            }
        }

        /// <summary>
        /// Write counterpart of ReadRemoveUserButton_Click, with no cube branch.
        /// </summary>
        private void WriteRemoveUserButton_Click(object sender, EventArgs e)
        {
            if (WriteRoleUsersGrid.SelectedRows.Count > 0)
            {
                if (_memberid != Guid.Empty)
                {
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[new Guid(WriteRoleUsersGrid.SelectedRows[0].Cells["WriteUserRoleID"].Value.ToString())].Members.Remove(WriteRoleUsersGrid.SelectedRows[0].Cells["WriteRoleUserName"].Value.ToString());
                }
                else if (_dimensionid != Guid.Empty)
                {
                    _editingcube.Dimensions[_dimensionid].WritebackRoles[new Guid(WriteRoleUsersGrid.SelectedRows[0].Cells["WriteUserRoleID"].Value.ToString())].Members.Remove(WriteRoleUsersGrid.SelectedRows[0].Cells["WriteRoleUserName"].Value.ToString());
                }
                BindGrids();
            }
        }

        /// <summary>
        /// Returns true as soon as one role has the given name, comparing ToUpper forms so case is
        /// ignored; an empty collection gives false. Used both to reject renames and to find a free
        /// default name for new roles.
        /// </summary>
        private bool CheckIfRoleExists(GenericKeyCollection<Guid, Role> collection, string name)
        {
            bool _allowrename = false;
            foreach (Role role in collection)
            {
                if (role.Name.ToUpper().Equals(name.ToUpper()))
                {
                    _allowrename = true;
                    break;
                }
            }
            return _allowrename;
        }

        /// <summary>
        /// Same case-insensitive search over a list of user names: true on the first match, false
        /// for an empty list.
        /// </summary>
        private bool CheckIfUserExists(List<string> collection, string name)
        {
            bool _allowrename = false;
            foreach (string user in collection)
            {
                if (user.ToUpper().Equals(name.ToUpper()))
                {
                    _allowrename = true;
                    break;
                }
            }
            return _allowrename;
        }

        /// <summary>
        /// Adds a role with the first free default name at the current level: "New Role", then "New
        /// Role 1", "New Role 2" and so on. With "New Role" and "new role 1" present, the loop
        /// tests three names and settles on "New Role 2", because the check ignores case.
        /// </summary>
        private void ReadAddRoleButton_Click(object sender, EventArgs e)
        {
            // new role
            if (_memberid != Guid.Empty)
            {
                int _index = 0;
                string _baserolename = "New Role";
                string _rolename = _baserolename;

                while (CheckIfRoleExists(_editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles, _rolename))
                {
                    _index++;
                    _rolename = _baserolename + " " + _index.ToString();
                }
                // The new role joins the level's collection; the rebind below selects the first
                // role row, which is not necessarily this one.
                Role newrole = new Role(_rolename);
                _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles.Add(newrole);
            }
            else if (_dimensionid != Guid.Empty)
            {
                int _index = 0;
                string _baserolename = "New Role";
                string _rolename = _baserolename;

                while (CheckIfRoleExists(_editingcube.Dimensions[_dimensionid].Roles, _rolename))
                {
                    _index++;
                    _rolename = _baserolename + " " + _index.ToString();
                }
                Role newrole = new Role(_rolename);
                _editingcube.Dimensions[_dimensionid].Roles.Add(newrole);
            }
            else
            {
                int _index = 0;
                string _baserolename = "New Role";
                string _rolename = _baserolename;

                while (CheckIfRoleExists(_editingcube.Roles, _rolename))
                {
                    _index++;
                    _rolename = _baserolename + " " + _index.ToString();
                }
                Role newrole = new Role(_rolename);
                _editingcube.Roles.Add(newrole);
            }
            BindGrids();
        }

        /// <summary>
        /// Write counterpart of ReadAddRoleButton_Click; at cube level no branch runs, so nothing
        /// is added and only the rebind happens.
        /// </summary>
        private void WriteAddRoleButton_Click(object sender, EventArgs e)
        {
            // new role
            if (_memberid != Guid.Empty)
            {
                int _index = 0;
                string _baserolename = "New Role";
                string _rolename = _baserolename;

                while (CheckIfRoleExists(_editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles, _rolename))
                {
                    _index++;
                    _rolename = _baserolename + " " + _index.ToString();
                }
                Role newrole = new Role(_rolename);
                _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles.Add(newrole);
            }
            else if (_dimensionid != Guid.Empty)
            {
                int _index = 0;
                string _baserolename = "New Role";
                string _rolename = _baserolename;

                while (CheckIfRoleExists(_editingcube.Dimensions[_dimensionid].WritebackRoles, _rolename))
                {
                    _index++;
                    _rolename = _baserolename + " " + _index.ToString();
                }
                Role newrole = new Role(_rolename);
                _editingcube.Dimensions[_dimensionid].WritebackRoles.Add(newrole);
            }
            BindGrids();
        }

        /// <summary>
        /// Adds a user with the first free default name, "New User", then "New User 1" and so on,
        /// to the role selected in the read role grid. With no role selected nothing is added, but
        /// the rebind still runs.
        /// </summary>
        private void ReadAddUserButton_Click(object sender, EventArgs e)
        {
            // new user
            if (ReadRolesGrid.SelectedRows.Count > 0)
            {
                // The role ID comes from the hidden column as text and is parsed back into the
                // Guid key for the lookups below.
                Guid _roleid = new Guid(ReadRolesGrid.SelectedRows[0].Cells["ReadRoleID"].Value.ToString());

                if (_memberid != Guid.Empty)
                {
                    int _index = 0;
                    string _baseusername = "New User";
                    string _adduser = _baseusername;

                    while (CheckIfUserExists(_editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[_roleid].Members, _adduser))
                    {
                        _index++;
                        _adduser = _baseusername + " " + _index.ToString();
                    }
                    // The placeholder name can then be renamed in the user grid, going through the
                    // begin-edit and end-edit handlers.
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedRoles[_roleid].Members.Add(_adduser);
                }
                else if (_dimensionid != Guid.Empty)
                {
                    int _index = 0;
                    string _baseusername = "New User";
                    string _adduser = _baseusername;

                    while (CheckIfUserExists(_editingcube.Dimensions[_dimensionid].Roles[_roleid].Members, _adduser))
                    {
                        _index++;
                        _adduser = _baseusername + " " + _index.ToString();
                    }
                    _editingcube.Dimensions[_dimensionid].Roles[_roleid].Members.Add(_adduser);
                }
                else
                {
                    int _index = 0;
                    string _baseusername = "New User";
                    string _adduser = _baseusername;

                    while (CheckIfUserExists(_editingcube.Roles[_roleid].Members, _adduser))
                    {
                        _index++;
                        _adduser = _baseusername + " " + _index.ToString();
                    }
                    _editingcube.Roles[_roleid].Members.Add(_adduser);
                }
            }
            BindGrids();
        }

        /// <summary>
        /// Write counterpart of ReadAddUserButton_Click; at cube level no write role can be
        /// selected, so only the rebind runs.
        /// </summary>
        private void WriteAddUserButton_Click(object sender, EventArgs e)
        {
            // new user
            if (WriteRolesGrid.SelectedRows.Count > 0)
            {
                Guid _roleid = new Guid(WriteRolesGrid.SelectedRows[0].Cells["WriteRoleID"].Value.ToString());

                if (_memberid != Guid.Empty)
                {
                    int _index = 0;
                    string _baseusername = "New User";
                    string _adduser = _baseusername;

                    while (CheckIfUserExists(_editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[_roleid].Members, _adduser))
                    {
                        _index++;
                        _adduser = _baseusername + " " + _index.ToString();
                    }
                    _editingcube.Dimensions[_dimensionid].Members[_memberid].DeniedWritebackRoles[_roleid].Members.Add(_adduser);
                }
                else if (_dimensionid != Guid.Empty)
                {
                    int _index = 0;
                    string _baseusername = "New User";
                    string _adduser = _baseusername;

                    while (CheckIfUserExists(_editingcube.Dimensions[_dimensionid].WritebackRoles[_roleid].Members, _adduser))
                    {
                        _index++;
                        _adduser = _baseusername + " " + _index.ToString();
                    }
                    _editingcube.Dimensions[_dimensionid].WritebackRoles[_roleid].Members.Add(_adduser);
                }
            }
            BindGrids();
        }
        #endregion
    }
}
