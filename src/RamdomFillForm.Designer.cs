namespace QuickMapping
{
    partial class RamdomFillForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.Layers_com = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.apply_btn = new System.Windows.Forms.Button();
            this.buffer_txt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.selectSym_btn = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.minTxt = new System.Windows.Forms.TextBox();
            this.MaxTxt = new System.Windows.Forms.TextBox();
            this.lab = new System.Windows.Forms.Label();
            this.savePath_txt = new System.Windows.Forms.TextBox();
            this.browse_btn = new System.Windows.Forms.Button();
            this.Cancel_btn = new System.Windows.Forms.Button();
            this.lab5 = new System.Windows.Forms.Label();
            this.minPointDis_txt = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择面图层：";
            // 
            // Layers_com
            // 
            this.Layers_com.FormattingEnabled = true;
            this.Layers_com.Location = new System.Drawing.Point(105, 13);
            this.Layers_com.Name = "Layers_com";
            this.Layers_com.Size = new System.Drawing.Size(133, 20);
            this.Layers_com.TabIndex = 1;
            this.Layers_com.SelectedIndexChanged += new System.EventHandler(this.Layers_com_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "边界收缩：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "最小符号值：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(135, 156);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "最大符号值";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "选择点符号：";
            // 
            // apply_btn
            // 
            this.apply_btn.Location = new System.Drawing.Point(75, 219);
            this.apply_btn.Name = "apply_btn";
            this.apply_btn.Size = new System.Drawing.Size(71, 23);
            this.apply_btn.TabIndex = 6;
            this.apply_btn.Text = "应用";
            this.apply_btn.UseVisualStyleBackColor = true;
            this.apply_btn.Click += new System.EventHandler(this.apply_btn_Click);
            // 
            // buffer_txt
            // 
            this.buffer_txt.Location = new System.Drawing.Point(105, 48);
            this.buffer_txt.Name = "buffer_txt";
            this.buffer_txt.Size = new System.Drawing.Size(75, 21);
            this.buffer_txt.TabIndex = 7;
            this.buffer_txt.Text = "200";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(185, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "地图单位";
            // 
            // selectSym_btn
            // 
            this.selectSym_btn.Location = new System.Drawing.Point(198, 118);
            this.selectSym_btn.Name = "selectSym_btn";
            this.selectSym_btn.Size = new System.Drawing.Size(40, 23);
            this.selectSym_btn.TabIndex = 9;
            this.selectSym_btn.Text = "...";
            this.selectSym_btn.UseVisualStyleBackColor = true;
            this.selectSym_btn.Click += new System.EventHandler(this.selectSym_btn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(105, 103);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(57, 55);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // minTxt
            // 
            this.minTxt.Location = new System.Drawing.Point(93, 150);
            this.minTxt.Name = "minTxt";
            this.minTxt.Size = new System.Drawing.Size(31, 21);
            this.minTxt.TabIndex = 11;
            this.minTxt.Text = "10";
            // 
            // MaxTxt
            // 
            this.MaxTxt.Location = new System.Drawing.Point(207, 150);
            this.MaxTxt.Name = "MaxTxt";
            this.MaxTxt.Size = new System.Drawing.Size(31, 21);
            this.MaxTxt.TabIndex = 12;
            this.MaxTxt.Text = "40";
            // 
            // lab
            // 
            this.lab.AutoSize = true;
            this.lab.Location = new System.Drawing.Point(15, 190);
            this.lab.Name = "lab";
            this.lab.Size = new System.Drawing.Size(65, 12);
            this.lab.TabIndex = 13;
            this.lab.Text = "保存路径：";
            // 
            // savePath_txt
            // 
            this.savePath_txt.Location = new System.Drawing.Point(80, 184);
            this.savePath_txt.Name = "savePath_txt";
            this.savePath_txt.Size = new System.Drawing.Size(120, 21);
            this.savePath_txt.TabIndex = 14;
            this.savePath_txt.Text = "C:\\GIStemp";
            // 
            // browse_btn
            // 
            this.browse_btn.Location = new System.Drawing.Point(212, 182);
            this.browse_btn.Name = "browse_btn";
            this.browse_btn.Size = new System.Drawing.Size(26, 23);
            this.browse_btn.TabIndex = 15;
            this.browse_btn.Text = "...";
            this.browse_btn.UseVisualStyleBackColor = true;
            this.browse_btn.Click += new System.EventHandler(this.browse_btn_Click);
            // 
            // Cancel_btn
            // 
            this.Cancel_btn.Location = new System.Drawing.Point(164, 219);
            this.Cancel_btn.Name = "Cancel_btn";
            this.Cancel_btn.Size = new System.Drawing.Size(71, 23);
            this.Cancel_btn.TabIndex = 16;
            this.Cancel_btn.Text = "取消";
            this.Cancel_btn.UseVisualStyleBackColor = true;
            this.Cancel_btn.Click += new System.EventHandler(this.Cancel_btn_Click);
            // 
            // lab5
            // 
            this.lab5.AutoSize = true;
            this.lab5.Location = new System.Drawing.Point(14, 84);
            this.lab5.Name = "lab5";
            this.lab5.Size = new System.Drawing.Size(77, 12);
            this.lab5.TabIndex = 17;
            this.lab5.Text = "最小符号距离";
            // 
            // minPointDis_txt
            // 
            this.minPointDis_txt.Location = new System.Drawing.Point(105, 76);
            this.minPointDis_txt.Name = "minPointDis_txt";
            this.minPointDis_txt.Size = new System.Drawing.Size(75, 21);
            this.minPointDis_txt.TabIndex = 18;
            this.minPointDis_txt.Text = "200";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(185, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 19;
            this.label7.Text = "地图单位";
            // 
            // RamdomFillForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 251);
            this.Controls.Add(this.minTxt);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.minPointDis_txt);
            this.Controls.Add(this.lab5);
            this.Controls.Add(this.Cancel_btn);
            this.Controls.Add(this.browse_btn);
            this.Controls.Add(this.savePath_txt);
            this.Controls.Add(this.lab);
            this.Controls.Add(this.MaxTxt);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.selectSym_btn);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buffer_txt);
            this.Controls.Add(this.apply_btn);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Layers_com);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RamdomFillForm";
            this.Text = "生成随机符号";
            this.Load += new System.EventHandler(this.RamdomFillForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Layers_com;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button apply_btn;
        private System.Windows.Forms.TextBox buffer_txt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button selectSym_btn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox minTxt;
        private System.Windows.Forms.TextBox MaxTxt;
        private System.Windows.Forms.Label lab;
        private System.Windows.Forms.TextBox savePath_txt;
        private System.Windows.Forms.Button browse_btn;
        private System.Windows.Forms.Button Cancel_btn;
        private System.Windows.Forms.Label lab5;
        private System.Windows.Forms.TextBox minPointDis_txt;
        private System.Windows.Forms.Label label7;
    }
}
