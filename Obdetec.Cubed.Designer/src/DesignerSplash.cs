using System.Windows.Forms;
using System.Drawing;
using Obdetec.Cubed.Utilities;

namespace Obdetec.Cubed.Designer
{
	/// <summary>
	/// Base splash screen.
	/// </summary>
	public class DesignerSplash : System.Windows.Forms.Form
	{
		#region Private Variables
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Its placeholder is replaced in the constructor by the product name, release header,
		/// release details and the version in parentheses.
		/// </summary>
		private Ascend.Windows.Forms.GradientCaption HeaderCaption;
		private Ascend.Windows.Forms.GradientAnimation HeaderAnimation;
		/// <summary>
		/// Anchored top-right at x 482 with width 33, so it ends at 515, the form's right edge,
		/// over the caption.
		/// </summary>
		private System.Windows.Forms.PictureBox LogoPicture;
		private Ascend.Windows.Forms.GradientPanel FooterPanel;
		private Ascend.Windows.Forms.GradientAnimation FooterAnimation;
		private System.Windows.Forms.Label CopyrightHeader;
		private System.Windows.Forms.Label CopyrightFooter;
		/// <summary>
		/// Docked Fill, it takes what the docked strips leave: 328 height minus 33 caption, 10 and
		/// 10 animations and 40 footer gives 235.
		/// </summary>
		private Ascend.Windows.Forms.GradientPanel MainPanel;
		private System.Windows.Forms.PictureBox CubedLogo;
		/// <summary>
		/// These labels keep the text set in InitializeComponent; nothing else changes it.
		/// </summary>
		private System.Windows.Forms.Label FirstIntroLabel;
		private System.Windows.Forms.Label SecondIntroLabel;
		private System.Windows.Forms.Label HeaderInfoLabel;
		private System.Windows.Forms.Label OtherCredit;
		private System.Windows.Forms.Label AscendCredit;
		private System.Windows.Forms.Label IconCredit;
		private System.Windows.Forms.PictureBox MireRioLogo;
		#endregion Private Variables

