namespace Evrator.Protocol.App
{
    partial class LedSoundControl
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTimeSound = new System.Windows.Forms.Button();
            this.btnSoundSend = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lstSounds = new System.Windows.Forms.ListBox();
            this.txtSound = new System.Windows.Forms.TextBox();
            this.txtLedString = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLedSend = new System.Windows.Forms.Button();
            this.numLedIndex = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numAddress = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnParkSound = new System.Windows.Forms.Button();
            this.btnParkLed = new System.Windows.Forms.Button();
            this.btnRedLed = new System.Windows.Forms.Button();
            this.btnGreenLed = new System.Windows.Forms.Button();
            this.radEntry = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.btnConfig = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gupScr1 = new System.Windows.Forms.GroupBox();
            this.btnLedGlobal = new System.Windows.Forms.Button();
            this.gupScr2 = new System.Windows.Forms.GroupBox();
            this.ledScr1 = new Evrator.Protocol.App.Controls.LedScrControl();
            this.ledScr2 = new Evrator.Protocol.App.Controls.LedScrControl();
            this.gupScr3 = new System.Windows.Forms.GroupBox();
            this.ledScr3 = new Evrator.Protocol.App.Controls.LedScrControl();
            this.gupScr4 = new System.Windows.Forms.GroupBox();
            this.ledScr4 = new Evrator.Protocol.App.Controls.LedScrControl();
            ((System.ComponentModel.ISupportInitialize)(this.numLedIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAddress)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.gupScr1.SuspendLayout();
            this.gupScr2.SuspendLayout();
            this.gupScr3.SuspendLayout();
            this.gupScr4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTimeSound
            // 
            this.btnTimeSound.Location = new System.Drawing.Point(368, 417);
            this.btnTimeSound.Name = "btnTimeSound";
            this.btnTimeSound.Size = new System.Drawing.Size(75, 23);
            this.btnTimeSound.TabIndex = 12;
            this.btnTimeSound.Text = "报时";
            this.btnTimeSound.UseVisualStyleBackColor = true;
            this.btnTimeSound.Click += new System.EventHandler(this.btnTimeSound_Click);
            // 
            // btnSoundSend
            // 
            this.btnSoundSend.Location = new System.Drawing.Point(450, 417);
            this.btnSoundSend.Name = "btnSoundSend";
            this.btnSoundSend.Size = new System.Drawing.Size(75, 23);
            this.btnSoundSend.TabIndex = 11;
            this.btnSoundSend.Text = "语音";
            this.btnSoundSend.UseVisualStyleBackColor = true;
            this.btnSoundSend.Click += new System.EventHandler(this.btnSoundSend_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(531, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "语音库：";
            // 
            // lstSounds
            // 
            this.lstSounds.FormattingEnabled = true;
            this.lstSounds.ItemHeight = 12;
            this.lstSounds.Location = new System.Drawing.Point(533, 35);
            this.lstSounds.Name = "lstSounds";
            this.lstSounds.Size = new System.Drawing.Size(152, 376);
            this.lstSounds.TabIndex = 14;
            this.lstSounds.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstSounds_MouseDoubleClick);
            // 
            // txtSound
            // 
            this.txtSound.Location = new System.Drawing.Point(194, 305);
            this.txtSound.Multiline = true;
            this.txtSound.Name = "txtSound";
            this.txtSound.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSound.Size = new System.Drawing.Size(331, 106);
            this.txtSound.TabIndex = 10;
            // 
            // txtLedString
            // 
            this.txtLedString.Location = new System.Drawing.Point(194, 124);
            this.txtLedString.Multiline = true;
            this.txtLedString.Name = "txtLedString";
            this.txtLedString.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLedString.Size = new System.Drawing.Size(331, 106);
            this.txtLedString.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(194, 284);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 22;
            this.label4.Text = "语音内容：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(194, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "显示内容：";
            // 
            // btnLedSend
            // 
            this.btnLedSend.Location = new System.Drawing.Point(452, 239);
            this.btnLedSend.Name = "btnLedSend";
            this.btnLedSend.Size = new System.Drawing.Size(75, 23);
            this.btnLedSend.TabIndex = 6;
            this.btnLedSend.Text = "显示";
            this.btnLedSend.UseVisualStyleBackColor = true;
            this.btnLedSend.Click += new System.EventHandler(this.btnLedSend_Click);
            // 
            // numLedIndex
            // 
            this.numLedIndex.Location = new System.Drawing.Point(244, 0);
            this.numLedIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLedIndex.Name = "numLedIndex";
            this.numLedIndex.Size = new System.Drawing.Size(120, 21);
            this.numLedIndex.TabIndex = 1;
            this.numLedIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(203, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "屏号：";
            // 
            // numAddress
            // 
            this.numAddress.Location = new System.Drawing.Point(70, 0);
            this.numAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAddress.Name = "numAddress";
            this.numAddress.Size = new System.Drawing.Size(120, 21);
            this.numAddress.TabIndex = 0;
            this.numAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "设备地址：";
            // 
            // btnParkSound
            // 
            this.btnParkSound.Location = new System.Drawing.Point(286, 417);
            this.btnParkSound.Name = "btnParkSound";
            this.btnParkSound.Size = new System.Drawing.Size(75, 23);
            this.btnParkSound.TabIndex = 13;
            this.btnParkSound.Text = "收费";
            this.btnParkSound.UseVisualStyleBackColor = true;
            this.btnParkSound.Click += new System.EventHandler(this.btnParkSound_Click);
            // 
            // btnParkLed
            // 
            this.btnParkLed.Location = new System.Drawing.Point(370, 239);
            this.btnParkLed.Name = "btnParkLed";
            this.btnParkLed.Size = new System.Drawing.Size(75, 23);
            this.btnParkLed.TabIndex = 7;
            this.btnParkLed.Text = "4行屏";
            this.btnParkLed.UseVisualStyleBackColor = true;
            this.btnParkLed.Click += new System.EventHandler(this.btnParkLed_Click);
            // 
            // btnRedLed
            // 
            this.btnRedLed.Location = new System.Drawing.Point(288, 239);
            this.btnRedLed.Name = "btnRedLed";
            this.btnRedLed.Size = new System.Drawing.Size(75, 23);
            this.btnRedLed.TabIndex = 8;
            this.btnRedLed.Text = "红灯-6";
            this.btnRedLed.UseVisualStyleBackColor = true;
            this.btnRedLed.Click += new System.EventHandler(this.btnRedLed_Click);
            // 
            // btnGreenLed
            // 
            this.btnGreenLed.Location = new System.Drawing.Point(207, 239);
            this.btnGreenLed.Name = "btnGreenLed";
            this.btnGreenLed.Size = new System.Drawing.Size(75, 23);
            this.btnGreenLed.TabIndex = 9;
            this.btnGreenLed.Text = "绿灯-6";
            this.btnGreenLed.UseVisualStyleBackColor = true;
            this.btnGreenLed.Click += new System.EventHandler(this.btnGreenLed_Click);
            // 
            // radEntry
            // 
            this.radEntry.AutoSize = true;
            this.radEntry.Checked = true;
            this.radEntry.Location = new System.Drawing.Point(15, 20);
            this.radEntry.Name = "radEntry";
            this.radEntry.Size = new System.Drawing.Size(47, 16);
            this.radEntry.TabIndex = 23;
            this.radEntry.TabStop = true;
            this.radEntry.Text = "入口";
            this.radEntry.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(68, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(47, 16);
            this.radioButton2.TabIndex = 24;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "出口";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(333, 58);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(75, 23);
            this.btnConfig.TabIndex = 4;
            this.btnConfig.Text = "设置-6";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radEntry);
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Location = new System.Drawing.Point(192, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(120, 54);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "脱机模式有效";
            // 
            // gupScr1
            // 
            this.gupScr1.Controls.Add(this.ledScr1);
            this.gupScr1.Location = new System.Drawing.Point(2, 27);
            this.gupScr1.Name = "gupScr1";
            this.gupScr1.Size = new System.Drawing.Size(184, 99);
            this.gupScr1.TabIndex = 3;
            this.gupScr1.TabStop = false;
            this.gupScr1.Text = "屏幕一参数";
            // 
            // btnLedGlobal
            // 
            this.btnLedGlobal.Location = new System.Drawing.Point(450, 58);
            this.btnLedGlobal.Name = "btnLedGlobal";
            this.btnLedGlobal.Size = new System.Drawing.Size(75, 23);
            this.btnLedGlobal.TabIndex = 23;
            this.btnLedGlobal.Text = "静态-6";
            this.btnLedGlobal.UseVisualStyleBackColor = true;
            this.btnLedGlobal.Click += new System.EventHandler(this.btnLedGlobal_Click);
            // 
            // gupScr2
            // 
            this.gupScr2.Controls.Add(this.ledScr2);
            this.gupScr2.Location = new System.Drawing.Point(2, 132);
            this.gupScr2.Name = "gupScr2";
            this.gupScr2.Size = new System.Drawing.Size(184, 99);
            this.gupScr2.TabIndex = 24;
            this.gupScr2.TabStop = false;
            this.gupScr2.Text = "屏幕二参数";
            // 
            // ledScr1
            // 
            this.ledScr1.Location = new System.Drawing.Point(6, 20);
            this.ledScr1.Name = "ledScr1";
            this.ledScr1.Size = new System.Drawing.Size(165, 71);
            this.ledScr1.TabIndex = 1;
            // 
            // ledScr2
            // 
            this.ledScr2.Location = new System.Drawing.Point(6, 20);
            this.ledScr2.Name = "ledScr2";
            this.ledScr2.Size = new System.Drawing.Size(165, 71);
            this.ledScr2.TabIndex = 25;
            // 
            // gupScr3
            // 
            this.gupScr3.Controls.Add(this.ledScr3);
            this.gupScr3.Location = new System.Drawing.Point(2, 239);
            this.gupScr3.Name = "gupScr3";
            this.gupScr3.Size = new System.Drawing.Size(184, 99);
            this.gupScr3.TabIndex = 25;
            this.gupScr3.TabStop = false;
            this.gupScr3.Text = "屏幕三参数";
            // 
            // ledScr3
            // 
            this.ledScr3.Location = new System.Drawing.Point(6, 20);
            this.ledScr3.Name = "ledScr3";
            this.ledScr3.Size = new System.Drawing.Size(165, 71);
            this.ledScr3.TabIndex = 25;
            // 
            // gupScr4
            // 
            this.gupScr4.Controls.Add(this.ledScr4);
            this.gupScr4.Location = new System.Drawing.Point(2, 344);
            this.gupScr4.Name = "gupScr4";
            this.gupScr4.Size = new System.Drawing.Size(184, 99);
            this.gupScr4.TabIndex = 26;
            this.gupScr4.TabStop = false;
            this.gupScr4.Text = "屏幕四参数";
            // 
            // ledScr4
            // 
            this.ledScr4.Location = new System.Drawing.Point(6, 20);
            this.ledScr4.Name = "ledScr4";
            this.ledScr4.Size = new System.Drawing.Size(165, 71);
            this.ledScr4.TabIndex = 25;
            // 
            // LedSoundControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gupScr4);
            this.Controls.Add(this.gupScr3);
            this.Controls.Add(this.gupScr2);
            this.Controls.Add(this.btnLedGlobal);
            this.Controls.Add(this.gupScr1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnGreenLed);
            this.Controls.Add(this.btnRedLed);
            this.Controls.Add(this.btnParkLed);
            this.Controls.Add(this.btnParkSound);
            this.Controls.Add(this.btnTimeSound);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnLedSend);
            this.Controls.Add(this.btnSoundSend);
            this.Controls.Add(this.numAddress);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numLedIndex);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtLedString);
            this.Controls.Add(this.lstSounds);
            this.Controls.Add(this.txtSound);
            this.Name = "LedSoundControl";
            this.Size = new System.Drawing.Size(686, 444);
            ((System.ComponentModel.ISupportInitialize)(this.numLedIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAddress)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gupScr1.ResumeLayout(false);
            this.gupScr2.ResumeLayout(false);
            this.gupScr3.ResumeLayout(false);
            this.gupScr4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnTimeSound;
        private System.Windows.Forms.Button btnSoundSend;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox lstSounds;
        private System.Windows.Forms.TextBox txtSound;
        private System.Windows.Forms.TextBox txtLedString;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLedSend;
        private System.Windows.Forms.NumericUpDown numLedIndex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnParkSound;
        private System.Windows.Forms.Button btnParkLed;
        private System.Windows.Forms.Button btnRedLed;
        private System.Windows.Forms.Button btnGreenLed;
        private System.Windows.Forms.RadioButton radEntry;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gupScr1;
        private Controls.LedScrControl ledScr1;
        private System.Windows.Forms.Button btnLedGlobal;
        private System.Windows.Forms.GroupBox gupScr2;
        private Controls.LedScrControl ledScr2;
        private System.Windows.Forms.GroupBox gupScr3;
        private Controls.LedScrControl ledScr3;
        private System.Windows.Forms.GroupBox gupScr4;
        private Controls.LedScrControl ledScr4;
    }
}
