/*
 * Kills the process with a given ID and waits until it has exited, reporting any failure as a
 * message instead of throwing.
 */
using System;
using System.Diagnostics;

namespace 删除微信缓存
{
    public static class ProcessHelper
    {
        /// <summary>
        /// 结束进程并等待其退出
        /// </summary>
        /// <param name="pid">进程ID</param>
        /// <param name="msg">未能结束时的原因</param>
        public static void EndProcess(int pid, out string msg)
        {
            // An empty msg means success; a failed lookup, kill or wait leaves its exception text
            // here.
            msg = "";
            try
            {
                Process process = Process.GetProcessById(pid);
                process.Kill();
                process.WaitForExit();
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
        }
    }
}
