using System.Security.Principal;

namespace DUtils.SystemD
{
    public class Role
    {
        /// <summary>
        /// Whether the current user belongs to the Administrators role.
        /// </summary>
        public static bool IsAdministrator()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
