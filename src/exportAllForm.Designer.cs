namespace QuickMapping
{
    partial class exportAllForm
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.path_txt = new System.Windows.Forms.TextBox();
            this.browse_btn = new System.Windows.Forms.Button();
            this.format_com = new System.Windows.Forms.ComboBox();
            this.dpi_txt = new System.Windows.Forms.TextBox();
            this.apply_btn = new System.Windows.Forms.Button();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Text = "保存路径：";
            // 
            // path_txt
            // 
            this.path_txt.Location = new System.Drawing.Point(90, 13);
            this.path_txt.Name = "path_txt";
            this.path_txt.Size = new System.Drawing.Size(150, 21);
            this.path_txt.TabIndex = 0;
            this.path_txt.Text = "C:\\GIStemp";
            // 
            // browse_btn
            // 
            this.browse_btn.Location = new System.Drawing.Point(246, 11);
            this.browse_btn.Name = "browse_btn";
            this.browse_btn.Size = new System.Drawing.Size(26, 23);
            this.browse_btn.TabIndex = 1;
            this.browse_btn.Text = "...";
            this.browse_btn.UseVisualStyleBackColor = true;
            this.browse_btn.Click += new System.EventHandler(this.browse_btn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 48);
            this.label2.Name = "label2";
            this.label2.Text = "图片格式：";
            // 
            // format_com
            // 
            this.format_com.FormattingEnabled = true;
            this.format_com.Location = new System.Drawing.Point(90, 45);
            this.format_com.Name = "format_com";
            this.format_com.Size = new System.Drawing.Size(182, 20);
            this.format_com.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 80);
            this.label3.Name = "label3";
            this.label3.Text = "分辨率(dpi)：";
            // 
            // dpi_txt
            // 
            this.dpi_txt.Location = new System.Drawing.Point(90, 77);
            this.dpi_txt.Name = "dpi_txt";
            this.dpi_txt.Size = new System.Drawing.Size(182, 21);
            this.dpi_txt.TabIndex = 3;
            this.dpi_txt.Text = "96";
            // 
            // apply_btn
            // 
            this.apply_btn.Location = new System.Drawing.Point(116, 112);
            this.apply_btn.Name = "apply_btn";
            this.apply_btn.Size = new System.Drawing.Size(75, 23);
            this.apply_btn.TabIndex = 4;
            this.apply_btn.Text = "导出";
            this.apply_btn.UseVisualStyleBackColor = true;
            this.apply_btn.Click += new System.EventHandler(this.apply_btn_Click);
            // 
            // cancel_btn
            // 
            this.cancel_btn.Location = new System.Drawing.Point(197, 112);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(75, 23);
            this.cancel_btn.TabIndex = 5;
            this.cancel_btn.Text = "取消";
            this.cancel_btn.UseVisualStyleBackColor = true;
            this.cancel_btn.Click += new System.EventHandler(this.cancel_btn_Click);
            // 
            // exportAllForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 148);
            this.Controls.Add(this.cancel_btn);
            this.Controls.Add(this.apply_btn);
            this.Controls.Add(this.dpi_txt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.format_com);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.browse_btn);
            this.Controls.Add(this.path_txt);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "exportAllForm";
            this.Text = "批量导出图片";
            this.Load += new System.EventHandler(this.exportAllForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox path_txt;
        private System.Windows.Forms.Button browse_btn;
        private System.Windows.Forms.ComboBox format_com;
        private System.Windows.Forms.TextBox dpi_txt;
        private System.Windows.Forms.Button apply_btn;
        private System.Windows.Forms.Button cancel_btn;
    }
}
