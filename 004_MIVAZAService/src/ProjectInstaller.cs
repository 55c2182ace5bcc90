/*
 * Installer found by installation tools through RunInstaller(true): it registers the process to
 * run as LocalSystem and the service as MIVAZAService with automatic start.
 */
using System.ComponentModel;
using System.ServiceProcess;
using System.Configuration.Install;

namespace MIVAZAService
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ComponentModel.IContainer components;
        private ServiceProcessInstaller schedulerServerProcessInstaller;
        private ServiceInstaller schedulerServerInstaller;

        public ProjectInstaller()
        {
            InitializeComponent();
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
        /// Username and Password stay null because LocalSystem needs no credentials, and adding
        /// both installers to Installers lets install and uninstall handle the process and the
        /// service together.
        /// </summary>
        private void InitializeComponent()
        {
            this.schedulerServerProcessInstaller = new ServiceProcessInstaller();
            this.schedulerServerInstaller = new ServiceInstaller();
            this.schedulerServerProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.schedulerServerProcessInstaller.Password = null;
            this.schedulerServerProcessInstaller.Username = null;
            this.schedulerServerInstaller.Description = "用于IISUTM的服务程序";
            this.schedulerServerInstaller.DisplayName = "MIVAZAService";
            this.schedulerServerInstaller.ServiceName = "MIVAZAService";
            this.schedulerServerInstaller.StartType = ServiceStartMode.Automatic;
            this.Installers.AddRange(new Installer[] {
                this.schedulerServerProcessInstaller,
                this.schedulerServerInstaller});
        }
    }
}
