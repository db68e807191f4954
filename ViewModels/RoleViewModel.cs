/*
 * Holds a role's id, name and an IsInRole flag as settable properties.
 */
namespace ViewModels
{
    public class RoleViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsInRole { get; set; }
    }
}
