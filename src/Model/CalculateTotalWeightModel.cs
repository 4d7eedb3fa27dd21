/*
 * Carries three label and value pairs, for total weight, piece weight and quantity, all as
 * strings. No arithmetic is done here. The label properties are plain auto-properties, so a label
 * changed after binding never reaches the view. The content properties notify on every assignment,
 * so recalculated results refresh on screen.
 */
using GalaSoft.MvvmLight;

namespace Bom.Model
{
    public class CalculateTotalWeightModel : ObservableObject
    {
        /// <summary>
        /// No notification: assign before the view binds.
        /// </summary>
        public string TotalWeightText { set; get; }
        private string totalWeightContent;
        public string TotalWeightContent
        {
            set
            {
                totalWeightContent = value;
                RaisePropertyChanged(() => TotalWeightContent);
            }
            get
            {
                return totalWeightContent;
            }
        }
        public string PieceWeightText { set; get; }
        private string pieceWeightContent;
        public string PieceWeightContent
        {
            set
            {
                pieceWeightContent = value;
                RaisePropertyChanged(() => PieceWeightContent);
            }
            get
            {
                return pieceWeightContent;
            }
        }
        public string QuantityText { set; get; }
        private string quantityContent;
        public string QuantityContent
        {
            set
            {
                quantityContent = value;
                RaisePropertyChanged(() => QuantityContent);
            }
            get
            {
                return quantityContent;
            }
        }
    }
}
