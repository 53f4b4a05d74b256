using System;
using System.Windows.Forms;

namespace BellaNex
{
    /// <summary>
    /// Main is empty, so starting the program exits at once.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
           
        }
    }
}
