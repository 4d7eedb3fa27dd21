namespace Bom.Const
{
    public static class Const
    {
        /// <summary>
        /// 所有的服务器保存文件夹
        /// </summary>
        public static readonly string SERVICESAVEPATH = "Bom\\zipCache\\";
        /// <summary>
        /// 当前打开窗口的ID
        /// </summary>
        public static int CurrentID = 0;
    }
}
