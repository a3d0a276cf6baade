namespace Led
{
    partial class settingwnd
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.horzontalNum = new System.Windows.Forms.NumericUpDown();
            this.verticalNum = new System.Windows.Forms.NumericUpDown();
            this.lampDiameter = new System.Windows.Forms.NumericUpDown();
            this.lampDistance = new System.Windows.Forms.NumericUpDown();
            this.controlNum = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.horzontalNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNum)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Text = "水平灯点数";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 56);
            this.label2.Name = "label2";
            this.label2.Text = "垂直灯点数";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 88);
            this.label3.Name = "label3";
            this.label3.Text = "灯具直径";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 120);
            this.label4.Name = "label4";
            this.label4.Text = "灯具间距";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 152);
            this.label5.Name = "label5";
            this.label5.Text = "控制器个数";
            // 
            // horzontalNum
            // 
            this.horzontalNum.Location = new System.Drawing.Point(120, 20);
            this.horzontalNum.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.horzontalNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.horzontalNum.Name = "horzontalNum";
            this.horzontalNum.Size = new System.Drawing.Size(80, 21);
            this.horzontalNum.TabIndex = 0;
            // 
            // verticalNum
            // 
            this.verticalNum.Location = new System.Drawing.Point(120, 52);
            this.verticalNum.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.verticalNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.verticalNum.Name = "verticalNum";
            this.verticalNum.Size = new System.Drawing.Size(80, 21);
            this.verticalNum.TabIndex = 1;
            // 
            // lampDiameter
            // 
            this.lampDiameter.Location = new System.Drawing.Point(120, 84);
            this.lampDiameter.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.lampDiameter.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.lampDiameter.Name = "lampDiameter";
            this.lampDiameter.Size = new System.Drawing.Size(80, 21);
            this.lampDiameter.TabIndex = 2;
            // 
            // lampDistance
            // 
            this.lampDistance.Location = new System.Drawing.Point(120, 116);
            this.lampDistance.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.lampDistance.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.lampDistance.Name = "lampDistance";
            this.lampDistance.Size = new System.Drawing.Size(80, 21);
            this.lampDistance.TabIndex = 3;
            // 
            // controlNum
            // 
            this.controlNum.Location = new System.Drawing.Point(120, 148);
            this.controlNum.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.controlNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.controlNum.Name = "controlNum";
            this.controlNum.Size = new System.Drawing.Size(80, 21);
            this.controlNum.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(24, 192);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(128, 192);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(75, 23);
            this.btncancel.TabIndex = 6;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // settingwnd
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 232);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.horzontalNum);
            this.Controls.Add(this.verticalNum);
            this.Controls.Add(this.lampDiameter);
            this.Controls.Add(this.lampDistance);
            this.Controls.Add(this.controlNum);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btncancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "settingwnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工程设置";
            ((System.ComponentModel.ISupportInitialize)(this.horzontalNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lampDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown horzontalNum;
        private System.Windows.Forms.NumericUpDown verticalNum;
        private System.Windows.Forms.NumericUpDown lampDiameter;
        private System.Windows.Forms.NumericUpDown lampDistance;
        private System.Windows.Forms.NumericUpDown controlNum;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btncancel;
    }
}
