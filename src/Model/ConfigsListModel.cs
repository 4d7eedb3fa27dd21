/*
 * Defines an observable wrapper for one configuration string and two plain data holders without
 * notification. One pairs a configuration ID with its name, and the other is a key and value
 * option tied to a configuration by that ID.
 */
using GalaSoft.MvvmLight;

namespace Bom.Model
{
    public class BomConfigsListModel : ObservableObject
    {
        private string bomConfigs;
        public string BomConfigs
        {
            set
            {
                bomConfigs = value;
                RaisePropertyChanged(() => BomConfigs);
            }
            get
            {
                return bomConfigs;
            }
        }
    }
    //配置model
    public class ConfigModel
    {
        public int ConfigID { get; set; }
        public string ConfigName { get; set; }
    }

    //参数model
    public class OptionModel
    {
        /// <summary>
        /// Matches a ConfigModel's ConfigID; nothing here checks that one exists.
        /// </summary>
        public int ConfigID { get; set; }
        public string OptionKey { get; set; }
        public string OptionValue { get; set; }
    }
}
