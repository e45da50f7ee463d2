namespace QuickMapping
{
    partial class FourColorForm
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
            // Only the designer container is disposed; the ArcObjects references the form holds
            // are not released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dispose releases the window handle and the controls added to Controls.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Layers_com = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.apply_btn = new System.Windows.Forms.Button();
            this.Cancel_btn = new System.Windows.Forms.Button();
            this.ApplyTo_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Layers_com
            // 
            this.Layers_com.FormattingEnabled = true;
            this.Layers_com.Location = new System.Drawing.Point(142, 18);
            this.Layers_com.Margin = new System.Windows.Forms.Padding(4);
            this.Layers_com.Name = "Layers_com";
            this.Layers_com.Size = new System.Drawing.Size(324, 26);
            this.Layers_com.TabIndex = 0;
            this.Layers_com.SelectedIndexChanged += new System.EventHandler(this.Layers_com_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 22);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "选择面图层：";
            // 
            // apply_btn
            // 
            this.apply_btn.Location = new System.Drawing.Point(106, 76);
            this.apply_btn.Margin = new System.Windows.Forms.Padding(4);
            this.apply_btn.Name = "apply_btn";
            this.apply_btn.Size = new System.Drawing.Size(111, 36);
            this.apply_btn.TabIndex = 2;
            this.apply_btn.Text = "应用";
            this.apply_btn.UseVisualStyleBackColor = true;
            this.apply_btn.Click += new System.EventHandler(this.apply_btn_Click);
            // 
            // Cancel_btn
            // 
            this.Cancel_btn.Location = new System.Drawing.Point(351, 76);
            this.Cancel_btn.Margin = new System.Windows.Forms.Padding(4);
            this.Cancel_btn.Name = "Cancel_btn";
            this.Cancel_btn.Size = new System.Drawing.Size(111, 36);
            this.Cancel_btn.TabIndex = 3;
            this.Cancel_btn.Text = "取消";
            this.Cancel_btn.UseVisualStyleBackColor = true;
            this.Cancel_btn.Click += new System.EventHandler(this.Cancel_btn_Click);
            // 
            // ApplyTo_btn
            // 
            this.ApplyTo_btn.Location = new System.Drawing.Point(230, 76);
            this.ApplyTo_btn.Margin = new System.Windows.Forms.Padding(4);
            this.ApplyTo_btn.Name = "ApplyTo_btn";
            this.ApplyTo_btn.Size = new System.Drawing.Size(111, 36);
            this.ApplyTo_btn.TabIndex = 4;
            this.ApplyTo_btn.Text = "应用到图层";
            this.ApplyTo_btn.UseVisualStyleBackColor = true;
            this.ApplyTo_btn.Click += new System.EventHandler(this.ApplyTo_btn_Click);
            // 
            // FourColorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 132);
            this.Controls.Add(this.ApplyTo_btn);
            this.Controls.Add(this.Cancel_btn);
            this.Controls.Add(this.apply_btn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Layers_com);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FourColorForm";
            this.Text = "四色配图";
            this.Load += new System.EventHandler(this.FourColorForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox Layers_com;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button apply_btn;
        private System.Windows.Forms.Button Cancel_btn;
        private System.Windows.Forms.Button ApplyTo_btn;


    }
}
