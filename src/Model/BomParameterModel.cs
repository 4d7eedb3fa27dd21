/*
 * Represents one grid cell's text, colour and read-only flag as observable properties. A bound
 * grid refreshes whenever any of the three is assigned.
 */
using GalaSoft.MvvmLight;

namespace Bom.Model
{
    public class BomParameterModel : ObservableObject
    {
        //单元格的内容
        private string parameterValue;
        //单元格的颜色
        private string gridCellColor;
        //单元格的属性
        private bool gridCellIsReadOnly = true;

        public string ParameterValue
        {
            set
            {
                parameterValue = value;
                RaisePropertyChanged(() => ParameterValue);
            }
            get { return parameterValue; }
        }
        /// <summary>
        /// The colour is kept as a plain string, and nothing here checks its format.
        /// </summary>
        public string GridCellColor
        {
            set
            {
                gridCellColor = value;
                RaisePropertyChanged(() => GridCellColor);
            }
            get { return gridCellColor; }
        }
        public bool GridCellIsReadOnly
        {
            set
            {
                gridCellIsReadOnly = value;
                // Notifies on every set, so reassigning the same value still triggers a refresh.
                RaisePropertyChanged(() => GridCellIsReadOnly);
            }
            get { return gridCellIsReadOnly; }
        }
    }
}
