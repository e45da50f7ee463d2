using System;
using ESRI.ArcGIS.Geoprocessor;
using System.Windows.Forms;

namespace QuickMapping
{
    partial class BuilddingsForm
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
            this.apply_btn = new System.Windows.Forms.Button();
            this.Canncel_btn = new System.Windows.Forms.Button();
            this.Layers_com = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.X_txt = new System.Windows.Forms.TextBox();
            this.Y_txt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.savePath_txt = new System.Windows.Forms.TextBox();
            this.browns_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // apply_btn
            // 
            this.apply_btn.Location = new System.Drawing.Point(100, 138);
            this.apply_btn.Name = "apply_btn";
            this.apply_btn.Size = new System.Drawing.Size(75, 23);
            this.apply_btn.TabIndex = 0;
            this.apply_btn.Text = "执行";
            this.apply_btn.UseVisualStyleBackColor = true;
            this.apply_btn.Click += new System.EventHandler(this.apply_btn_Click);
            // 
            // Canncel_btn
            // 
            this.Canncel_btn.Location = new System.Drawing.Point(181, 138);
            this.Canncel_btn.Name = "Canncel_btn";
            this.Canncel_btn.Size = new System.Drawing.Size(75, 23);
            this.Canncel_btn.TabIndex = 1;
            this.Canncel_btn.Text = "取消";
            this.Canncel_btn.UseVisualStyleBackColor = true;
            this.Canncel_btn.Click += new System.EventHandler(this.Canncel_btn_Click);
            // 
            // Layers_com
            // 
            this.Layers_com.FormattingEnabled = true;
            this.Layers_com.Location = new System.Drawing.Point(82, 13);
            this.Layers_com.Name = "Layers_com";
            this.Layers_com.Size = new System.Drawing.Size(181, 20);
            this.Layers_com.TabIndex = 2;
            this.Layers_com.SelectedIndexChanged += new System.EventHandler(this.Layers_com_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "图层：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "X偏移量：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Y偏移量：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(204, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "地图单位";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(204, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "地图单位";
            // 
            // X_txt
            // 
            this.X_txt.Location = new System.Drawing.Point(82, 45);
            this.X_txt.Name = "X_txt";
            this.X_txt.Size = new System.Drawing.Size(117, 21);
            this.X_txt.TabIndex = 8;
            this.X_txt.Text = "4";
            // 
            // Y_txt
            // 
            this.Y_txt.Location = new System.Drawing.Point(82, 76);
            this.Y_txt.Name = "Y_txt";
            this.Y_txt.Size = new System.Drawing.Size(116, 21);
            this.Y_txt.TabIndex = 9;
            this.Y_txt.Text = "-3";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "保存路径：";
            // 
            // savePath_txt
            // 
            this.savePath_txt.Location = new System.Drawing.Point(82, 107);
            this.savePath_txt.Name = "savePath_txt";
            this.savePath_txt.Size = new System.Drawing.Size(131, 21);
            this.savePath_txt.TabIndex = 11;
            this.savePath_txt.Text = "C:\\GISTemp\\";
            // 
            // browns_btn
            // 
            this.browns_btn.Location = new System.Drawing.Point(219, 106);
            this.browns_btn.Name = "browns_btn";
            this.browns_btn.Size = new System.Drawing.Size(37, 23);
            this.browns_btn.TabIndex = 12;
            this.browns_btn.Text = "..";
            this.browns_btn.UseVisualStyleBackColor = true;
            this.browns_btn.Click += new System.EventHandler(this.browns_btn_Click);
            // 
            // BuilddingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 168);
            this.Controls.Add(this.browns_btn);
            this.Controls.Add(this.savePath_txt);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.Y_txt);
            this.Controls.Add(this.X_txt);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Layers_com);
            this.Controls.Add(this.Canncel_btn);
            this.Controls.Add(this.apply_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BuilddingsForm";
            this.Text = "生成立体楼块";
            this.Load += new System.EventHandler(this.BuilddingsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button apply_btn;
        private System.Windows.Forms.Button Canncel_btn;
        private System.Windows.Forms.ComboBox Layers_com;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox X_txt;
        private System.Windows.Forms.TextBox Y_txt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox savePath_txt;
        private System.Windows.Forms.Button browns_btn;
    }
}
