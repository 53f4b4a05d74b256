namespace RalmeRex
{
    /// <summary>
    /// 系统状态
    /// </summary>
    public static class SystemHub
    {
        /// <summary>
        /// true: SQL Server through the connection string; false: the local Access file.
        /// </summary>
        public static bool isOnline = false;
    }
}
