/*
 * Declares a class with only an empty parameterless constructor.
 */
using Bom.Model;
using System.Windows.Controls;
namespace Bom.Controller
{
    class LoadSettingClass
    {
        public LoadSettingClass()
        {
        }
    }
}
