/*
 * A user control for picking a storage provider add-in and editing its settings through the
 * configuration control that add-in supplies. The combo box is bound to a table built from
 * AddInManager.Connectors. UpdateScreen puts the current connector's configuration control into
 * the panel. Choosing another provider replaces the connector with a new one that has an empty
 * configuration and that add-in's current version. ConfigurationXML reads back from whichever
 * configuration control is shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    public partial class StorageProviderSettings : UserControl
    {
        private CubedDatabaseConnectorConfiguration _configurationcontrol;
        /// <summary>
        /// True only while the constructor binds the combo box. Setting DataSource and
        /// SelectedValue can raise SelectedIndexChanged, which would otherwise replace the
        /// passed-in connector and drop its configuration.
        /// </summary>
        private bool loading;
        private DatabaseConnector _currentconnector;

        public StorageProviderSettings(DatabaseConnector currentconnector)
        {
            InitializeComponent();
            loading = true;
            _currentconnector = currentconnector;
            this.StorageProvider.Items.Clear();
            StorageProvider.DataSource = AvailableProviders();
            StorageProvider.DisplayMember = "Name";
            StorageProvider.ValueMember = "ID";
            // Selects the row whose ID matches the connector, so the passed-in provider is shown.
            StorageProvider.SelectedValue = _currentconnector.ConnectorID;
            UpdateScreen();
            loading = false;
        }

        private void UpdateScreen()
        {
            this.AddInPanel.Controls.Clear();
            // The control is looked up by the current connector's ID and given that connector's
            // stored configuration before it is shown.
            _configurationcontrol = AddInManager.Connectors[_currentconnector.ConnectorID].ConfigurationInstance;
            _configurationcontrol.SetConfiguration(_currentconnector.ConnectorConfiguration);
            this.AddInPanel.Controls.Add(_configurationcontrol);
        }

        public DatabaseConnector CurrentConnector
        {
            get { return _currentconnector; }
            // The setter only replaces the field and does not refresh the panel, so
            // ConfigurationXML still reads the control that is shown.
            set { _currentconnector = value; }
        }

        public string ConfigurationXML
        {
            get { return _configurationcontrol.GetConfiguration(); }
        }

        private void StorageProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                _currentconnector = new DatabaseConnector(new Guid(StorageProvider.SelectedValue.ToString()),
                    string.Empty, AddInManager.Connectors[new Guid(StorageProvider.SelectedValue.ToString())].CurrentVersion);
                UpdateScreen();
            }
        }

        private DataTable AvailableProviders()
        {
            DataTable datatable = new DataTable();
            datatable.Columns.Add("Name");
            datatable.Columns.Add("Description");
            // Untyped columns hold text, so the ID is stored as a string and is parsed back into a
            // Guid in the selection handler.
            datatable.Columns.Add("ID");
            DataRow row;
            foreach (CubedDatabaseConnectorDescription desc in AddInManager.Connectors)
            {
                row = datatable.NewRow();
                row["Name"] = desc.Name;
                row["Description"] = desc.Description;
                row["ID"] = desc.ID;
                datatable.Rows.Add(row);
            }
            return datatable;
        }
    }
}
