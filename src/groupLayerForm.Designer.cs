namespace QuickMapping
{
    partial class groupLayerForm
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
            this.apply = new System.Windows.Forms.Button();
            this.cancle_btn = new System.Windows.Forms.Button();
            this.scale_txt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.addScale_btn = new System.Windows.Forms.Button();
            this.delete_btn = new System.Windows.Forms.Button();
            this.import_btn = new System.Windows.Forms.Button();
            this.google_btn = new System.Windows.Forms.Button();
            this.scale_gridview = new System.Windows.Forms.DataGridView();
            this.delete_all_btn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.scale_gridview)).BeginInit();
            this.SuspendLayout();
            // 
            // apply
            // 
            this.apply.Location = new System.Drawing.Point(78, 258);
            this.apply.Name = "apply";
            this.apply.Size = new System.Drawing.Size(58, 29);
            this.apply.TabIndex = 0;
            this.apply.Text = "应用";
            this.apply.UseVisualStyleBackColor = true;
            this.apply.Click += new System.EventHandler(this.apply_Click);
            // 
            // cancle_btn
            // 
            this.cancle_btn.Location = new System.Drawing.Point(147, 258);
            this.cancle_btn.Name = "cancle_btn";
            this.cancle_btn.Size = new System.Drawing.Size(60, 29);
            this.cancle_btn.TabIndex = 1;
            this.cancle_btn.Text = "取消";
            this.cancle_btn.UseVisualStyleBackColor = true;
            this.cancle_btn.Click += new System.EventHandler(this.cancle_btn_Click);
            // 
            // scale_txt
            // 
            this.scale_txt.Location = new System.Drawing.Point(99, 12);
            this.scale_txt.Name = "scale_txt";
            this.scale_txt.Size = new System.Drawing.Size(100, 21);
            this.scale_txt.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "输入比例尺";
            // 
            // addScale_btn
            // 
            this.addScale_btn.Location = new System.Drawing.Point(211, 39);
            this.addScale_btn.Name = "addScale_btn";
            this.addScale_btn.Size = new System.Drawing.Size(75, 23);
            this.addScale_btn.TabIndex = 5;
            this.addScale_btn.Text = "添加";
            this.addScale_btn.UseVisualStyleBackColor = true;
            this.addScale_btn.Click += new System.EventHandler(this.addScale_btn_Click);
            // 
            // delete_btn
            // 
            this.delete_btn.Location = new System.Drawing.Point(212, 69);
            this.delete_btn.Name = "delete_btn";
            this.delete_btn.Size = new System.Drawing.Size(75, 23);
            this.delete_btn.TabIndex = 6;
            this.delete_btn.Text = "删除";
            this.delete_btn.UseVisualStyleBackColor = true;
            this.delete_btn.Click += new System.EventHandler(this.delete_btn_Click);
            // 
            // import_btn
            // 
            this.import_btn.Location = new System.Drawing.Point(212, 125);
            this.import_btn.Name = "import_btn";
            this.import_btn.Size = new System.Drawing.Size(75, 23);
            this.import_btn.TabIndex = 7;
            this.import_btn.Text = "导入";
            this.import_btn.UseVisualStyleBackColor = true;
            this.import_btn.Click += new System.EventHandler(this.import_btn_Click);
            // 
            // google_btn
            // 
            this.google_btn.Location = new System.Drawing.Point(212, 154);
            this.google_btn.Name = "google_btn";
            this.google_btn.Size = new System.Drawing.Size(75, 23);
            this.google_btn.TabIndex = 8;
            this.google_btn.Text = "google方案";
            this.google_btn.UseVisualStyleBackColor = true;
            this.google_btn.Click += new System.EventHandler(this.google_btn_Click);
            // 
            // scale_gridview
            // 
            this.scale_gridview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.scale_gridview.Location = new System.Drawing.Point(11, 40);
            this.scale_gridview.Name = "scale_gridview";
            this.scale_gridview.ReadOnly = true;
            this.scale_gridview.RowHeadersWidth = 80;
            this.scale_gridview.RowTemplate.Height = 23;
            this.scale_gridview.Size = new System.Drawing.Size(194, 213);
            this.scale_gridview.TabIndex = 9;
            this.scale_gridview.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.scale_gridview_RowPostPaint);
            // 
            // delete_all_btn
            // 
            this.delete_all_btn.Location = new System.Drawing.Point(212, 97);
            this.delete_all_btn.Name = "delete_all_btn";
            this.delete_all_btn.Size = new System.Drawing.Size(75, 23);
            this.delete_all_btn.TabIndex = 10;
            this.delete_all_btn.Text = "删除全部";
            this.delete_all_btn.UseVisualStyleBackColor = true;
            this.delete_all_btn.Click += new System.EventHandler(this.delete_all_btn_Click);
            // 
            // groupLayerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 291);
            this.Controls.Add(this.delete_all_btn);
            this.Controls.Add(this.scale_gridview);
            this.Controls.Add(this.google_btn);
            this.Controls.Add(this.import_btn);
            this.Controls.Add(this.delete_btn);
            this.Controls.Add(this.addScale_btn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.scale_txt);
            this.Controls.Add(this.cancle_btn);
            this.Controls.Add(this.apply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "groupLayerForm";
            this.Text = "按比例设置分组";
            this.Load += new System.EventHandler(this.groupLayerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.scale_gridview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button apply;
        private System.Windows.Forms.Button cancle_btn;
        private System.Windows.Forms.TextBox scale_txt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button addScale_btn;
        private System.Windows.Forms.Button delete_btn;
        private System.Windows.Forms.Button import_btn;
        private System.Windows.Forms.Button google_btn;
        private System.Windows.Forms.DataGridView scale_gridview;
        private System.Windows.Forms.Button delete_all_btn;
    }
}
