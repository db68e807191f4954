/*
 * Reads and updates rows of the Roles table through plain ADO.NET. Each call opens its own
 * connection from the TempDataBaseEntities2 connection string and closes it before returning.
 * GetRoles returns every row ordered by Id, and UpdateRole writes back only the IsInRole flag of
 * the row with the matching Id.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using ViewModels;

namespace EntityDAL.Respostories
{
    public class Repository : IRoleRepository
    {
        #region Functions
        public IList<RoleViewModel> GetRoles()
        {
            var roles = new List<RoleViewModel>();
            using (var connection = Open())
            using (var reader = new SqlCommand("SELECT Id, Name, IsInRole FROM Roles ORDER BY Id", connection).ExecuteReader())
            {
                while (reader.Read())
                {
                    // Columns are read by position, so the SELECT must keep the order Id, Name,
                    // IsInRole. A NULL Name or IsInRole makes the getter throw.
                    roles.Add(new RoleViewModel { Id = reader.GetInt32(0), Name = reader.GetString(1), IsInRole = reader.GetBoolean(2) });
                }
            }
            return roles;
        }

        public void UpdateRole(RoleViewModel roleViewModel)
        {
            using (var connection = Open())
            {
                var command = new SqlCommand("UPDATE Roles SET IsInRole = @IsInRole WHERE Id = @Id", connection);
                command.Parameters.AddWithValue("@IsInRole", roleViewModel.IsInRole);
                command.Parameters.AddWithValue("@Id", roleViewModel.Id);
                // An Id with no row updates nothing and raises no error.
                command.ExecuteNonQuery();
            }
        }

        private static SqlConnection Open()
        {
            var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["TempDataBaseEntities2"].ConnectionString);
            connection.Open();
            return connection;
        }
        #endregion
    }
}
