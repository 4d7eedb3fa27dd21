/*
 * An empty internal class with no members, state or behaviour.
 */
namespace Bom.Model
{
    class BomOptionModel
    {
    }
}
