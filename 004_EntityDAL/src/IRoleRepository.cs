using System.Collections.Generic;
using ViewModels;

namespace EntityDAL.Respostories
{
    /// <summary>
    /// Storage of roles in the Roles table.
    /// </summary>
    public interface IRoleRepository
    {
        IList<RoleViewModel> GetRoles();
        void UpdateRole(RoleViewModel roleViewModel);
    }
}
