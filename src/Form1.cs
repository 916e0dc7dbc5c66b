/*
 * Deletes every file under a WeChat cache folder from one window. On load the folder defaults to
 * Documents\WeChat Files. Start walks that folder recursively into _files, optionally skipping
 * folders whose names contain "Msg", asks to end WeChat processes, and hands the list to a
 * background thread. That thread deletes each file and reports progress back through the three
 * delegate fields via Invoke, because the controls belong to the UI thread. The start button stays
 * disabled until the worker finishes, because _files, _num and _errFile are shared between both
 * threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace 删除微信缓存
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        #region 参数
        private string _weChatFilesPath;
        /// <summary>
        /// Incremented alongside each _files.Add, so after GetFiles it equals _files.Count.
        /// </summary>
        private int _num;// 文件总数
        private List<string> _files;
        /// <summary>
        /// Counts files that were missing or threw on delete; the summary reports _num minus this
        /// as successes.
        /// </summary>
        private int _errFile;//未成功删除的文件数
        #endregion

        #region 定义委托
        /// <summary>
        /// These delegate types and the fields below are filled in Form1_Load and passed to
        /// Control.Invoke by the deletion thread, so each update runs on the UI thread.
        /// </summary>
        public delegate void ChangeProgress(int value);

        public ChangeProgress changeProgerss;
        public delegate void AddInfo2Box(string value);

        public AddInfo2Box addInfo2Box;

        public delegate void ChangeTips(string value);

        public ChangeTips changeTips;
        
        #endregion

        private void Form1_Load(object sender, EventArgs e)
        {
            changeProgerss = FunChangeProgress;
            addInfo2Box = FuncAddInfo2Box;
            changeTips = FuncChangeTips;

            // Personal resolves to the user's Documents folder, giving <Documents>\WeChat Files.
            _weChatFilesPath = GetMyDocumentsPath() + @"\WeChat Files";
            _files = new List<string>();

            txtCustomPath.Text = _weChatFilesPath;
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Without the checkbox the path stays the default or whatever the browse dialog last
            // set.
            if (cbCustom.Checked) _weChatFilesPath = txtCustomPath.Text;
            // If the folder is missing the user may pick another; cancelling keeps the missing
            // path, which Start then reports and stops on.
            CheckWeChatDir();
            Start();
        }
        private void cbCustom_CheckedChanged(object sender, EventArgs e)
        {
            txtCustomPath.Enabled = cbCustom.Checked;
        }

        private void btnSelectCustomPath_Click(object sender, EventArgs e)
        {
            // Browsing is ignored unless a custom path is enabled.
            if (!cbCustom.Checked) return;

            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog { Description = @"请选择微信缓存目录" };
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                _weChatFilesPath = folderBrowserDialog1.SelectedPath;
                txtCustomPath.Text = _weChatFilesPath;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exit ends the whole process, including a deletion thread still running; that thread
            // is a foreground thread and would otherwise keep the process alive after the window
            // closes.
            Environment.Exit(Environment.ExitCode);
            this.Dispose();
            this.Close();
        }

        private void cbSaveMsgFolder_CheckedChanged(object sender, EventArgs e)
        {
            // Read by GetFiles, so it takes effect on the next scan.
            _saveMsgFolder = cbSaveMsgFolder.Checked;
        }

        /// <summary>
        /// 检查微信缓存是否存在
        /// </summary>
        private void CheckWeChatDir()
        {
            if (Directory.Exists(_weChatFilesPath)) return;
            MessageBox.Show(@"未检测到默认的微信缓存目录，请手动选择路径后继续！", @"提示", MessageBoxButtons.OK);
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog { Description = @"请选择微信缓存目录" };
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                _weChatFilesPath = folderBrowserDialog1.SelectedPath;
        }

        private bool _saveMsgFolder = false;//保留聊天记录

        /// <summary>
        /// 【开始执行】
        /// </summary>
        private void Start()
        {
            //初始清空
            lboxLog.Items.Clear();
            // Reset because GetFiles appends to the list and counter rather than replacing them.
            _files.Clear();
            _num = 0; 
            if (!Directory.Exists(_weChatFilesPath))
            {
                SetUpInfoAndScroll2Bottom("默认缓存路径不存在，请手动指定路径！"); 
                return;
            }
            GetFiles(_weChatFilesPath);

            laCount.Text = string.Format("文件数：{0}", _num);

            SetUpInfoAndScroll2Bottom(string.Format("共找到{0}个文件，准备执行删除程序...", _num));

            // Declining stops before any deletion; the found count stays shown but is rebuilt on
            // the next Start.
            if (MessageBox.Show("清除前需要退出微信，是否马上退出微信？", "提示", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                KillWxProcess();
                SetUpInfoAndScroll2Bottom("微信未打开或微信已安全退出！");
                SetUpInfoAndScroll2Bottom("准备执行清除操作！");
            }
            else
            {
                SetUpInfoAndScroll2Bottom("微信未退出。");
                SetUpInfoAndScroll2Bottom("等待重新开始...");
                return;
            }
            // Checked after the prompt, so WeChat may be ended even when there is nothing to
            // delete.
            if (_num == 0)
            {
                SetUpInfoAndScroll2Bottom("无缓存文件，无需清理！");
                return;
            }
            // The bar counts files, matching the i + 1 values the worker sends.
            progressBar1.Maximum = _num;
            btnStart.Enabled = false;
            // Deletion runs off the UI thread so the window keeps repainting; the worker
            // re-enables the button when it ends.
            Thread thDelete = new Thread(DeleteFileByPath);
            thDelete.Start();
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="obj"></param>
        private void DeleteFileByPath(object obj)
        {
            _errFile = 0;
            for (int i = 0; i < _files.Count; i++)
            {
                var file = _files[i];
                // GetFiles joins with a backslash, so a picked root such as "C:\" yields a doubled
                // separator. This collapses it back to one, after the leading "\\" of a network path.
                file = file.Substring(0, 1) + file.Substring(1).Replace("\\\\", "\\");

                // Percent done: 400 files gives progressOne 4, so file 1 shows 0.25 and file 200
                // shows 50.00; the last file is pinned to 100 so rounding cannot leave it short.
                double progressOne = _files.Count / 100D;
                double progress = (i + 1) / progressOne;
                if (i == _files.Count - 1)
                {
                    progress = 100D;
                }
                // A file gone since the scan is counted as a failure, the same as one whose delete
                // throws.
                if (File.Exists(file))
                {
                    try
                    {
                        File.Delete(file);
                        // Invoke blocks until the UI thread has added the line, so log entries
                        // keep file order.
                        lboxLog.Invoke(addInfo2Box, ("成功删除：" + file));
                    }
                    catch (Exception)
                    {
                        lboxLog.Invoke(addInfo2Box, ("删除失败：" + file));
                        _errFile++;
                    }
                }
                else
                {
                    lboxLog.Invoke(addInfo2Box, ("删除失败：" + file));
                    _errFile++;
                }
                progressBar1.Invoke(changeProgerss, (i + 1));
                laTips.Invoke(changeTips, progress.ToString("0.00"));
            }
            lboxLog.Invoke(addInfo2Box, string.Format("操作完成！！！【文件数：{0},成功删除：{1}，删除失败：{2}】",
                                                      _num, (_num - _errFile), _errFile));
            // Enabled last, after the summary, so a new run cannot start while this loop is still
            // reading _files.
            btnStart.Invoke(new MethodInvoker(() => btnStart.Enabled = true));
        }

        #region 关闭微信操作
        /// <summary>
        /// 关闭微信进程
        /// </summary>
        private void KillWxProcess()
        {
            // Matches by process name without the .exe extension; the message from EndProcess is
            // discarded.
            var processlist = Process.GetProcessesByName("WeChat");
            foreach (var item in processlist)
            {
                if (item.ProcessName == "WeChat")
                {
                    string msg;
                    ProcessHelper.EndProcess(item.Id, out msg);
                }
            }
        }
        #endregion

        #region 获取缓存路径 【无需外部调用】
        /// <summary>
        /// 获取文档路径
        /// </summary>
        /// <returns></returns>
        private static String GetMyDocumentsPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
        #endregion

        // 递归遍历文件夹获取其中的文件
        private void GetFiles(string path)
        {
            // Any exception ends listing of this folder silently; files already added from it stay
            // in the list, and other folders carry on because each recursive call catches its own
            // errors.
            try
            {
                //取出文件夹的所有文件 
                DirectoryInfo di = new DirectoryInfo(path);
                foreach (FileInfo fi in di.GetFiles())
                {
                    _files.Add(path + "\\" + fi.Name);
                    _num++;
                }

                // 递归遍历子文件夹 
                foreach (DirectoryInfo d in di.GetDirectories())
                {
                    // Only folders beneath the starting path are tested, never the starting path
                    // itself; the match is case-sensitive, so a folder named "msg" is still
                    // scanned.
                    if (_saveMsgFolder)
                    {
                        // This tests the folder's own name, so any subfolder whose path below the
                        // cache folder contains "Msg" is skipped along with its whole subtree.
                        if (d.Name.Contains("Msg"))
                        {//如果是保护MSG文件夹则排除MSG下所有文件夹
                            continue;
                        }
                    }
                    GetFiles(d.FullName);
                }
            }
            catch (Exception)
            {
            }
        }


        #region 需要重复使用的方法
        /// <summary>
        /// 添加信息到Lbox，并滚动到底部
        /// </summary>
        /// <param name="info"></param>
        private void SetUpInfoAndScroll2Bottom(string info)
        {
            lboxLog.Items.Add(info);
            // Selecting the newest item makes the list scroll to it; this is called directly
            // because Start runs on the UI thread.
            lboxLog.SelectedIndex = lboxLog.Items.Count - 1;
        }

        #endregion

        #region 委托实现方法


        /// <summary>
        /// 改进度条
        /// </summary>
        /// <param name="value"></param>
        public void FunChangeProgress(int value)
        {
            // Values run from 1 to _num, within the Maximum set in Start.
            progressBar1.Value = value;
        }

        /// <summary>
        /// 添加状态
        /// </summary>
        /// <param name="value"></param>
        public void FuncAddInfo2Box(string value)
        {
            lboxLog.Items.Add(value);
            lboxLog.SelectedIndex = lboxLog.Items.Count - 1;
        }

        /// <summary>
        /// 改提示信息
        /// </summary>
        /// <param name="value"></param>
        public void FuncChangeTips(string value)
        {
            // Receives the percent already formatted to two decimals, such as "37.50".
            laTips.Text = "进度：" + value + "%";
        }

        #endregion
    }
}
