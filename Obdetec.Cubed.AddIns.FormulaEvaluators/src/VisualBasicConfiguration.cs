/*
 * Provides the editing screen for VB.NET formula source: a Windows Forms control showing help
 * labels for the special functions and a rich text box bound to _properties.Source. Changes flow
 * both ways: UpdateScreen copies the stored source into the box, and the TextChanged handler
 * copies edits back. The screenupdating flag stops that handler from echoing programmatic updates.
 * Each constructor must run InitializeComponent before UpdateScreen, because the box does not
 * exist until then.
 */
namespace Obdetec.Cubed.AddIns.FormulaEvaluators
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Obdetec.Cubed.AddIns;
    using Obdetec.Cubed.AddIns.Functions;
    using Obdetec.Cubed.Structures;
    using Obdetec.Cubed.Utilities;
    using Obdetec.Cubed.Engine.Persistence;
    using System.Xml.Serialization;
    using System.Xml;
    using Obdetec.Cubed.Utilities.Logging;
    using Microsoft.VisualBasic;
    using System.CodeDom.Compiler;

    [XmlRoot("VisualBasicConfiguration")]
	public class VisualBasicConfiguration : CubedFormulaConfiguration
	{
		/// <summary>
		/// Starts true so the placeholder text set in InitializeComponent is not written into
		/// _properties before UpdateScreen replaces it.
		/// </summary>
		private bool screenupdating = true;

		private IContainer components;
		private Label HeaderLabel;
		private Label HeaderVersionLabel;
		private Label HeaderAddInCopyright;
		private GroupBox SettingsBox;
		private Label HintLabel;
		private Label LargeHeaderLabel;
		private Label PreviousMemberDescription;
		private Label PreviousMemberLabel;
		private Label SpecialFunctionsLabelHeader;
		private Label NextMemberDescription;
		private Label NextMemberLabel;
		private Label ChildrenDescription;
		private Label ChildrenLabel;
		private Label ParentDescription;
		private Label ParentLabel;
		private Label MemberDescription;
		private Label MemberLabel;
		private Label MeasureDescription;
		private Label MeasureLabel;
		private Label SpecificMemberDescription;
		private Label SpecificMemberLabel;
		private Label SpecificMeasureDescription;
		private Label SpecificMeasureLabel;
		private Label SourceLabel;
		private RichTextBox Source;

		private VisualBasicProperties _properties;

		public VisualBasicConfiguration()
		{
			InitializeComponent();
			_properties = new VisualBasicProperties();
			this.InitialiseProperties(string.Empty, 1);
			this.UpdateScreen();
		}

		public VisualBasicConfiguration(string configurationxml, double configurationversion)
		{
			InitializeComponent();
			_properties = new VisualBasicProperties();
			this.InitialiseProperties(configurationxml, configurationversion);
			this.UpdateScreen();
		}

		/// <summary>
		/// The flag is raised around the assignment because setting Text raises TextChanged.
		/// </summary>
		private void UpdateScreen()
		{
			screenupdating = true;

			this.Source.Text = _properties.Source;

			screenupdating = false;
		}

		[XmlElement("ID")]
		public override System.Guid ID
		{
			get { return new Guid("a676ea46-692e-4892-acf1-ae2acc812e07"); }
		}

		[XmlElement("Name")]
		public override string AddInName
		{
			get { return "VB.NET 2.0"; }
		}

		[XmlElement("CurrentVersion")]
		public override double CurrentVersion
		{
			get { return 1; }
		}

		public VisualBasicProperties Properties
		{
			get { return _properties; }
			set { _properties = value; }
		}

		/// <summary>
		/// Unlike the evaluator, a non-empty string also refreshes the editor; an empty one returns
		/// false and changes nothing.
		/// </summary>
		public override bool WriteConfiguration(string configurationstring)
		{
			if (configurationstring.Length > 0)
			{
				_properties.Source = configurationstring;
				this.UpdateScreen();
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Returns just the source, the same form WriteConfiguration accepts, so the two
		/// round-trip.
		/// </summary>
		public override string ReadConfiguration()
		{
			return _properties.Source;
		}

		public override string UpdateConfiguration(string currentconfiguration, double configurationversion)
		{
			return currentconfiguration;
		}

		/// <summary>
		/// Only user edits arrive here with the flag false, so the stored source follows every
		/// keystroke.
		/// </summary>
		private void Source_TextChanged(object sender, EventArgs e)
		{
			if (!screenupdating)
			{
				_properties.Source = this.Source.Text;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the header, the special-function help and the source box, and subscribes
		/// Source_TextChanged.
		/// </summary>
		private void InitializeComponent()
		{
			this.HeaderLabel = new Label();
			this.HeaderVersionLabel = new Label();
			this.HeaderAddInCopyright = new Label();
			this.SettingsBox = new GroupBox();
			this.SourceLabel = new Label();
			this.SpecificMeasureDescription = new Label();
			this.SpecificMeasureLabel = new Label();
			this.MeasureDescription = new Label();
			this.MeasureLabel = new Label();
			this.SpecificMemberDescription = new Label();
			this.SpecificMemberLabel = new Label();
			this.MemberDescription = new Label();
			this.MemberLabel = new Label();
			this.ChildrenDescription = new Label();
			this.ChildrenLabel = new Label();
			this.ParentDescription = new Label();
			this.ParentLabel = new Label();
			this.NextMemberDescription = new Label();
			this.NextMemberLabel = new Label();
			this.PreviousMemberDescription = new Label();
			this.PreviousMemberLabel = new Label();
			this.SpecialFunctionsLabelHeader = new Label();
			this.HintLabel = new Label();
			this.LargeHeaderLabel = new Label();
			this.Source = new RichTextBox();
			this.SettingsBox.SuspendLayout();
			this.SuspendLayout();
			//
			// HeaderLabel
			//
			this.HeaderLabel.AutoSize = true;
			this.HeaderLabel.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.HeaderLabel.Location = new Point(6, 36);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new Size(272, 18);
			this.HeaderLabel.TabIndex = 1;
			this.HeaderLabel.Text = "VB.NET 2.0 Formula Evaluator";
			//
			// HeaderVersionLabel
			//
			this.HeaderVersionLabel.AutoSize = true;
			this.HeaderVersionLabel.Font = new Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.HeaderVersionLabel.Location = new Point(9, 54);
			this.HeaderVersionLabel.Name = "HeaderVersionLabel";
			this.HeaderVersionLabel.Size = new Size(90, 16);
			this.HeaderVersionLabel.TabIndex = 2;
			this.HeaderVersionLabel.Text = "Version 1.0";
			//
			// HeaderAddInCopyright
			//
			this.HeaderAddInCopyright.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.HeaderAddInCopyright.Location = new Point(322, 36);
			this.HeaderAddInCopyright.Name = "HeaderAddInCopyright";
			this.HeaderAddInCopyright.Size = new Size(345, 40);
			this.HeaderAddInCopyright.TabIndex = 4;
			this.HeaderAddInCopyright.Text = "This Add In Copyright © 2007 Obdetec Software and Alex Sample, All Rights Reserved";
			//
			// SettingsBox
			//
			this.SettingsBox.Controls.Add(this.Source);
			this.SettingsBox.Controls.Add(this.SourceLabel);
			this.SettingsBox.Controls.Add(this.SpecificMeasureDescription);
			this.SettingsBox.Controls.Add(this.SpecificMeasureLabel);
			this.SettingsBox.Controls.Add(this.MeasureDescription);
			this.SettingsBox.Controls.Add(this.MeasureLabel);
			this.SettingsBox.Controls.Add(this.SpecificMemberDescription);
			this.SettingsBox.Controls.Add(this.SpecificMemberLabel);
			this.SettingsBox.Controls.Add(this.MemberDescription);
			this.SettingsBox.Controls.Add(this.MemberLabel);
			this.SettingsBox.Controls.Add(this.ChildrenDescription);
			this.SettingsBox.Controls.Add(this.ChildrenLabel);
			this.SettingsBox.Controls.Add(this.ParentDescription);
			this.SettingsBox.Controls.Add(this.ParentLabel);
			this.SettingsBox.Controls.Add(this.NextMemberDescription);
			this.SettingsBox.Controls.Add(this.NextMemberLabel);
			this.SettingsBox.Controls.Add(this.PreviousMemberDescription);
			this.SettingsBox.Controls.Add(this.PreviousMemberLabel);
			this.SettingsBox.Controls.Add(this.SpecialFunctionsLabelHeader);
			this.SettingsBox.Controls.Add(this.HintLabel);
			this.SettingsBox.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.SettingsBox.Location = new Point(3, 73);
			this.SettingsBox.Name = "SettingsBox";
			this.SettingsBox.Size = new Size(670, 451);
			this.SettingsBox.TabIndex = 5;
			this.SettingsBox.TabStop = false;
			this.SettingsBox.Text = "Settings";
			//
			// SourceLabel
			//
			this.SourceLabel.AutoSize = true;
			this.SourceLabel.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.SourceLabel.Location = new Point(6, 176);
			this.SourceLabel.Name = "SourceLabel";
			this.SourceLabel.Size = new Size(92, 13);
			this.SourceLabel.TabIndex = 34;
			this.SourceLabel.Text = "Source Code:";
			//
			// SpecificMeasureDescription
			//
			this.SpecificMeasureDescription.AutoSize = true;
			this.SpecificMeasureDescription.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.SpecificMeasureDescription.ForeColor = SystemColors.ControlText;
			this.SpecificMeasureDescription.Location = new Point(117, 160);
			this.SpecificMeasureDescription.Name = "SpecificMeasureDescription";
			this.SpecificMeasureDescription.Size = new Size(503, 13);
			this.SpecificMeasureDescription.TabIndex = 33;
			this.SpecificMeasureDescription.Text = "Returns the value of the measure with the name specified (measure evaluations only).";
			//
			// SpecificMeasureLabel
			//
			this.SpecificMeasureLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.SpecificMeasureLabel.ForeColor = Color.Firebrick;
			this.SpecificMeasureLabel.Location = new Point(6, 160);
			this.SpecificMeasureLabel.Name = "SpecificMeasureLabel";
			this.SpecificMeasureLabel.Size = new Size(117, 16);
			this.SpecificMeasureLabel.TabIndex = 32;
			this.SpecificMeasureLabel.Text = "Measure(\"Name\")";
			//
			// MeasureDescription
			//
			this.MeasureDescription.AutoSize = true;
			this.MeasureDescription.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.MeasureDescription.ForeColor = SystemColors.ControlText;
			this.MeasureDescription.Location = new Point(117, 144);
			this.MeasureDescription.Name = "MeasureDescription";
			this.MeasureDescription.Size = new Size(406, 13);
			this.MeasureDescription.TabIndex = 31;
			this.MeasureDescription.Text = "Returns the measures aggregated value  (measure evaluations only).";
			//
			// MeasureLabel
			//
			this.MeasureLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.MeasureLabel.ForeColor = Color.Firebrick;
			this.MeasureLabel.Location = new Point(6, 144);
			this.MeasureLabel.Name = "MeasureLabel";
			this.MeasureLabel.Size = new Size(117, 16);
			this.MeasureLabel.TabIndex = 30;
			this.MeasureLabel.Text = "Measure()";
			//
			// SpecificMemberDescription
			//
			this.SpecificMemberDescription.AutoSize = true;
			this.SpecificMemberDescription.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.SpecificMemberDescription.ForeColor = SystemColors.ControlText;
			this.SpecificMemberDescription.Location = new Point(117, 128);
			this.SpecificMemberDescription.Name = "label1";
			this.SpecificMemberDescription.Size = new Size(499, 13);
			this.SpecificMemberDescription.TabIndex = 29;
			this.SpecificMemberDescription.Text = "Returns the value of the member with the name specified (member evaluations only).";
			//
			// SpecificMemberLabel
			//
			this.SpecificMemberLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.SpecificMemberLabel.ForeColor = Color.Firebrick;
			this.SpecificMemberLabel.Location = new Point(6, 128);
			this.SpecificMemberLabel.Name = "SpecificMemberLabel";
			this.SpecificMemberLabel.Size = new Size(117, 16);
			this.SpecificMemberLabel.TabIndex = 28;
			this.SpecificMemberLabel.Text = "Member(\"Name\")";
			//
			// MemberDescription
			//
			this.MemberDescription.AutoSize = true;
			this.MemberDescription.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.MemberDescription.ForeColor = SystemColors.ControlText;
			this.MemberDescription.Location = new Point(117, 112);
			this.MemberDescription.Name = "MemberDescription";
			this.MemberDescription.Size = new Size(398, 13);
			this.MemberDescription.TabIndex = 27;
			this.MemberDescription.Text = "Returns the members aggregated value (member evaluations only).";
			//
			// MemberLabel
			//
			this.MemberLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.MemberLabel.ForeColor = Color.Firebrick;
			this.MemberLabel.Location = new Point(6, 112);
			this.MemberLabel.Name = "MemberLabel";
			this.MemberLabel.Size = new Size(117, 16);
			this.MemberLabel.TabIndex = 26;
			this.MemberLabel.Text = "Member()";
			//
			// ChildrenDescription
			//
			this.ChildrenDescription.AutoSize = true;
			this.ChildrenDescription.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.ChildrenDescription.ForeColor = SystemColors.ControlText;
			this.ChildrenDescription.Location = new Point(117, 96);
			this.ChildrenDescription.Name = "ChildrenDescription";
			this.ChildrenDescription.Size = new Size(488, 13);
			this.ChildrenDescription.TabIndex = 25;
			this.ChildrenDescription.Text = "Returns the total of all of the members childrens values (member evaluations only).";
			//
			// ChildrenLabel
			//
			this.ChildrenLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ChildrenLabel.ForeColor = Color.Firebrick;
			this.ChildrenLabel.Location = new Point(6, 96);
			this.ChildrenLabel.Name = "ChildrenLabel";
			this.ChildrenLabel.Size = new Size(117, 16);
			this.ChildrenLabel.TabIndex = 24;
			this.ChildrenLabel.Text = "Children()";
			//
			// ParentDescription
			//
			this.ParentDescription.AutoSize = true;
			this.ParentDescription.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.ParentDescription.ForeColor = SystemColors.ControlText;
			this.ParentDescription.Location = new Point(117, 80);
			this.ParentDescription.Name = "ParentDescription";
			this.ParentDescription.Size = new Size(376, 13);
			this.ParentDescription.TabIndex = 23;
			this.ParentDescription.Text = "Returns the members parents value (member evaluations only).";
			//
			// ParentLabel
			//
			this.ParentLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.ParentLabel.ForeColor = Color.Firebrick;
			this.ParentLabel.Location = new Point(6, 80);
			this.ParentLabel.Name = "ParentLabel";
			this.ParentLabel.Size = new Size(117, 16);
			this.ParentLabel.TabIndex = 22;
			this.ParentLabel.Text = "Parent()";
			//
			// NextMemberDescription
			//
			this.NextMemberDescription.AutoSize = true;
			this.NextMemberDescription.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.NextMemberDescription.ForeColor = SystemColors.ControlText;
			this.NextMemberDescription.Location = new Point(117, 64);
			this.NextMemberDescription.Name = "NextMemberDescription";
			this.NextMemberDescription.Size = new Size(456, 13);
			this.NextMemberDescription.TabIndex = 21;
			this.NextMemberDescription.Text = "Returns the next members value in the dimension (member evaluations only).";
			//
			// NextMemberLabel
			//
			this.NextMemberLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.NextMemberLabel.ForeColor = Color.Firebrick;
			this.NextMemberLabel.Location = new Point(6, 64);
			this.NextMemberLabel.Name = "NextMemberLabel";
			this.NextMemberLabel.Size = new Size(117, 16);
			this.NextMemberLabel.TabIndex = 20;
			this.NextMemberLabel.Text = "NextMember()";
			//
			// PreviousMemberDescription
			//
			this.PreviousMemberDescription.AutoSize = true;
			this.PreviousMemberDescription.Font = new Font("Verdana", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
			this.PreviousMemberDescription.ForeColor = SystemColors.ControlText;
			this.PreviousMemberDescription.Location = new Point(117, 48);
			this.PreviousMemberDescription.Name = "PreviousMemberDescription";
			this.PreviousMemberDescription.Size = new Size(480, 13);
			this.PreviousMemberDescription.TabIndex = 19;
			this.PreviousMemberDescription.Text = "Returns the previous members value in the dimension (member evaluations only).";
			//
			// PreviousMemberLabel
			//
			this.PreviousMemberLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.PreviousMemberLabel.ForeColor = Color.Firebrick;
			this.PreviousMemberLabel.Location = new Point(6, 48);
			this.PreviousMemberLabel.Name = "PreviousMemberLabel";
			this.PreviousMemberLabel.Size = new Size(117, 16);
			this.PreviousMemberLabel.TabIndex = 18;
			this.PreviousMemberLabel.Text = "PreviousMember()";
			//
			// SpecialFunctionsLabelHeader
			//
			this.SpecialFunctionsLabelHeader.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.SpecialFunctionsLabelHeader.ForeColor = Color.Firebrick;
			this.SpecialFunctionsLabelHeader.Location = new Point(6, 32);
			this.SpecialFunctionsLabelHeader.Name = "SpecialFunctionsLabelHeader";
			this.SpecialFunctionsLabelHeader.Size = new Size(658, 16);
			this.SpecialFunctionsLabelHeader.TabIndex = 17;
			this.SpecialFunctionsLabelHeader.Text = "Note: you can also use the following \"special functions\" to return values for your formula:";
			//
			// HintLabel
			//
			this.HintLabel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.HintLabel.Location = new Point(6, 17);
			this.HintLabel.Name = "HintLabel";
			this.HintLabel.Size = new Size(658, 16);
			this.HintLabel.TabIndex = 16;
			this.HintLabel.Text = "Please type the VB code of your formula here. Your formula should modify a value called \"_value\".";
			//
			// LargeHeaderLabel
			//
			this.LargeHeaderLabel.AutoSize = true;
			this.LargeHeaderLabel.Font = new Font("Verdana", 21.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.LargeHeaderLabel.ForeColor = Color.IndianRed;
			this.LargeHeaderLabel.Location = new Point(3, 1);
			this.LargeHeaderLabel.Name = "LargeHeaderLabel";
			this.LargeHeaderLabel.Size = new Size(209, 35);
			this.LargeHeaderLabel.TabIndex = 6;
			this.LargeHeaderLabel.Text = "Visual Basic";
			//
			// Source
			//
			this.Source.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.Source.BorderStyle = BorderStyle.FixedSingle;
			this.Source.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Source.Location = new Point(6, 192);
			this.Source.Name = "Source";
			this.Source.Size = new Size(658, 253);
			this.Source.TabIndex = 35;
			this.Source.Text = "_value = 0;";
			this.Source.TextChanged += new EventHandler(this.Source_TextChanged);
			//
			// VisualBasicConfiguration
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.LargeHeaderLabel);
			this.Controls.Add(this.SettingsBox);
			this.Controls.Add(this.HeaderAddInCopyright);
			this.Controls.Add(this.HeaderVersionLabel);
			this.Controls.Add(this.HeaderLabel);
			this.Name = "VisualBasicConfiguration";
			this.Size = new Size(680, 529);
			this.SettingsBox.ResumeLayout(false);
			this.SettingsBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
