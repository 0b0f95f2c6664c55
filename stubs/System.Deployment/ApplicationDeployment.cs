// Stands in for the ClickOnce API of System.Deployment.dll (System.Deployment.Application),
// which Mono ships empty. Only what Program.InstallUpdateSyncWithInfo calls. This program is
// not deployed by ClickOnce, so IsNetworkDeployed is false and the rest is never reached.
namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        public static bool IsNetworkDeployed => false;

        public static ApplicationDeployment CurrentDeployment =>
            throw new InvalidOperationException("Not deployed by ClickOnce.");

        public UpdateCheckInfo CheckForDetailedUpdate() => new UpdateCheckInfo();

        public bool Update() => false;
    }

    public class UpdateCheckInfo
    {
        internal UpdateCheckInfo() { }

        public bool UpdateAvailable => false;

        public bool IsUpdateRequired => false;
    }
}
