// MyTools is imported by the shop screens; nothing in it is used.
namespace MyTools
{
}
