/*
 * A user control that gathers a new cube's name, description and list of notification e-mail
 * addresses, with properties that read and write the designer-created controls directly. Addresses
 * typed into the text box move into the list box only if they pass a simple check, and the remove
 * button deletes one selected entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obdetec.Cubed.Designer
{
    public partial class AddNewCube : UserControl
    {
        public AddNewCube()
        {
            InitializeComponent();
        }

        public string NewCubeName
        {
            get { return this.CubeName.Text; }
            set { this.CubeName.Text = value; }
        }

        public string NewCubeDescription
        {
            get { return this.CubeDescription.Text; }
            set { this.CubeDescription.Text = value; }
        }

        /// <summary>
        /// Reading copies the list box items into a fresh list. Writing appends without clearing,
        /// so earlier entries and duplicates stay.
        /// </summary>
        public List<string> NewNotificationUsers
        {
            get
            {
                List<string> Users = new List<string>();
                foreach (string user in NotificationUsers.Items) { Users.Add(user); }
                return Users;
            }
            set
            {
                List<string> Users = value;
                foreach (string user in Users) { NotificationUsers.Items.Add(user); }
            }
        }

        private void AddUserButton_Click(object sender, EventArgs e)
        {
            if (this.NewUser.Text != string.Empty && this.NewUser.Text.Contains("@") &&
                this.NewUser.Text.Contains("."))
            {
                this.NotificationUsers.Items.Add(this.NewUser.Text);
                // Resets to the placeholder text, which has no "@", so clicking Add again without
                // typing shows the error.
                this.NewUser.Text = "[Enter new user e-mail address and click Add]";
            }
            else
            {
                MessageBox.Show("Please enter a valid e-mail address.", "Invalid e-mail",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RemoveUserButton_Click(object sender, EventArgs e)
        {
            if (this.NotificationUsers.SelectedItems.Count > 0)
            {
                // Removes the first selected entry; with nothing selected the click does nothing.
                this.NotificationUsers.Items.RemoveAt(this.NotificationUsers.SelectedIndices[0]);
            }
        }
    }
}
