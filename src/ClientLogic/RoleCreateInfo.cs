/*
 * Holds the data needed to create a role: a class id parsed from text with int.Parse, plus a level
 * and experience.
 */
namespace ClientLogic
{
    public class RoleCreateInfo
    {
        public int ClassId;
        public int Level;
        public int Exp;

        public RoleCreateInfo(string roleClassId, int level, int exp)
        {
            ClassId = int.Parse(roleClassId);
            Level = level;
            Exp = exp;
        }
    }
}
