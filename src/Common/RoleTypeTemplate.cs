/*
 * An id and a name from the roletype table; RoleTemplate.Rtype refers to Id.
 */
namespace Common
{
    public class RoleTypeTemplate
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
