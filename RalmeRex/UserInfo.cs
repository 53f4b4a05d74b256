namespace RalmeRex
{
    /// <summary>
    /// 当前操作员
    /// </summary>
    public class UserInfo
    {
        public string UserCode = "";
        public int CourtID = 0;
        /// <summary>
        /// 财务报表密码, empty while none is set.
        /// </summary>
        public string ReportPwd = "";
    }
}
