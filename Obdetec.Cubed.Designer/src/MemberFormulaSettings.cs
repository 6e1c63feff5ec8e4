using System;
using System.Data;
using System.Windows.Forms;
using Obdetec.Cubed.AddIns;
using Obdetec.Cubed.Structures;

namespace Obdetec.Cubed.Designer
{
    /// <summary>
    /// This class represents a view that manages the formula (calculation) of a member: the formula
    /// evaluator add-in used and that add-in's configuration. It works like the formula editor of
    /// CubeMeasures, on Member.Calculation.
    /// </summary>
    public partial class MemberFormulaSettings : UserControl
    {
        #region Private fields

        /// <summary>
        /// Rules for these fields: the member's Calculation always names the evaluator whose
        /// configuration control is shown in _configurationcontrol, or _configurationcontrol is null.
        /// _isloading suppresses the combo box change handler while it is filled in code.
        /// </summary>
        private Cube _editingcube;
        private Guid _dimensionid;
        private Guid _memberid;
        private CubedFormulaConfiguration _configurationcontrol;
        private bool _isloading;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the view for the formula of a member within the given cube.
        /// </summary>
        /// <param name="editingcube">The cube that holds the member.</param>
        /// <param name="dimensionid">The id of the dimension that holds the member.</param>
        /// <param name="memberid">The id of the member.</param>
        public MemberFormulaSettings(Cube editingcube, Guid dimensionid, Guid memberid)
        {
            InitializeComponent();
            _isloading = true;
            _editingcube = editingcube;
            _dimensionid = dimensionid;
            _memberid = memberid;
            HeaderLabel.Text = "Manage formula for member: " + EditingMember.Name;

            FormulaProvider.DisplayMember = "Name";
            FormulaProvider.ValueMember = "ID";
            FormulaProvider.DataSource = AvailableFormulaAddins();
            _isloading = false;

            if (EditingMember.Calculation != null && AddInManager.Formulas.Contains(EditingMember.Calculation.EvaluatorID))
            {
                // existing member formula
                FormulaProvider.SelectedValue = EditingMember.Calculation.EvaluatorID.ToString();
            }
            else if (AddInManager.Formulas.Count > 0)
            {
                // new formula for this member: the first evaluator, with an empty configuration
                FormulaProvider.SelectedIndex = -1;
                FormulaProvider.SelectedIndex = 0;
            }
            else
            {
                FormulaProviderDescriptionLabel.Text = "There are no formula evaluators available, please check your Add In configuration.";
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the configuration shown in the evaluator's control in the member's calculation.
        /// </summary>
        public void SaveChanges()
        {
            if (_configurationcontrol != null)
            {
                EditingMember.Calculation.EvaluatorConfiguration = _configurationcontrol.GetConfiguration();
            }
        }

        /// <summary>
        /// Removes the formula from the member once the user confirms it.
        /// </summary>
        /// <returns>True if the formula was removed; otherwise false.</returns>
        public bool ClearEvaluator()
        {
            if (MessageBox.Show("You are about to remove the formula from this member completely. Are you sure you want to do this?", "Remove formula", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The formula is replaced by an empty evaluator rather than null, as CubeMeasures does.
                EditingMember.Calculation = new FormulaEvaluator();
                FormulaConfigurationPanel.Controls.Clear();
                _configurationcontrol = null;
                return true;
            }
            return false;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Reference to the current cube, to set back in change
        /// </summary>
        public Cube EditingCube
        {
            get { return _editingcube; }
            set { _editingcube = value; }
        }

        #endregion

        #region Private Methods

        private Member EditingMember
        {
            get { return _editingcube.Dimensions[_dimensionid].Members[_memberid]; }
        }

        private DataTable AvailableFormulaAddins()
        {
            DataTable formulas = new DataTable();
            formulas.Columns.Add("Name");
            formulas.Columns.Add("Description");
            formulas.Columns.Add("ID");
            foreach (CubedFormulaDescription addin in AddInManager.Formulas)
            {
                DataRow row = formulas.NewRow();
                row["Name"] = addin.Name;
                row["Description"] = addin.Description;
                row["ID"] = addin.ID;
                formulas.Rows.Add(row);
            }
            return formulas;
        }

        #endregion

        #region Delegates / Event Handlers

        private void FormulaProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the chosen provider differs from the member's evaluator, the member gets a new
            // evaluator with an empty configuration, so the settings made for the old provider are dropped.
            if (!_isloading && FormulaProvider.SelectedValue != null && AddInManager.Formulas.Contains(new Guid(FormulaProvider.SelectedValue.ToString())))
            {
                Guid evaluatorid = new Guid(FormulaProvider.SelectedValue.ToString());
                FormulaProviderDescriptionLabel.Text = AddInManager.Formulas[evaluatorid].Description;
                FormulaConfigurationPanel.Controls.Clear();
                if (EditingMember.Calculation == null || evaluatorid != EditingMember.Calculation.EvaluatorID)
                {
                    EditingMember.Calculation = new FormulaEvaluator(evaluatorid, string.Empty, AddInManager.Formulas[evaluatorid].CurrentVersion);
                }
                _configurationcontrol = AddInManager.Formulas[evaluatorid].ConfigurationInstance;
                _configurationcontrol.SetConfiguration(EditingMember.Calculation.EvaluatorConfiguration);
                _configurationcontrol.Dock = DockStyle.Fill;
                FormulaConfigurationPanel.Controls.Add(_configurationcontrol);
            }
        }

        #endregion
    }
}
