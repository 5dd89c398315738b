/*
 * Keeps the signed-in user's name, password, full name and role id in static fields, so every form
 * in the process reads and writes the same values. Until something sets them, the strings are
 * empty and the role is 0.
 */
namespace DalveRo.Controller.Extensiones
{
    class SessionVar
    {
        private static string username = string.Empty;
        private static string password = string.Empty;
        private static string fullname = string.Empty;
        private static int roleId = 0;

        public static string Username
        {
            get { return username; }
            set { username = value; }
        }

        public static string Password
        {
            get { return password; }
            set { password = value; }
        }

        public static string FullName
        {
            get { return fullname; }
            set { fullname = value; }
        }

        public static int RoleId
        {
            get { return roleId; }
            set { roleId = value; }
        }
    }
}
