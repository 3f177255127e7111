/*
 * Describes a Windows service to set up: display name, service name, executable path, boot flag
 * and whether to start it, with Disabled and not started as defaults. ToString renders these
 * fields in Spanish and shows the flag by its enum member name.
 */
using DUtils.Utils;

namespace DUtils.Models
{
    public class Service
    {
        public string Name { set; get; }
        public string DisplayName { set; get; }
        public ServiceBootFlag ServiceBootFlag { set; get; }
        public string ServiceExePath { set; get; }
        public bool Start { set; get; }

        public Service(string displayName, string name, string path, ServiceBootFlag flag = ServiceBootFlag.Disabled, bool run = false)
        {
            DisplayName = displayName;
            Name = name;
            ServiceExePath = path;
            ServiceBootFlag = flag;
            Start = run;
        }

        public override string ToString()
        {
            return $"Nombre del servicio: {Name}. DisplayName :{DisplayName},Path: {ServiceExePath}," +
                   $" levantar: {System.Convert.ToString(Start)}, bandera: {GetName(ServiceBootFlag)}";
        }

        public string GetName(ServiceBootFlag value)
        {
            // Enum.GetName returns null for a value with no named member, and null prints as empty
            // in the string.
            return System.Enum.GetName(typeof(ServiceBootFlag), value);
        }
    }
}
