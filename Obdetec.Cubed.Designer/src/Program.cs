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
			// The designer's server calls are synchronous; under Mono the HTTP client resumes its
			// reads on the caller's context, which a waiting UI thread would never run.
			WindowsFormsSynchronizationContext.AutoInstall = false;
			ElegantRibbonLicenseManager.RegisterRibbon(typeof(CubedDesigner));
			Application.Run(new CubedDesigner());
		}
	}
}
