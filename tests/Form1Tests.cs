/*
 * Drives Form1 under xUnit by showing it and then reading and calling its private fields and
 * methods by reflection. Each test builds its own folder of small files under the temp directory
 * and runs the form's listing and deletion steps. It then checks the folder on disk, the log list
 * box, the progress bar and the tips label. Dialogs the form opens are answered by a WinForms
 * timer. Process ending is checked against a script started by a shell and against ProcessHelper
 * on a process that has already exited.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace 删除微信缓存.Tests
{
    // Form1 is never closed here: its FormClosing handler ends the whole process.
    public class Form1Tests
    {
        private static Form1 ShowForm()
        {
            var form = new Form1();
            form.Show(); // Form1_Load binds the delegates and the default path
            return form;
        }

        /// <summary>
        /// A wrong field name makes GetField return null, so the test fails with a
        /// NullReferenceException rather than a clear message.
        /// </summary>
        private static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(Form1 form, string name, params object[] args)
        {
            // Exceptions thrown inside the invoked method reach the test wrapped in a
            // TargetInvocationException.
            typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static string[] Log(Form1 form)
        {
            // Every item is cast to string, so a log entry of any other type would throw
            // InvalidCastException.
            return Field<ListBox>(form, "lboxLog").Items.Cast<string>().ToArray();
        }

        private static string NewFolder(params string[] files)
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            foreach (var file in files)
            {
                // Creates each file's parent first, so nested entries such as img/2024/c.dat get
                // their subfolders.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, file)));
                File.WriteAllText(Path.Combine(root, file), "cache");
            }
            return root;
        }

        // Answers every message box and folder picker that opens over the form, as a user would.
        private static System.Windows.Forms.Timer Answer(Form form, DialogResult result)
        {
            // Ticks on the UI thread every 100 ms, so dialogs close only while the test is pumping
            // messages.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToArray copies the list first, because closing a form by setting DialogResult
                // changes Application.OpenForms.
                foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    open.DialogResult = result;
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void OpensWithTheDefaultCachePath()
        {
            var form = ShowForm();
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The expected value joins the two parts with a literal backslash.
            Assert.Equal(documents + @"\WeChat Files", Field<TextBox>(form, "txtCustomPath").Text);
        }

        [Fact]
        public void CustomCheckboxEnablesThePathBox()
        {
            var form = ShowForm();
            var box = Field<TextBox>(form, "txtCustomPath");
            Field<CheckBox>(form, "cbCustom").Checked = true;
            Assert.True(box.Enabled);
            // Switching the checkbox back off checks that the box follows it both ways.
            Field<CheckBox>(form, "cbCustom").Checked = false;
            Assert.False(box.Enabled);
        }

        [Fact]
        public void ClearsEveryFileAndCountsTheFailures()
        {
            var form = ShowForm();
            // Four files, two of them nested. c.dat vanishes after listing and locked.dat is made
            // immutable, so two of the four deletions fail.
            string root = NewFolder("a.dat", "locked.dat", Path.Combine("img", "b.dat"), Path.Combine("img", "2024", "c.dat"));
            string locked = Path.Combine(root, "locked.dat");
            Call(form, "GetFiles", root);
            File.Delete(Path.Combine(root, "img", "2024", "c.dat")); // listed, then gone
            Process.Start("chattr", "+i \"" + locked + "\"").WaitForExit(); // cannot be deleted, even by root
            var bar = Field<ProgressBar>(form, "progressBar1");
            // Setting Maximum to the listed count of 4 lets the bar be expected full, failed files
            // included.
            bar.Maximum = Field<int>(form, "_num");

            try
            {
                // Wrapping null in an array passes one null argument instead of a null argument
                // list.
                Call(form, "DeleteFileByPath", new object[] { null });
            }
            finally
            {
                // Runs whatever the deletion does, so the file is not left immutable.
                Process.Start("chattr", "-i \"" + locked + "\"").WaitForExit();
            }

            Assert.Equal(new[] { locked }, Directory.GetFiles(root, "*", SearchOption.AllDirectories));
            var log = Log(form);
            Assert.Equal(2, log.Count(l => l.StartsWith("成功删除：")));
            Assert.Single(log, l => l.StartsWith("删除失败：") && l.EndsWith("c.dat"));
            Assert.Single(log, l => l.StartsWith("删除失败：") && l.EndsWith("locked.dat"));
            // Four listed files give two successes and two failures, the vanished c.dat included.
            Assert.Equal("操作完成！！！【文件数：4,成功删除：2，删除失败：2】", log.Last());
            Assert.Equal(bar.Maximum, bar.Value);
            Assert.Equal("进度：100.00%", Field<Label>(form, "laTips").Text);
        }

        [Fact]
        public void KeepingChatHistorySkipsMsgFolders()
        {
            var form = ShowForm();
            string root = NewFolder("a.dat", Path.Combine("Msg", "m.db"), Path.Combine("wxid", "Msg", "Multi", "n.db"),
                                    Path.Combine("wxid", "FileStorage", "f.dat"));
            // With this box checked, both Msg folders are skipped at any depth, leaving a.dat and
            // f.dat.
            Field<CheckBox>(form, "cbSaveMsgFolder").Checked = true;

            Call(form, "GetFiles", root);

            Assert.Equal(2, Field<int>(form, "_num"));
            Assert.DoesNotContain(Field<System.Collections.Generic.List<string>>(form, "_files"), f => f.Contains("Msg"));
        }

        [Fact]
        public void StartOnAMissingFolderDeletesNothing()
        {
            var form = ShowForm();
            // The random path was never created, so the folder is missing; cbCustom is left
            // unchecked.
            typeof(Form1).GetField("_weChatFilesPath", BindingFlags.NonPublic | BindingFlags.Instance)
                         .SetValue(form, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

            Call(form, "Start");

            Assert.Equal(new[] { "默认缓存路径不存在，请手动指定路径！" }, Log(form));
        }

        [Fact]
        public void StartClearsTheTypedFolderOnceWhileItRuns()
        {
            var form = ShowForm();
            string root = NewFolder("a.dat", "b.dat", "c.dat");
            Field<CheckBox>(form, "cbCustom").Checked = true;
            Field<TextBox>(form, "txtCustomPath").Text = root;
            var start = Field<Button>(form, "btnStart");

            // Disposing the timer at the end of the block stops it, so it answers no dialogs after
            // this test.
            using (Answer(form, DialogResult.Yes))
            {
                start.PerformClick();
                // Only one log line about the found files is expected, so this click must not
                // start a second run.
                start.PerformClick(); // while the files are being deleted
                while (!start.Enabled)
                    Application.DoEvents();
            }

            Assert.Empty(Directory.GetFiles(root));
            Assert.Single(Log(form), l => l.StartsWith("共找到3个文件"));
            Assert.Equal("操作完成！！！【文件数：3,成功删除：3，删除失败：0】", Log(form).Last());
        }

        [Fact]
        public void ClosingWeChatEndsTheStandIn()
        {
            // The script lies four folder levels above the test output folder.
            string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "WeChat.sh");
            // Started by a shell that waits for it, as a user would start it: Mono names its own
            // child processes by their full path, and the program looks for them by name.
            var weChat = Process.Start("sh", "-c 'sh \"$0\" & wait' \"" + stub + "\"");
            // Waits at most 50 × 100 ms = 5 s for a process named WeChat to appear.
            for (int i = 0; i < 50 && Process.GetProcessesByName("WeChat").Length == 0; i++)
                Thread.Sleep(100);

            Call(new Form1(), "KillWxProcess");

            // The outer shell waits for the script, so it exits within 5 s only if the script was
            // ended.
            Assert.True(weChat.WaitForExit(5000));
        }

        [Fact]
        public void EndingAnExitedProcessGivesAMessage()
        {
            // Once this process has exited, its ID names no running process, so EndProcess must
            // report through msg.
            var done = Process.Start("true");
            done.WaitForExit();
            string msg;
            ProcessHelper.EndProcess(done.Id, out msg);
            Assert.NotEqual("", msg);
        }
    }
}
