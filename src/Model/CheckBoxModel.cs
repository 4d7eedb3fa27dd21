/*
 * Observable check state and caption for one checkbox. Both properties raise a change notification
 * on every set, even when the assigned value is unchanged.
 */
using GalaSoft.MvvmLight;

namespace Bom.Model
{
    public class CheckBoxModel : ObservableObject
    {
        private bool isCheck;

        public bool IsCheck
        {
            set
            {
                isCheck = value;
                RaisePropertyChanged(() => IsCheck);
            }
            get
            {
                return isCheck;
            }
        }
        private string content;
        public string Content
        {
            set
            {
                content = value;
                RaisePropertyChanged(() => Content);
            }
            get
            {
                return content;
            }
        }
    }
}
