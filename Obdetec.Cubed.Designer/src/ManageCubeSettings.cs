using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// This class represents a view that manages the settings of a selected cube: its Name,
    /// Description and Notification Users. It shows the same fields as AddNewCube, filled from the cube.
    /// </summary>
    public class ManageCubeSettings : AddNewCube
    {
        #region Private fields

        /// <summary>
        /// PrepareSave writes straight into this cube, so nothing changes in the cube until it
        /// returns true.
        /// </summary>
        private Cube _editingcube;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the view for managing the settings of the given cube.
        /// </summary>
        /// <param name="editingcube">The cube being managed.</param>
        public ManageCubeSettings(Cube editingcube)
        {
            _editingcube = editingcube;
            HeaderLabel.Text = "Manage cube settings for: " + editingcube.Name;
            NewCubeName = editingcube.Name;
            NewCubeDescription = editingcube.Description;
            NewNotificationUsers = editingcube.NotificationUsers;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method prepares the changes for saving
        /// </summary>
        /// <returns>True if all required fields have a value and the changes were applied; otherwise false.</returns>
        public bool PrepareSave()
        {
            // Check if all required fields has a value, if not return false and stop the saving
            if (NewCubeName != string.Empty && NewCubeDescription != string.Empty)
            {
                _editingcube.Name = NewCubeName;
                _editingcube.Description = NewCubeDescription;
                _editingcube.NotificationUsers = NewNotificationUsers;
                return true;
            }
            else
            {
                // The cube is left untouched when validation fails.
                return false;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// This property gets or sets the editing cube
        /// </summary>
        public Cube EditingCube
        {
            get { return _editingcube; }
            // Setting this after construction does not reload the controls.
            set { _editingcube = value; }
        }

        #endregion
    }
}
