namespace Obdetec.Cubed.Service
{
    partial class CubedService
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Timers.Timer ConsolidationScheduler;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ConsolidationScheduler = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.ConsolidationScheduler)).BeginInit();
            // 
            // ConsolidationScheduler
            // 
            this.ConsolidationScheduler.Enabled = true;
            this.ConsolidationScheduler.Interval = 60000;
            this.ConsolidationScheduler.Elapsed += new System.Timers.ElapsedEventHandler(this.ConsolidationScheduler_Elapsed);
            // 
            // CubedService
            // 
            this.ServiceName = "Cubed Service";
            ((System.ComponentModel.ISupportInitialize)(this.ConsolidationScheduler)).EndInit();

        }

        #endregion
    }
}
