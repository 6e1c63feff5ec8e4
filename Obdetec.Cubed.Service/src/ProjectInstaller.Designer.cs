namespace Obdetec.Cubed.Service {
    partial class ProjectInstaller {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.CubedServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.CubedServiceInstaller = new System.ServiceProcess.ServiceInstaller();

            // 
            // CubedServiceProcessInstaller
            // 
            this.CubedServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.CubedServiceProcessInstaller.Password = null;
            this.CubedServiceProcessInstaller.Username = null;

            // 
            // CubedServiceInstaller
            // 
            this.CubedServiceInstaller.Description = "Provides access via net.tcp or http for clients to interact with Cubed. Also sched" +
                "ules background consolidations and indexing.";
            this.CubedServiceInstaller.DisplayName = "Cubed Service";
            this.CubedServiceInstaller.ServiceName = "Cubed Service";
            this.CubedServiceInstaller.ServicesDependedOn = new string[] {
        "NetTcpPortSharing"};
            this.CubedServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.CubedServiceProcessInstaller,
            this.CubedServiceInstaller});

        }

        #endregion

        private System.ServiceProcess.ServiceProcessInstaller CubedServiceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller CubedServiceInstaller;
    }
}
