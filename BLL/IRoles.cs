/*
 * Contract for listing roles as view models and saving one role.
 */
using System.Collections.Generic;
using ViewModels;

namespace BLL
{
    public interface IRoles
    {
        IList<RoleViewModel> GetRoles();
        void UpdateRole(RoleViewModel roleViewModel);
    }
}
