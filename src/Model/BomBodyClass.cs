/*
 * An empty class with only a parameterless constructor and no state or behaviour.
 */
namespace Bom.Model
{
    class BomBodyClass
    {
        public BomBodyClass()
        {

        }
    }
}
