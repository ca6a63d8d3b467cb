/*
 * Names a print colour; Red is its only member.
 */
namespace ClientLogic
{
    public enum PrintfColor
    {
        Red,
    }
}
