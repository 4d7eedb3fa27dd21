/*
 * A key/text pair used to fill selection lists. Each setter stores the value and then raises a
 * change notification so bound controls refresh.
 */
using GalaSoft.MvvmLight;

namespace Bom.Model
{
    public class ComplexInfoModel : ObservableObject
    {
        /// <summary>
        /// In the view model, Key is either a list position or a DataTable column index, and Text
        /// is the label shown.
        /// </summary>
        private int key;
        public int Key
        {
            get { return key; }
            set
            {
                key = value;
                RaisePropertyChanged(() => Key);
            }
        }
        private string text;
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                RaisePropertyChanged(() => Text);
            }
        }
    }
}
