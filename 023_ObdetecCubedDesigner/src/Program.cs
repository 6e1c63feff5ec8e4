using System;
using System.Windows.Forms;
using Obdetec.UI.ElegantRibbon;

namespace Obdetec.Cubed.Designer
{
	/// <summary>
	/// Starts the designer: registers the ribbon for the main window and runs it.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			ElegantRibbonLicenseManager.RegisterRibbon(typeof(CubedDesigner));
			Application.Run(new CubedDesigner());
		}
	}
}
