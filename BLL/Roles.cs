/*
 * Business-layer roles service that hands each call unchanged to a role repository, passing view
 * models through as they are.
 */
using System.Collections.Generic;
using EntityDAL.Respostories;
using ViewModels;

namespace BLL
{
    public class Roles : IRoles
    {
        #region Fields
        private readonly IRoleRepository _roleRepository;
        #endregion

        #region Constructors
        public Roles()
        {
            // The repository is built here, so callers cannot supply another IRoleRepository.
            _roleRepository = new Repository();
        }
        #endregion

        #region Functions
        public IList<RoleViewModel> GetRoles()
        {
            return _roleRepository.GetRoles();
        }

        public void UpdateRole(RoleViewModel roleViewModel)
        {
            _roleRepository.UpdateRole(roleViewModel);
        }
        #endregion
    }
}
