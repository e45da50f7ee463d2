namespace QuickMapping
{
    partial class LabelStackForm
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
            this.Fields_com = new System.Windows.Forms.ComboBox();
            this.chars_txt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.apply_btn = new System.Windows.Forms.Button();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Text = "选择图层：";
            // 
            // Layers_com
            // 
            this.Layers_com.FormattingEnabled = true;
            this.Layers_com.Location = new System.Drawing.Point(110, 13);
            this.Layers_com.Name = "Layers_com";
            this.Layers_com.Size = new System.Drawing.Size(160, 20);
            this.Layers_com.TabIndex = 0;
            this.Layers_com.SelectedIndexChanged += new System.EventHandler(this.Layers_com_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 48);
            this.label2.Name = "label2";
            this.label2.Text = "标注字段：";
            // 
            // Fields_com
            // 
            this.Fields_com.FormattingEnabled = true;
            this.Fields_com.Location = new System.Drawing.Point(110, 45);
            this.Fields_com.Name = "Fields_com";
            this.Fields_com.Size = new System.Drawing.Size(160, 20);
            this.Fields_com.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 80);
            this.label3.Name = "label3";
            this.label3.Text = "每行字符数：";
            // 
            // chars_txt
            // 
            this.chars_txt.Location = new System.Drawing.Point(110, 77);
            this.chars_txt.Name = "chars_txt";
            this.chars_txt.Size = new System.Drawing.Size(160, 21);
            this.chars_txt.TabIndex = 2;
            this.chars_txt.Text = "4";
            // 
            // apply_btn
            // 
            this.apply_btn.Location = new System.Drawing.Point(110, 112);
            this.apply_btn.Name = "apply_btn";
            this.apply_btn.Size = new System.Drawing.Size(75, 23);
            this.apply_btn.TabIndex = 3;
            this.apply_btn.Text = "应用";
            this.apply_btn.UseVisualStyleBackColor = true;
            this.apply_btn.Click += new System.EventHandler(this.apply_btn_Click);
            // 
            // cancel_btn
            // 
            this.cancel_btn.Location = new System.Drawing.Point(195, 112);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(75, 23);
            this.cancel_btn.TabIndex = 4;
            this.cancel_btn.Text = "取消";
            this.cancel_btn.UseVisualStyleBackColor = true;
            this.cancel_btn.Click += new System.EventHandler(this.cancel_btn_Click);
            // 
            // LabelStackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 148);
            this.Controls.Add(this.cancel_btn);
            this.Controls.Add(this.apply_btn);
            this.Controls.Add(this.chars_txt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Fields_com);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Layers_com);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LabelStackForm";
            this.Text = "标注堆叠";
            this.Load += new System.EventHandler(this.LabelStackForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox Layers_com;
        private System.Windows.Forms.ComboBox Fields_com;
        private System.Windows.Forms.TextBox chars_txt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button apply_btn;
        private System.Windows.Forms.Button cancel_btn;
    }
}
