namespace QuickMapping
{
    partial class riverForm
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
            this.Layers_com = new System.Windows.Forms.ComboBox();
            this.apply_btn = new System.Windows.Forms.Button();
            this.apply_to_btn = new System.Windows.Forms.Button();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.yuan_txt = new System.Windows.Forms.TextBox();
            this.xiayyou_txt = new System.Windows.Forms.TextBox();
            this.jiange_txt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Layers_com
            // 
            this.Layers_com.FormattingEnabled = true;
            this.Layers_com.Location = new System.Drawing.Point(98, 13);
            this.Layers_com.Name = "Layers_com";
            this.Layers_com.Size = new System.Drawing.Size(148, 20);
            this.Layers_com.TabIndex = 0;
            this.Layers_com.SelectedIndexChanged += new System.EventHandler(this.Layers_com_SelectedIndexChanged);
            // 
            // apply_btn
            // 
            this.apply_btn.Location = new System.Drawing.Point(18, 137);
            this.apply_btn.Name = "apply_btn";
            this.apply_btn.Size = new System.Drawing.Size(75, 23);
            this.apply_btn.TabIndex = 1;
            this.apply_btn.Text = "执行";
            this.apply_btn.UseVisualStyleBackColor = true;
            this.apply_btn.Click += new System.EventHandler(this.apply_btn_Click);
            // 
            // apply_to_btn
            // 
            this.apply_to_btn.Location = new System.Drawing.Point(106, 137);
            this.apply_to_btn.Name = "apply_to_btn";
            this.apply_to_btn.Size = new System.Drawing.Size(75, 23);
            this.apply_to_btn.TabIndex = 2;
            this.apply_to_btn.Text = "应用到图层";
            this.apply_to_btn.UseVisualStyleBackColor = true;
            // 
            // cancel_btn
            // 
            this.cancel_btn.Location = new System.Drawing.Point(193, 137);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(75, 23);
            this.cancel_btn.TabIndex = 3;
            this.cancel_btn.Text = "取消";
            this.cancel_btn.UseVisualStyleBackColor = true;
            this.cancel_btn.Click += new System.EventHandler(this.cancel_btn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "选择河流图层";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "源头宽度";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "下游宽度";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "间隔长度";
            // 
            // yuan_txt
            // 
            this.yuan_txt.Location = new System.Drawing.Point(98, 41);
            this.yuan_txt.Name = "yuan_txt";
            this.yuan_txt.Size = new System.Drawing.Size(100, 21);
            this.yuan_txt.TabIndex = 8;
            this.yuan_txt.Text = "1";
            // 
            // xiayyou_txt
            // 
            this.xiayyou_txt.Location = new System.Drawing.Point(98, 69);
            this.xiayyou_txt.Name = "xiayyou_txt";
            this.xiayyou_txt.Size = new System.Drawing.Size(100, 21);
            this.xiayyou_txt.TabIndex = 9;
            this.xiayyou_txt.Text = "3";
            // 
            // jiange_txt
            // 
            this.jiange_txt.Location = new System.Drawing.Point(98, 97);
            this.jiange_txt.Name = "jiange_txt";
            this.jiange_txt.Size = new System.Drawing.Size(100, 21);
            this.jiange_txt.TabIndex = 10;
            this.jiange_txt.Text = "0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(216, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "像素";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(216, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "像素";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(216, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "像素";
            // 
            // riverForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 174);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.jiange_txt);
            this.Controls.Add(this.xiayyou_txt);
            this.Controls.Add(this.yuan_txt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancel_btn);
            this.Controls.Add(this.apply_to_btn);
            this.Controls.Add(this.apply_btn);
            this.Controls.Add(this.Layers_com);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "riverForm";
            this.Text = "河流渐变设置";
            this.Load += new System.EventHandler(this.riverForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox Layers_com;
        private System.Windows.Forms.Button apply_btn;
        private System.Windows.Forms.Button apply_to_btn;
        private System.Windows.Forms.Button cancel_btn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox yuan_txt;
        private System.Windows.Forms.TextBox xiayyou_txt;
        private System.Windows.Forms.TextBox jiange_txt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
