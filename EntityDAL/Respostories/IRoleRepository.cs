/*
 * Declares how roles are read in full and how one role's changes are saved.
 */
using System.Collections.Generic;
using ViewModels;

namespace EntityDAL.Respostories
{
    public interface IRoleRepository
    {
        IList<RoleViewModel> GetRoles();
        void UpdateRole(RoleViewModel roleViewModel);
    }
}
