/*
 * An empty class in the Assets.Scripts namespace with no members.
 */
namespace Assets.Scripts
{
    class Class1
    {
    }
}
