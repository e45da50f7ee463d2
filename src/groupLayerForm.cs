/*
 * Lets the user build a list of map scales, typed in, imported from a text file or filled from a
 * preset, and then regroups the map by them. Applying replaces every top-level layer of the view's
 * focus map with one group layer per scale. Each group holds its own copies of all the original
 * layers and is visible over the band from its scale down to the next one. The view comes only
 * from the second constructor and is read only by apply.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using System.Collections;
using ESRI.ArcGIS.esriSystem;

namespace QuickMapping
{
    public partial class groupLayerForm : Form
    {
        ESRI.ArcGIS.Carto.IActiveView pActiveView = null;
        public groupLayerForm()
        {
            InitializeComponent();
        }
        public groupLayerForm(ESRI.ArcGIS.Carto.IActiveView tActiveView)
        {
            InitializeComponent();
            pActiveView = tActiveView;
        }

        private void addScale_btn_Click(object sender, EventArgs e)
        {
            try
            {
                // A negative entry is turned positive, so -5000 is added as 5000; text that does
                // not parse goes to the catch, and nothing is added.
                double scale=double.Parse(scale_txt.Text);
                if (scale < 0)
                {
                    scale *= -1;
                }
                this.scale_gridview.Rows.Add(scale);
                // Re-sorting in descending order after every add keeps the largest scale first,
                // which is the order apply relies on when it pairs each row with the next.
                scale_gridview.Sort(scale_gridview.Columns[0], System.ComponentModel.ListSortDirection.Descending);
            }
            catch
            {
                MessageBox.Show("请输入正确的数字");
            }
        }

        private void delete_btn_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is removed; with no selection the index throws and
                // the catch ignores it.
                scale_gridview.Rows.Remove(scale_gridview.SelectedRows[0]);
            }
            catch { }
        }

        private void google_btn_Click(object sender, EventArgs e)
        {
            // Replaces the list with twenty preset scales, largest first, each about half the one
            // before.
            scale_gridview.Rows.Clear();
            scale_gridview.Rows.Add(591657527.591555);
            scale_gridview.Rows.Add(295828763.7957770);
            scale_gridview.Rows.Add(147914381.8978890);
            scale_gridview.Rows.Add(73957190.9489440);
            scale_gridview.Rows.Add(36978595.4744720);
            scale_gridview.Rows.Add(18489297.7372360);
            scale_gridview.Rows.Add(9244648.8686180);
            scale_gridview.Rows.Add(4622324.4343090);
            scale_gridview.Rows.Add(2311162.2171550);
            scale_gridview.Rows.Add(1155581.1085770);
            scale_gridview.Rows.Add(577790.5542890);
            scale_gridview.Rows.Add(288895.2771440);
            scale_gridview.Rows.Add(144447.6385720);
            scale_gridview.Rows.Add(72223.8192860);
            scale_gridview.Rows.Add(36111.9096430);
            scale_gridview.Rows.Add(18055.9548220);
            scale_gridview.Rows.Add(9027.9774110);
            scale_gridview.Rows.Add(4513.9887050);
            scale_gridview.Rows.Add(2256.9943530);
            scale_gridview.Rows.Add(1128.4971760);
        }

        private void groupLayerForm_Load(object sender, EventArgs e)
        {
              // One programmatically sorted column and no blank new-row line, so RowCount equals
              // the number of entered scales and header clicks do not reorder rows.
              scale_gridview.ColumnCount = 1;
              scale_gridview.AllowUserToAddRows = false;
              scale_gridview.Columns[0].Name = "scale";
              scale_gridview.Columns["scale"].HeaderText = "比例尺";
              scale_gridview.Columns["scale"].SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        private void scale_gridview_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number right-aligned in the row header, kept 4 pixels short of
            // the header's width.
            System.Drawing.Rectangle rRect = new System.Drawing.Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, scale_gridview.RowHeadersWidth - 4, e.RowBounds.Height);
            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), scale_gridview.RowHeadersDefaultCellStyle.Font, rRect, scale_gridview.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        private void delete_all_btn_Click(object sender, EventArgs e)
        {
            scale_gridview.Rows.Clear();
        }


        private void apply_Click(object sender, EventArgs e)
        {
            if (scale_gridview.Rows.Count != 0)
            {
                // Every row is validated before the map is cleared, so a blank or non-numeric row,
                // for example from an imported file, leaves the map as it was.
                string ss = scale_gridview.Rows[0].Cells[0].Value.ToString();
                try
                {
                    double f = double.Parse(ss);
                    for (int i = 1; i < scale_gridview.RowCount; i++)
                    {
                        f = double.Parse(scale_gridview.Rows[i].Cells[0].Value.ToString());
                    }
                }
                catch (Exception)
                {
                    string message = "文本格式错误，比例尺模板应该定义为纯数字!" + Environment.NewLine;
                    message = message + "比例尺模板为txt格式文本，其格式如下：" + Environment.NewLine;
                    message +=Environment.NewLine;
                    message = message + "10000" + Environment.NewLine;
                    message = message + "5000" + Environment.NewLine;
                    message = message + "2500" + Environment.NewLine;
                    message = message + "1000" + Environment.NewLine;
                    System.Windows.Forms.MessageBox.Show(message);
                    return;
                }

                // The layers are collected before ClearLayers, because clearing the map leaves
                // nothing to copy from.
                IMap map = pActiveView.FocusMap;
                ArrayList arr = new ArrayList();
                for (int i = 0; i < map.LayerCount; i++)
                {
                    ILayer layer = map.get_Layer(i);
                    arr.Add(layer);
                }
                map.ClearLayers();
                for (int i = 0; i < scale_gridview.RowCount; i++)
                {
                    IGroupLayer grouplayer = new GroupLayerClass();
                    double scale = double.Parse(scale_gridview.Rows[i].Cells[0].Value.ToString());
                    // Row i sets the zoomed-out limit to its own scale and the zoomed-in limit to
                    // the next row's scale plus 10. With rows 10000, 5000 and 2500, the groups
                    // cover 10000 to 5010, 5000 to 2510, and 2500 with no inner limit. The bands
                    // follow the row order as it stands, and imported rows are not sorted.
                    grouplayer.MinimumScale = scale;
                    grouplayer.Name = scale.ToString();
                    if (i < scale_gridview.RowCount - 1)
                    {
                        double scale1 = double.Parse(scale_gridview.Rows[i + 1].Cells[0].Value.ToString());
                        grouplayer.MaximumScale = scale1+10;
                    }
                    for (int j = 0; j < arr.Count; j++)
                    {
                        ILayer l = arr[j] as ILayer;
                        IObjectCopy copy = new ObjectCopyClass();
                        // Each group gets its own IObjectCopy copy of every layer, so the groups
                        // do not share layer objects with each other.
                        ILayer layer = copy.Copy(l) as ILayer;
                        grouplayer.Add(layer);
                    }
                    map.AddLayer(grouplayer);
                }
                pActiveView.Refresh();
                // Apply is disabled after a run, so a second click does not regroup the map's new
                // groups.
                apply.Enabled = false;
            }
            else
            {
                MessageBox.Show("没有任何比例尺");
            }
        }

        private void cancle_btn_Click(object sender, EventArgs e)
        {
            pActiveView = null; 
            this.Close();
        }

        private void import_btn_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = "c:\\";
            ofd.Filter = "文本文件|*.txt";
            ofd.RestoreDirectory = true;
            ofd.FilterIndex = 1;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Rows are cleared before reading, then each line is added as text, blank lines
                // included; nothing is parsed until apply validates the rows.
                scale_gridview.Rows.Clear();
                using (System.IO.StreamReader sr = new System.IO.StreamReader(ofd.FileName))
                {
                    string strScale = "";
                    while ((strScale = sr.ReadLine()) != null)
                    {
                        this.scale_gridview.Rows.Add(strScale);
                    }
                }
            }
            ofd.Dispose();
        }
    }
}
