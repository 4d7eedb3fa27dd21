/*
 * Has the same fields as ProductInfoModel, except that the assembly picture is a WPF BitmapImage
 * rather than a string, ready to bind to an image control.
 */
using System;

namespace Bom.Model
{
    class SelectionProductInfoModel
    {
        public int CPID { get; set; }
        public string Caption { get; set; }
        public double Ver { get; set; }
        public DateTime VerDate { get; set; }
        /// <summary>
        /// 装配体图片
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage AssemblyPic { get; set; }
        public string UserName { get; set; }
    }
}
