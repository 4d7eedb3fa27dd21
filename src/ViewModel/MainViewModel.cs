/*
 * An MVVM Light view model with no properties, commands or constructor logic.
 */
using GalaSoft.MvvmLight;

namespace Bom.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        public MainViewModel()
        {

        }

    }
}
