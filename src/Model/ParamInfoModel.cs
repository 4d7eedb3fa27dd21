/*
 * A plain holder for two integer keys and one parameter name/value pair.
 */
namespace Bom.Model
{
    class ParamInfoModel
    {
        public int CPID { get; set; }
        public int ID { get; set; }
        public string ParameterName { get; set; }
        public string ParameterValue { get; set; }

    }
}
