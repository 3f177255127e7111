/*
 * Checks and starts Windows services through System.ServiceProcess, mainly the MariaDB_Bralador
 * service. MariaDBIsRunning reads that service's status and leaves a Spanish message in Error for
 * each non-running state it recognizes. ExistsService scans every installed service for an exact
 * name match. The two static start methods ask the service control manager to start a service,
 * then block until it reports Running or the timeout expires, and they return false on failure
 * instead of throwing.
 */
using System.ServiceProcess;
using DUtils.LoggerD;

namespace DUtils.MariaDB
{
    public class MariaDbService
    {
        public string Error { set; get; }


        /// <summary>
        /// Statuses with no case below, such as ContinuePending and PausePending, return false
        /// without setting Error, so Error may still hold a message from an earlier call.
        /// </summary>
        public bool MariaDBIsRunning()
        {
            // Throws InvalidOperationException when the "MariaDB_Bralador" service is not
            // installed.
            using (ServiceController controller = new ServiceController("MariaDB_Bralador"))
            switch (controller.Status)
            {
                case ServiceControllerStatus.Running:
                    return true;
                case ServiceControllerStatus.Stopped:
                    Error = "Servicio detenido";
                    return false;
                case ServiceControllerStatus.Paused:
                    Error = "Servicio pausado";
                    return false;
                case ServiceControllerStatus.StopPending:
                    Error = "Servicio pendiente de detener";
                    return false;
                case ServiceControllerStatus.StartPending:
                    Error = "Servicio pendiente de iniciar";
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The match is on ServiceName, not DisplayName, and == is ordinal and case-sensitive, so
        /// "mariadb_bralador" would not match "MariaDB_Bralador".
        /// </summary>
        public bool ExistsService(string servicename)
        {
            ServiceController[] c = ServiceController.GetServices();
            foreach (ServiceController controller in c)
            {
                if (controller.ServiceName == servicename)
                {
                    return true;
                }
            }
            return false;
        }
        public static bool StartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                System.TimeSpan timeout = System.TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // Start throws InvalidOperationException when the service is already running or
                // cannot be started, and WaitForStatus throws once the timeout passes. Either
                // exception lands in the catch and yields false. Example: timeoutMilliseconds
                // 30000 waits up to 30 seconds.
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                if (service.Status == ServiceControllerStatus.Running)
                {
                    return true;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool StartService2(string servicename, int timeoutMilliseconds)
        {
            ServiceController[] controllers = ServiceController.GetServices();
            // Lacking administrator rights only logs a warning. The start is still attempted, and
            // any resulting exception is handled below.
            if (!DUtils.SystemD.Role.IsAdministrator())
            {
                SimpleLogger.Warning("No es administrador");
            }

            foreach (var controller in controllers)
            {
                if (controller.ServiceName == servicename)
                {
                    try
                    {
                        controller.Start();
                        // A service that has not reached Running within the timeout throws, and
                        // false is returned.
                        controller.WaitForStatus(ServiceControllerStatus.Running, System.TimeSpan.FromMilliseconds(timeoutMilliseconds));
                        return controller.Status == ServiceControllerStatus.Running;
                    }
                    catch (System.Exception ex)
                    {
                        SimpleLogger.Error(ex.Message);
                        if (ex.InnerException != null) SimpleLogger.Error(ex.InnerException.Message);
                        return false;
                    }
                }
            }
            // Reached only when no installed service has that exact name.
            return false;
        }
    }
}
