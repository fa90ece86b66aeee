/*
 * Finds the server's department name and its parent's name from entities loaded through
 * EntityManager, using the "admin" user's department settings. If that user is responsible for all
 * departments, it returns the corporation's local name and its parent's name. Otherwise
 * GetServerGuid matches the user's assigned department text to a department name, and
 * GetServerInfo looks up that department by id. It returns (null, null) when no department
 * matches.
 */
using System;
using System.Linq;
using Resto.Data;
using Resto.Framework.Data;

namespace LormeDor.Plugin.Back.Excel.Excel
{
    public static class DepartamentInfoHelper
    {
        public static (string Departament, string CorporationName) GetServerInfo()
        {
            string serverDepartamentGuid = GetServerGuid();
            var allDepartments = EntityManager.INSTANCE.GetAll<DepartmentEntity>();
            var corporation = EntityManager.INSTANCE.GetSingleton<Corporation>();
            // A missing "admin" user falls through to the department search, which finds nothing.
            var user = EntityManager.INSTANCE.GetAll<User>().FirstOrDefault(x => x.LoginName == "admin");
            // Three spellings of the all-departments text are compared, and a match returns the
            // corporation's names straight away.
            if (user?.ResponsibilityDepartmentsText == "Все подразделения" || user?.ResponsibilityDepartmentsText == "All subdivisions" || user?.ResponsibilityDepartmentsText == "Visi padaliniai") return (corporation.NameLocal, corporation.Parent.Name);

            foreach (var department in allDepartments)
            {
                // Ids are compared as strings, so a null guid from GetServerGuid matches no
                // department.
                if (department.Id.ToString() == serverDepartamentGuid)
                {
                    return (department.Name, department.Parent.Name);
                }
            }
            return (null, null);
        }

        /// <summary>
        /// Returns a department id as text, the corporation id when admin covers all departments,
        /// or null.
        /// </summary>
        private static string GetServerGuid()
        {
            var allDepartments = EntityManager.INSTANCE.GetAll<DepartmentEntity>();

            var allUsers = EntityManager.INSTANCE.GetAll<User>();
            var corporation = EntityManager.INSTANCE.GetSingleton<Corporation>();
            try
            {
                var user = allUsers.FirstOrDefault(x => x.LoginName == "admin");
                // A missing admin user throws here, and the catch below turns that into null.
                string userDepartament = user.AssignedToDepartmentsText;

                if (user.ResponsibilityDepartmentsText == "Все подразделения" || user.ResponsibilityDepartmentsText == "All subdivisions" || user.ResponsibilityDepartmentsText == "Visi padaliniai") return corporation.Id.ToString();

                foreach (var department in allDepartments)
                {
                    // The whole assigned text must equal a department name; the first department
                    // with that name wins.
                    if (department.Name == userDepartament)
                    {
                        return department.Id.ToString();
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
