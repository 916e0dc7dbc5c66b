namespace 删除微信缓存
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lboxLog = new System.Windows.Forms.ListBox();
            this.laTips = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.cbCustom = new System.Windows.Forms.CheckBox();
            this.txtCustomPath = new System.Windows.Forms.TextBox();
            this.btnSelectCustomPath = new System.Windows.Forms.Button();
            this.laCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSaveMsgFolder = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 128);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(565, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // lboxLog
            // 
            this.lboxLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lboxLog.FormattingEnabled = true;
            this.lboxLog.ItemHeight = 17;
            this.lboxLog.Location = new System.Drawing.Point(12, 157);
            this.lboxLog.Name = "lboxLog";
            this.lboxLog.Size = new System.Drawing.Size(565, 293);
            this.lboxLog.TabIndex = 1;
            // 
            // laTips
            // 
            this.laTips.Location = new System.Drawing.Point(434, 108);
            this.laTips.Name = "laTips";
            this.laTips.Size = new System.Drawing.Size(143, 17);
            this.laTips.TabIndex = 2;
            this.laTips.Text = "进度：";
            this.laTips.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(488, 26);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(89, 30);
            this.btnStart.TabIndex = 3;
            this.btnStart.Text = "开始清除";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // cbCustom
            // 
            this.cbCustom.AutoSize = true;
            this.cbCustom.Location = new System.Drawing.Point(12, 35);
            this.cbCustom.Name = "cbCustom";
            this.cbCustom.Size = new System.Drawing.Size(15, 14);
            this.cbCustom.TabIndex = 4;
            this.cbCustom.UseVisualStyleBackColor = true;
            this.cbCustom.CheckedChanged += new System.EventHandler(this.cbCustom_CheckedChanged);
            // 
            // txtCustomPath
            // 
            this.txtCustomPath.Enabled = false;
            this.txtCustomPath.Location = new System.Drawing.Point(33, 30);
            this.txtCustomPath.Name = "txtCustomPath";
            this.txtCustomPath.Size = new System.Drawing.Size(336, 23);
            this.txtCustomPath.TabIndex = 5;
            // 
            // btnSelectCustomPath
            // 
            this.btnSelectCustomPath.Location = new System.Drawing.Point(375, 30);
            this.btnSelectCustomPath.Name = "btnSelectCustomPath";
            this.btnSelectCustomPath.Size = new System.Drawing.Size(43, 23);
            this.btnSelectCustomPath.TabIndex = 6;
            this.btnSelectCustomPath.Text = "...";
            this.btnSelectCustomPath.UseVisualStyleBackColor = true;
            this.btnSelectCustomPath.Click += new System.EventHandler(this.btnSelectCustomPath_Click);
            // 
            // laCount
            // 
            this.laCount.Location = new System.Drawing.Point(12, 108);
            this.laCount.Name = "laCount";
            this.laCount.Size = new System.Drawing.Size(143, 17);
            this.laCount.TabIndex = 7;
            this.laCount.Text = "文件数：";
            this.laCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "微信缓存路径：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbSaveMsgFolder
            // 
            this.cbSaveMsgFolder.AutoSize = true;
            this.cbSaveMsgFolder.Location = new System.Drawing.Point(12, 76);
            this.cbSaveMsgFolder.Name = "cbSaveMsgFolder";
            this.cbSaveMsgFolder.Size = new System.Drawing.Size(99, 21);
            this.cbSaveMsgFolder.TabIndex = 9;
            this.cbSaveMsgFolder.Text = "保留聊天记录";
            this.cbSaveMsgFolder.UseVisualStyleBackColor = true;
            this.cbSaveMsgFolder.CheckedChanged += new System.EventHandler(this.cbSaveMsgFolder_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 462);
            this.Controls.Add(this.cbSaveMsgFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.laCount);
            this.Controls.Add(this.btnSelectCustomPath);
            this.Controls.Add(this.txtCustomPath);
            this.Controls.Add(this.cbCustom);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.laTips);
            this.Controls.Add(this.lboxLog);
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "一键删除微信缓存";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ListBox lboxLog;
        private System.Windows.Forms.Label laTips;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.CheckBox cbCustom;
        private System.Windows.Forms.TextBox txtCustomPath;
        private System.Windows.Forms.Button btnSelectCustomPath;
        private System.Windows.Forms.Label laCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbSaveMsgFolder;
    }
}
