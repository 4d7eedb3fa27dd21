/*
 * Holds display flags for one parameter and raises MVVM Light change notifications when visibility
 * or editability is assigned, so bound views refresh. ID and ParameterName are plain
 * auto-properties that notify nothing.
 */
using GalaSoft.MvvmLight;

namespace Bom.Model
{
    //参数属性
    class BomParameterAttribute : ObservableObject
    {
        //定义栏位是否可以看到
        private bool isVisible;
        //定义栏位是否可以编辑
        private bool isEnableEdited;
        public int ID { get; set; }
        //参数名称
        public string ParameterName { get; set; }
        public bool IsVisible
        {
            set
            {
                isVisible = value;
                // RaisePropertyChanged fires on every assignment, even when the new value equals
                // the old one.
                RaisePropertyChanged(() => IsVisible);
            }
            get { return isVisible; }
        }
        public bool IsEnableEdited
        {
            set
            {
                isEnableEdited = value;
                RaisePropertyChanged(() => IsEnableEdited);
            }
            get { return isEnableEdited; }
        }
    }
}
