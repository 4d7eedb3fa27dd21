/*
 * Pairs a model ID with a download flag; neither raises notification.
 */
using GalaSoft.MvvmLight;

namespace Bom.Model
{
    //项目信息类
    class BomSelectionModel : ObservableObject
    {
        //项目ID
        public int ModelId { get; set; }
        public bool IsDownLoadModel { get; set; }
    }
}
