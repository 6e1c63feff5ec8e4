namespace Obdetec.Cubed.Designer
{
    using System;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Obdetec.Cubed.AddIns;
    using Obdetec.Cubed.Connect;
    using Obdetec.Cubed.Engine.Persistence;
    using Obdetec.Cubed.Structures;
    using Obdetec.Cubed.Utilities;

    partial class CubedDesigner
    {
        #region Event Code
        // ToolBar handlers
        // This handler is called whenever the enabled state of MeasureLinksButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // MeasureLinksButton.
        private void MeasureLinksButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonMeasureLinksButton.Enabled = this.MeasureLinksButton.Enabled;
        }
        // This handler is called whenever the enabled state of LevelsButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // LevelsButton.
        private void LevelsButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonLevelsButton.Enabled = this.LevelsButton.Enabled;
        }

        // This handler is called whenever the enabled state of AttributesButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // AttributesButton.
        private void AttributesButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonAttributesButton.Enabled = this.AttributesButton.Enabled;
        }
        // This handler is called whenever the enabled state of KPIsButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // KPIsButton.
        private void KPIsButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonKPIsButton.Enabled = this.KPIsButton.Enabled;
        }

        // This handler is called whenever the enabled state of AddMemberButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // AddMemberButton.
        private void AddMemberButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonAddMemberButton.Enabled = this.AddMemberButton.Enabled;
        }
        // This handler is called whenever the enabled state of DeleteMemberButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // DeleteMemberButton.
        private void DeleteMemberButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonRemoveMemberButton.Enabled = this.DeleteMemberButton.Enabled;
        }
        // This handler is called whenever the enabled state of MemberSettingsButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // MemberSettingsButton.
        private void MemberSettingsButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonMemberSettingsButton.Enabled = this.MemberSettingsButton.Enabled;
        }
        // This handler is called whenever the enabled state of MemberRolesButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // MemberRolesButton.
        private void MemberRolesButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonMemberRolesButton.Enabled = this.MemberRolesButton.Enabled;
        }

        // This handler is called whenever the enabled state of MemberAttributeValuesButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // MemberAttributeValuesButton.
        private void MemberAttributeValuesButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonMemberAttributeValuesButton.Enabled = this.MemberAttributeValuesButton.Enabled;
        }
        // This handler is called whenever the enabled state of MemberFormulaButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // MemberFormulaButton.
        private void MemberFormulaButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonMemberFormulasButton.Enabled = this.MemberFormulaButton.Enabled;
        }
       
        // This handler is called whenever the enabled state of AddNewQueryButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // AddNewQueryButton.
        private void AddNewQueryButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonAddQueryButton.Enabled = this.AddNewQueryButton.Enabled;
        }
        // This handler is called whenever the enabled state of RemoveCurrentQueryButton is changed.
        // This code updates the enabled state of the related Ribbon control to the state of
        // RemoveCurrentQueryButton.
        private void RemoveCurrentQueryButton_EnabledChanged(object sender, EventArgs e)
        {
            RibbonRemoveQueryButton.Enabled = this.RemoveCurrentQueryButton.Enabled;
        }
        #endregion
    }
}
