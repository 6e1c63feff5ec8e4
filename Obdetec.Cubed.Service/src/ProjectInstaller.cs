/*
 * Lets install tooling register Cubed as an automatic LocalSystem Windows service.
 */
using System.Configuration.Install;

namespace Obdetec.Cubed.Service
{
    [System.ComponentModel.RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            // Must run first, so Installers holds both installers before installation.
            InitializeComponent();
        }
    }
}
