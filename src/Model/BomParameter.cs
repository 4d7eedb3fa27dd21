/*
 * An empty class with a parameterless constructor and no members.
 */
using SolidWorks.Interop.swconst;

namespace Bom.Model
{
    class BomParameter
    {
        public BomParameter()
        {

        }
    }
}
