/*
 * Exports one image per top-level map layer. Apply checks the resolution and saves each top-level
 * layer's visibility. For each layer in turn it makes only that layer visible and calls
 * exportView, which writes a PNG or JPEG named after the layer into the chosen folder. Afterwards
 * the saved visibility is restored and the view is redrawn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;

namespace QuickMapping
{
    /// <summary>
    /// 批量导出图片：每个顶层图层单独显示并导出一张图片
    /// </summary>
    public partial class exportAllForm : Form
    {
        public exportAllForm()
        {
            InitializeComponent();
        }

        private void exportAllForm_Load(object sender, EventArgs e)
        {
            format_com.DropDownStyle = ComboBoxStyle.DropDownList;
            format_com.Items.Add("PNG");
            format_com.Items.Add("JPG");
            format_com.SelectedIndex = 0;
        }

        private void browse_btn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = @"C:\";
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                path_txt.Text = fbd.SelectedPath;
            }
            fbd.Dispose();
        }

        private void apply_btn_Click(object sender, EventArgs e)
        {
            double dpi;
            // The resolution must parse as a number above zero; 0 or non-numeric text is rejected
            // before anything changes.
            if (!double.TryParse(dpi_txt.Text, out dpi) || dpi <= 0)
            {
                MessageBox.Show("请输入正确的分辨率");
                return;
            }
            AppTools.CreateTempPath(path_txt.Text);
            IActiveView pActiveView = ArcMap.Document.ActivatedView;
            IMap pMap = pActiveView.FocusMap;
            // Saved by index so the same positions can be restored after the loop.
            List<bool> visible = new List<bool>();
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                visible.Add(pMap.get_Layer(i).Visible);
            }
            //每次只显示一个顶层图层
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                for (int j = 0; j < pMap.LayerCount; j++)
                {
                    // Exactly one top-level layer, the i-th, is visible on each pass.
                    pMap.get_Layer(j).Visible = (i == j);
                }
                // Files are named after layers, so top-level layers that share a name get the same
                // file path.
                exportView(pActiveView, pMap.get_Layer(i).Name, dpi);
            }
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                pMap.get_Layer(i).Visible = visible[i];
            }
            pActiveView.Refresh();
            MessageBox.Show("导出完成！");
        }

        private void exportView(IActiveView pActiveView, string name, double dpi)
        {
            IExport pExport;
            if (format_com.Text == "PNG")
            {
                pExport = new ExportPNGClass();
            }
            else
            {
                pExport = new ExportJPEGClass();
            }
            pExport.ExportFileName = Path.Combine(path_txt.Text, name + "." + format_com.Text.ToLower());
            pExport.Resolution = dpi;
            //按分辨率放大屏幕上的视图范围
            tagRECT frame = pActiveView.ExportFrame;
            tagRECT exportRect = new tagRECT();
            // Pixel size scales the on-screen frame from 96 dpi: an 800-pixel-wide frame at 300
            // dpi becomes 800 * 300 / 96 = 2500 pixels.
            exportRect.right = (int)((frame.right - frame.left) * dpi / 96);
            exportRect.bottom = (int)((frame.bottom - frame.top) * dpi / 96);
            IEnvelope pPixelBounds = new EnvelopeClass();
            pPixelBounds.PutCoords(0, 0, exportRect.right, exportRect.bottom);
            pExport.PixelBounds = pPixelBounds;
            // StartExporting yields the device context that Output draws into; FinishExporting and
            // then Cleanup complete and release the export, in that order.
            int hDC = pExport.StartExporting();
            // Output gets the resolution truncated to an integer, so 150.5 draws at 150 while the
            // exporter keeps 150.5.
            pActiveView.Output(hDC, (int)dpi, ref exportRect, null, null);
            pExport.FinishExporting();
            pExport.Cleanup();
        }

        private void cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
