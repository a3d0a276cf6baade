namespace Led
{
    partial class autosortwnd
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
            this.tubeH = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.tubeW = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.picd = new System.Windows.Forms.PictureBox();
            this.picc = new System.Windows.Forms.PictureBox();
            this.picb = new System.Windows.Forms.PictureBox();
            this.pica = new System.Windows.Forms.PictureBox();
            this.Mirrow_En = new System.Windows.Forms.CheckBox();
            this.S_Z_Type = new System.Windows.Forms.CheckBox();
            this.PortAll = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ControlAll = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.gridH = new System.Windows.Forms.NumericUpDown();
            this.gridW = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.sizeH = new System.Windows.Forms.NumericUpDown();
            this.sizeW = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tubeH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tubeW)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeW)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "水平";
            // 
            // tubeH
            // 
            this.tubeH.Location = new System.Drawing.Point(48, 80);
            this.tubeH.Name = "tubeH";
            this.tubeH.Size = new System.Drawing.Size(64, 21);
            this.tubeH.TabIndex = 1;
            this.tubeH.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tubeH.ValueChanged += new System.EventHandler(this.tubeH_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "垂直";
            // 
            // tubeW
            // 
            this.tubeW.Location = new System.Drawing.Point(48, 48);
            this.tubeW.Name = "tubeW";
            this.tubeW.Size = new System.Drawing.Size(64, 21);
            this.tubeW.TabIndex = 1;
            this.tubeW.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tubeW.ValueChanged += new System.EventHandler(this.tubeW_ValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.picd);
            this.groupBox3.Controls.Add(this.picc);
            this.groupBox3.Controls.Add(this.picb);
            this.groupBox3.Controls.Add(this.pica);
            this.groupBox3.Controls.Add(this.Mirrow_En);
            this.groupBox3.Controls.Add(this.S_Z_Type);
            this.groupBox3.Location = new System.Drawing.Point(16, 120);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(410, 152);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "灯具放置模式";
            // 
            // picd
            // 
            this.picd.Image = global::Ledt.Properties.Resources.S_H_4;
            this.picd.Location = new System.Drawing.Point(304, 72);
            this.picd.Name = "picd";
            this.picd.Size = new System.Drawing.Size(70, 65);
            this.picd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picd.TabIndex = 9;
            this.picd.TabStop = false;
            this.picd.Click += new System.EventHandler(this.picd_Click);
            // 
            // picc
            // 
            this.picc.Image = global::Ledt.Properties.Resources.S_H_3;
            this.picc.Location = new System.Drawing.Point(208, 72);
            this.picc.Name = "picc";
            this.picc.Size = new System.Drawing.Size(70, 65);
            this.picc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picc.TabIndex = 8;
            this.picc.TabStop = false;
            this.picc.Click += new System.EventHandler(this.picc_Click);
            // 
            // picb
            // 
            this.picb.Image = global::Ledt.Properties.Resources.S_H_2;
            this.picb.Location = new System.Drawing.Point(112, 72);
            this.picb.Name = "picb";
            this.picb.Size = new System.Drawing.Size(70, 65);
            this.picb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picb.TabIndex = 7;
            this.picb.TabStop = false;
            this.picb.Click += new System.EventHandler(this.picb_Click);
            // 
            // pica
            // 
            this.pica.Image = global::Ledt.Properties.Resources.S_H_1;
            this.pica.Location = new System.Drawing.Point(16, 72);
            this.pica.Name = "pica";
            this.pica.Size = new System.Drawing.Size(75, 65);
            this.pica.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pica.TabIndex = 6;
            this.pica.TabStop = false;
            this.pica.Click += new System.EventHandler(this.pica_Click);
            // 
            // Mirrow_En
            // 
            this.Mirrow_En.AutoSize = true;
            this.Mirrow_En.Location = new System.Drawing.Point(16, 48);
            this.Mirrow_En.Name = "Mirrow_En";
            this.Mirrow_En.Size = new System.Drawing.Size(108, 16);
            this.Mirrow_En.TabIndex = 4;
            this.Mirrow_En.Text = "水平及垂直翻转";
            this.Mirrow_En.UseVisualStyleBackColor = true;
            this.Mirrow_En.CheckedChanged += new System.EventHandler(this.Mirrow_En_CheckedChanged);
            // 
            // S_Z_Type
            // 
            this.S_Z_Type.AutoSize = true;
            this.S_Z_Type.Location = new System.Drawing.Point(16, 24);
            this.S_Z_Type.Name = "S_Z_Type";
            this.S_Z_Type.Size = new System.Drawing.Size(66, 16);
            this.S_Z_Type.TabIndex = 3;
            this.S_Z_Type.Text = "Z型排列";
            this.S_Z_Type.UseVisualStyleBackColor = true;
            this.S_Z_Type.CheckedChanged += new System.EventHandler(this.S_Z_Type_CheckedChanged);
            // 
            // PortAll
            // 
            this.PortAll.AutoSize = true;
            this.PortAll.Location = new System.Drawing.Point(16, 296);
            this.PortAll.Name = "PortAll";
            this.PortAll.Size = new System.Drawing.Size(132, 16);
            this.PortAll.TabIndex = 5;
            this.PortAll.Text = "后端口按照规则布线";
            this.PortAll.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "灯具数量";
            // 
            // ControlAll
            // 
            this.ControlAll.AutoSize = true;
            this.ControlAll.Location = new System.Drawing.Point(16, 320);
            this.ControlAll.Name = "ControlAll";
            this.ControlAll.Size = new System.Drawing.Size(120, 16);
            this.ControlAll.TabIndex = 6;
            this.ControlAll.Text = "应用到后序控制器";
            this.ControlAll.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(88, 344);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(256, 344);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(75, 23);
            this.btncancel.TabIndex = 8;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // gridH
            // 
            this.gridH.Location = new System.Drawing.Point(184, 80);
            this.gridH.Name = "gridH";
            this.gridH.Size = new System.Drawing.Size(64, 21);
            this.gridH.TabIndex = 10;
            this.gridH.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.gridH.ValueChanged += new System.EventHandler(this.gridH_ValueChanged);
            // 
            // gridW
            // 
            this.gridW.Location = new System.Drawing.Point(184, 48);
            this.gridW.Name = "gridW";
            this.gridW.Size = new System.Drawing.Size(64, 21);
            this.gridW.TabIndex = 9;
            this.gridW.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.gridW.ValueChanged += new System.EventHandler(this.gridW_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(152, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "灯具间隔";
            // 
            // sizeH
            // 
            this.sizeH.Location = new System.Drawing.Point(320, 80);
            this.sizeH.Name = "sizeH";
            this.sizeH.Size = new System.Drawing.Size(64, 21);
            this.sizeH.TabIndex = 15;
            this.sizeH.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // sizeW
            // 
            this.sizeW.Location = new System.Drawing.Point(320, 48);
            this.sizeW.Name = "sizeW";
            this.sizeW.Size = new System.Drawing.Size(64, 21);
            this.sizeW.TabIndex = 14;
            this.sizeW.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(288, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 18;
            this.label11.Text = "放置范围";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.sizeW);
            this.groupBox1.Controls.Add(this.sizeH);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.gridW);
            this.groupBox1.Controls.Add(this.gridH);
            this.groupBox1.Controls.Add(this.btncancel);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.ControlAll);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.PortAll);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.tubeW);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tubeH);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 379);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选项";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(288, 88);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(29, 12);
            this.label24.TabIndex = 22;
            this.label24.Text = "垂直";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(288, 56);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 12);
            this.label23.TabIndex = 21;
            this.label23.Text = "水平";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(152, 88);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(29, 12);
            this.label22.TabIndex = 20;
            this.label22.Text = "垂直";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(152, 56);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 12);
            this.label21.TabIndex = 19;
            this.label21.Text = "水平";
            // 
            // autosortwnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 402);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "autosortwnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "灯具快速放置";
            ((System.ComponentModel.ISupportInitialize)(this.tubeH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tubeW)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeW)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown tubeH;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown tubeW;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox picd;
        private System.Windows.Forms.PictureBox picc;
        private System.Windows.Forms.PictureBox picb;
        private System.Windows.Forms.PictureBox pica;
        private System.Windows.Forms.CheckBox Mirrow_En;
        private System.Windows.Forms.CheckBox S_Z_Type;
        private System.Windows.Forms.CheckBox PortAll;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ControlAll;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.NumericUpDown gridH;
        private System.Windows.Forms.NumericUpDown gridW;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown sizeH;
        private System.Windows.Forms.NumericUpDown sizeW;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
    }
}
