/*
 * Deleting a setting does nothing and always reports success.
 */
namespace Bom.Controller
{
    class DeleteSettingClass
    {
        internal bool DeleteSetting(string configName)
        {
            return true;
        }
    }
}
