using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// This class represents a view that manages the root users of a server: the accounts that may
    /// administer it. The designer's Add and Remove buttons call AddNewUser and RemoveSelectedUser,
    /// and Save reads RootUsers back into the server settings.
    /// </summary>
    public partial class ManageRootUsers : UserControl
    {
        #region Constructors

        /// <summary>
        /// Creates the view listing the given root users.
        /// </summary>
        /// <param name="rootusers">The root users currently held in the server settings.</param>
        public ManageRootUsers(List<string> rootusers)
        {
            InitializeComponent();

            // A null list (no root users saved yet) shows an empty list.
            if (rootusers != null)
            {
                foreach (string user in rootusers) { CurrentRootUsers.Items.Add(user); }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the user typed in NewUser to the list. An empty name or one already listed is not added.
        /// </summary>
        public void AddNewUser()
        {
            string user = NewUser.Text.Trim();
            if (user != string.Empty && !CurrentRootUsers.Items.Contains(user))
            {
                CurrentRootUsers.Items.Add(user);
                NewUser.Text = string.Empty;
            }
            else
            {
                MessageBox.Show("Please enter the name of a user (DOMAIN\\User) that is not in the list yet.", "Invalid user",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the selected user from the list.
        /// </summary>
        public void RemoveSelectedUser()
        {
            if (CurrentRootUsers.SelectedIndex > -1)
            {
                CurrentRootUsers.Items.RemoveAt(CurrentRootUsers.SelectedIndex);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True while a user is selected in the list.
        /// </summary>
        public bool UserSelected
        {
            get { return CurrentRootUsers.SelectedIndex > -1; }
        }

        /// <summary>
        /// A fresh copy of the users listed; editing it leaves the list box unchanged.
        /// </summary>
        public List<string> RootUsers
        {
            get
            {
                List<string> users = new List<string>();
                foreach (string user in CurrentRootUsers.Items) { users.Add(user); }
                return users;
            }
        }

        #endregion
    }
}
