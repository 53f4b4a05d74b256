using System;

namespace MiveTro
{
    /// <summary>
    /// 业务错误: its message is shown to the user as it is.
    /// </summary>
    public class BusinessException : Exception
    {
        public BusinessException(string message) : base(message)
        {
        }
    }
}