		#region Constructors/Dispose
		/// <summary>
		/// Initialize the designer splash and automatically update release information in the dialog.
		/// </summary>
		public DesignerSplash()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Set System Information banner
			HeaderCaption.Text = "Cubed™ Designer " + Information.ReleaseHeader + " " + Information.ReleaseDetails + " (" + Information.TrueVersion + ")";
			//Get extended information
			CopyrightHeader.Text = Information.CopyrightHeader;
			// These assignments must follow InitializeComponent, which creates the labels and
			// fills them with bracketed placeholder text; run earlier, they would hit null fields
			// or be overwritten.
			CopyrightFooter.Text = Information.CopyrightFooter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Dispose(false) comes from the finalizer, where other managed objects must not be
			// touched.
			if( disposing )
			{
				// InitializeComponent never assigns this field, so without the check Dispose would
				// throw.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call disposes the child controls and the window handle, so it must always
			// run.
			base.Dispose( disposing );
		}
		#endregion Constructors/Dispose

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Obdetec.Cubed.Designer.DesignerSplash));
			this.HeaderCaption = new Ascend.Windows.Forms.GradientCaption();
			this.HeaderAnimation = new Ascend.Windows.Forms.GradientAnimation();
			this.LogoPicture = new System.Windows.Forms.PictureBox();
			this.FooterPanel = new Ascend.Windows.Forms.GradientPanel();
			this.MireRioLogo = new System.Windows.Forms.PictureBox();
			this.CopyrightFooter = new System.Windows.Forms.Label();
			this.CopyrightHeader = new System.Windows.Forms.Label();
			this.FooterAnimation = new Ascend.Windows.Forms.GradientAnimation();
			this.MainPanel = new Ascend.Windows.Forms.GradientPanel();
			this.IconCredit = new System.Windows.Forms.Label();
			this.OtherCredit = new System.Windows.Forms.Label();
			this.AscendCredit = new System.Windows.Forms.Label();
			this.HeaderInfoLabel = new System.Windows.Forms.Label();
			this.SecondIntroLabel = new System.Windows.Forms.Label();
			this.FirstIntroLabel = new System.Windows.Forms.Label();
			this.CubedLogo = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.LogoPicture)).BeginInit();
			this.FooterPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MireRioLogo)).BeginInit();
			this.MainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CubedLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderCaption
			// 
			this.HeaderCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderCaption.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
			this.HeaderCaption.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.HeaderCaption.GradientHighColor = System.Drawing.Color.SteelBlue;
			this.HeaderCaption.GradientLowColor = System.Drawing.Color.CornflowerBlue;
			this.HeaderCaption.Location = new System.Drawing.Point(0, 0);
			this.HeaderCaption.Name = "HeaderCaption";
			this.HeaderCaption.Size = new System.Drawing.Size(515, 33);
			this.HeaderCaption.TabIndex = 0;
			this.HeaderCaption.Text = "[Header]";
			// 
			// HeaderAnimation
			// 
			this.HeaderAnimation.AllowDrop = true;
			this.HeaderAnimation.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.HeaderAnimation.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderAnimation.Location = new System.Drawing.Point(0, 33);
			this.HeaderAnimation.Name = "HeaderAnimation";
			this.HeaderAnimation.Size = new System.Drawing.Size(515, 10);
			this.HeaderAnimation.TabIndex = 1;
			this.HeaderAnimation.TabStop = false;
			// 
			// LogoPicture
			// 
			this.LogoPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LogoPicture.Image = global::Obdetec.Cubed.Designer.Properties.Resources.CubedDesigner_32;
			this.LogoPicture.Location = new System.Drawing.Point(482, 0);
			this.LogoPicture.Name = "LogoPicture";
			this.LogoPicture.Size = new System.Drawing.Size(33, 33);
			this.LogoPicture.TabIndex = 2;
			this.LogoPicture.TabStop = false;
			// 
			// FooterPanel
			// 
			this.FooterPanel.Controls.Add(this.MireRioLogo);
			this.FooterPanel.Controls.Add(this.CopyrightFooter);
			this.FooterPanel.Controls.Add(this.CopyrightHeader);
			this.FooterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.FooterPanel.Font = new System.Drawing.Font("Calibri", 9F);
			this.FooterPanel.GradientHighColor = System.Drawing.Color.SteelBlue;
			this.FooterPanel.Location = new System.Drawing.Point(0, 288);
			this.FooterPanel.Name = "FooterPanel";
			this.FooterPanel.Size = new System.Drawing.Size(515, 40);
			this.FooterPanel.TabIndex = 3;
			// 
			// MireRioLogo
			// 
			this.MireRioLogo.Image = global::Obdetec.Cubed.Designer.Properties.Resources.ObdetecSoftwareLogoDarkGrey32;
			this.MireRioLogo.Location = new System.Drawing.Point(480, 4);
			this.MireRioLogo.Name = "MireRioLogo";
			this.MireRioLogo.Size = new System.Drawing.Size(32, 32);
			this.MireRioLogo.TabIndex = 2;
			this.MireRioLogo.TabStop = false;
			// 
			// CopyrightFooter
			// 
			this.CopyrightFooter.AutoSize = true;
			this.CopyrightFooter.Location = new System.Drawing.Point(3, 21);
			this.CopyrightFooter.Name = "CopyrightFooter";
			this.CopyrightFooter.Size = new System.Drawing.Size(100, 14);
			this.CopyrightFooter.TabIndex = 1;
			this.CopyrightFooter.Text = "[CopyrightFooter]";
			// 
			// CopyrightHeader
			// 
			this.CopyrightHeader.AutoSize = true;
			this.CopyrightHeader.Location = new System.Drawing.Point(3, 5);
			this.CopyrightHeader.Name = "CopyrightHeader";
			this.CopyrightHeader.Size = new System.Drawing.Size(105, 14);
			this.CopyrightHeader.TabIndex = 0;
			this.CopyrightHeader.Text = "[CopyrightHeader]";
			// 
			// FooterAnimation
			// 
			this.FooterAnimation.AllowDrop = true;
			this.FooterAnimation.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.FooterAnimation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.FooterAnimation.Location = new System.Drawing.Point(0, 278);
			this.FooterAnimation.Name = "FooterAnimation";
			this.FooterAnimation.Size = new System.Drawing.Size(515, 10);
			this.FooterAnimation.TabIndex = 4;
			this.FooterAnimation.TabStop = false;
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.IconCredit);
			this.MainPanel.Controls.Add(this.OtherCredit);
			this.MainPanel.Controls.Add(this.AscendCredit);
			this.MainPanel.Controls.Add(this.HeaderInfoLabel);
			this.MainPanel.Controls.Add(this.SecondIntroLabel);
			this.MainPanel.Controls.Add(this.FirstIntroLabel);
			this.MainPanel.Controls.Add(this.CubedLogo);
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MainPanel.GradientHighColor = System.Drawing.Color.MediumSlateBlue;
			this.MainPanel.GradientLowColor = System.Drawing.Color.Violet;
			this.MainPanel.Location = new System.Drawing.Point(0, 43);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(515, 235);
			this.MainPanel.TabIndex = 5;
			// 
			// IconCredit
			// 
			this.IconCredit.ForeColor = System.Drawing.Color.Linen;
			this.IconCredit.Location = new System.Drawing.Point(77, 148);
			this.IconCredit.Name = "IconCredit";
			this.IconCredit.Size = new System.Drawing.Size(435, 32);
			this.IconCredit.TabIndex = 6;
			this.IconCredit.Text = "Contains icons and artwork copyright by Alex Rowan, licensed under the GNU Les" + "ser Public License. Visit http://www.iconartist.example for details.";
			// 
			// OtherCredit
			// 
			this.OtherCredit.ForeColor = System.Drawing.Color.Linen;
			this.OtherCredit.Location = new System.Drawing.Point(77, 213);
			this.OtherCredit.Name = "OtherCredit";
			this.OtherCredit.Size = new System.Drawing.Size(426, 19);
			this.OtherCredit.TabIndex = 5;
			this.OtherCredit.Text = "Any other software used by Cubed is Copyright to their respective owners.";
			// 
			// AscendCredit
			// 
			this.AscendCredit.ForeColor = System.Drawing.Color.Linen;
			this.AscendCredit.Location = new System.Drawing.Point(77, 114);
			this.AscendCredit.Name = "AscendCredit";
			this.AscendCredit.Size = new System.Drawing.Size(435, 39);
			this.AscendCredit.TabIndex = 4;
			this.AscendCredit.Text = "Contains portions of the Ascend.NET controls suite, licensed under the Shared Sou" + "rce License. For details visit http://www.codeplex.com/ASCENDNET";
			// 
			// HeaderInfoLabel
			// 
			this.HeaderInfoLabel.AutoSize = true;
			this.HeaderInfoLabel.Font = new System.Drawing.Font("Calibri", 11F, System.Drawing.FontStyle.Bold);
			this.HeaderInfoLabel.ForeColor = System.Drawing.Color.Gold;
			this.HeaderInfoLabel.Location = new System.Drawing.Point(77, 6);
			this.HeaderInfoLabel.Name = "HeaderInfoLabel";
			this.HeaderInfoLabel.Size = new System.Drawing.Size(216, 18);
			this.HeaderInfoLabel.TabIndex = 3;
			this.HeaderInfoLabel.Text = "Part of the Cubed™ Analysis Suite";
			// 
			// SecondIntroLabel
			// 
			this.SecondIntroLabel.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SecondIntroLabel.ForeColor = System.Drawing.Color.Linen;
			this.SecondIntroLabel.Location = new System.Drawing.Point(77, 62);
			this.SecondIntroLabel.Name = "SecondIntroLabel";
			this.SecondIntroLabel.Size = new System.Drawing.Size(426, 52);
			this.SecondIntroLabel.TabIndex = 2;
			this.SecondIntroLabel.Text = "If you are using this software in any form of commercial environment, you must o" + "btain a license from http://www.northwindlabs.example. In 100% non-commercial envir" + "onments the GNU Public License applies.";
			// 
			// FirstIntroLabel
			// 
			this.FirstIntroLabel.ForeColor = System.Drawing.Color.Linen;
			this.FirstIntroLabel.Location = new System.Drawing.Point(77, 24);
			this.FirstIntroLabel.Name = "FirstIntroLabel";
			this.FirstIntroLabel.Size = new System.Drawing.Size(426, 33);
			this.FirstIntroLabel.TabIndex = 1;
			this.FirstIntroLabel.Text = "Created by Jordan Ellis, Northwind Labs and other contributors. This software " +
				"is copyright and subject to a dual licensing agreement. ";
			// 
			// CubedLogo
			// 
			this.CubedLogo.Image = global::Obdetec.Cubed.Designer.Properties.Resources.Cubed_64;
			this.CubedLogo.Location = new System.Drawing.Point(6, 6);
			this.CubedLogo.Name = "CubedLogo";
			this.CubedLogo.Size = new System.Drawing.Size(65, 65);
			this.CubedLogo.TabIndex = 0;
			this.CubedLogo.TabStop = false;
			// 
			// DesignerSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(515, 328);
			this.ControlBox = false;
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.FooterAnimation);
			this.Controls.Add(this.FooterPanel);
			this.Controls.Add(this.LogoPicture);
			this.Controls.Add(this.HeaderAnimation);
			this.Controls.Add(this.HeaderCaption);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "DesignerSplash";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DesignerSplash";
			((System.ComponentModel.ISupportInitialize)(this.LogoPicture)).EndInit();
			this.FooterPanel.ResumeLayout(false);
			this.FooterPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MireRioLogo)).EndInit();
			this.MainPanel.ResumeLayout(false);
			this.MainPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CubedLogo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
