/*
 * A plain row of three integer keys and a part name, with no behaviour.
 */
namespace Bom.Model
{
    class AssemblyRelationshipModel
    {
        public int Pid { get; set; }
        public int ID { get; set; }
        public int CPID { get; set; }
        public string PartName { get; set; }
    }
}
