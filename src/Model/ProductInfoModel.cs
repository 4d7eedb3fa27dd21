/*
 * A plain holder of product metadata: caption, numeric version, version date, user name, and the
 * assembly picture kept as a string.
 */
using System;

namespace Bom.Model
{
    class ProductInfoModel
    {
        public int CPID { get; set; }
        public string Caption { get; set; }
        public double Ver { get; set; }
        public DateTime VerDate { get; set; }
        /// <summary>
        /// 装配体图片
        /// </summary>
        public string AssemblyPic { get; set; }
        public string UserName { get; set; }
    }
}
