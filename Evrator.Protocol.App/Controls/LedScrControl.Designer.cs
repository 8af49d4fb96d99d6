namespace Evrator.Protocol.App.Controls
{
    partial class LedScrControl
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chkIsLow = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbAct1Color = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbAct2Color = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // chkIsLow
            // 
            this.chkIsLow.AutoSize = true;
            this.chkIsLow.Location = new System.Drawing.Point(3, 3);
            this.chkIsLow.Name = "chkIsLow";
            this.chkIsLow.Size = new System.Drawing.Size(60, 16);
            this.chkIsLow.TabIndex = 0;
            this.chkIsLow.Text = "低电平";
            this.chkIsLow.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "动作1颜色：";
            // 
            // cmbAct1Color
            // 
            this.cmbAct1Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAct1Color.Location = new System.Drawing.Point(75, 23);
            this.cmbAct1Color.Name = "cmbAct1Color";
            this.cmbAct1Color.Size = new System.Drawing.Size(87, 20);
            this.cmbAct1Color.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "动作2颜色：";
            // 
            // cmbAct2Color
            // 
            this.cmbAct2Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAct2Color.Location = new System.Drawing.Point(75, 47);
            this.cmbAct2Color.Name = "cmbAct2Color";
            this.cmbAct2Color.Size = new System.Drawing.Size(87, 20);
            this.cmbAct2Color.TabIndex = 4;
            // 
            // LedScrControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkIsLow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbAct1Color);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbAct2Color);
            this.Name = "LedScrControl";
            this.Size = new System.Drawing.Size(165, 71);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkIsLow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbAct1Color;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbAct2Color;
    }
}
