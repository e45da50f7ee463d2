/*
 * Turns a polygon feature layer of the current map into line layers: inner lines from the
 * polygons' own boundaries, and outer lines from the boundary of the dissolved polygons. The
 * three-argument constructor stores the map view, the table-of-contents view and an optional
 * pre-selected layer. On load, the map's polygon layers are gathered into a list kept
 * index-aligned with the combo box, and the pre-selected layer is chosen. The apply button creates
 * the output folders and runs the inner step, then the outer step, through the geoprocessor. Each
 * step looks up its new layer by name, gives it a line symbol and refreshes both views.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;

namespace QuickMapping
{
    public class GeneraLines : Form
    {
        private ComboBox Layers_com;
        private Label label1;
        private CheckBox waiPoyline_ck;
        private CheckBox neiPolyline_ck;
        private Button apply_btn;
        private Button cancel_btn;
        private TextBox waiPath_txt;
        private TextBox neiPath_txt;
        private Button wai_btn;
        private Button nei_btn;
        private ProgressBar pro_Bar;
        private Label process_Lab;

        private IContainer components = null;

        /// <summary>
        /// Set only by the three-argument constructor; its FocusMap is read to list and look up
        /// layers, and both views are refreshed after each output layer is styled.
        /// </summary>
        private IActiveView pActiveView;
        private IContentsView pTocView;

        //存放地图中的面图层
        private ArrayList polygonLayers;
        //被选中的面图层
        private ILayer selectedLayer;

        /// <summary>
        /// Copied from the text boxes when apply is clicked, so both generate methods use the
        /// folders as they stood at that moment.
        /// </summary>
        private string waiPath;
        private string neiPath;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗体控件
        /// </summary>
        private void InitializeComponent()
        {
            this.Layers_com = new ComboBox();
            this.label1 = new Label();
            this.waiPoyline_ck = new CheckBox();
            this.neiPolyline_ck = new CheckBox();
            this.apply_btn = new Button();
            this.cancel_btn = new Button();
            this.waiPath_txt = new TextBox();
            this.neiPath_txt = new TextBox();
            this.wai_btn = new Button();
            this.nei_btn = new Button();
            this.pro_Bar = new ProgressBar();
            this.process_Lab = new Label();
            this.SuspendLayout();
            // 
            // Layers_com
            // 
            this.Layers_com.FormattingEnabled = true;
            this.Layers_com.Location = new Point(120, 12);
            this.Layers_com.Name = "Layers_com";
            this.Layers_com.Size = new Size(227, 20);
            this.Layers_com.TabIndex = 0;
            this.Layers_com.SelectedIndexChanged += new EventHandler(this.Layers_com_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "选择面状图层";
            // 
            // waiPoyline_ck
            // 
            this.waiPoyline_ck.AutoSize = true;
            this.waiPoyline_ck.Checked = true;
            this.waiPoyline_ck.CheckState = CheckState.Checked;
            this.waiPoyline_ck.Location = new Point(29, 46);
            this.waiPoyline_ck.Name = "waiPoyline_ck";
            this.waiPoyline_ck.Size = new Size(84, 16);
            this.waiPoyline_ck.TabIndex = 2;
            this.waiPoyline_ck.Text = "生成外边线";
            this.waiPoyline_ck.UseVisualStyleBackColor = true;
            // 
            // neiPolyline_ck
            // 
            this.neiPolyline_ck.AutoSize = true;
            this.neiPolyline_ck.Checked = true;
            this.neiPolyline_ck.CheckState = CheckState.Checked;
            this.neiPolyline_ck.Location = new Point(29, 85);
            this.neiPolyline_ck.Name = "neiPolyline_ck";
            this.neiPolyline_ck.Size = new Size(84, 16);
            this.neiPolyline_ck.TabIndex = 3;
            this.neiPolyline_ck.Text = "生成内边线";
            this.neiPolyline_ck.UseVisualStyleBackColor = true;
            // 
            // apply_btn
            // 
            this.apply_btn.Location = new Point(186, 116);
            this.apply_btn.Name = "apply_btn";
            this.apply_btn.Size = new Size(75, 23);
            this.apply_btn.TabIndex = 4;
            this.apply_btn.Text = "生成";
            this.apply_btn.UseVisualStyleBackColor = true;
            this.apply_btn.Click += new EventHandler(this.apply_btn_Click);
            // 
            // cancel_btn
            // 
            this.cancel_btn.Location = new Point(271, 116);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new Size(75, 23);
            this.cancel_btn.TabIndex = 5;
            this.cancel_btn.Text = "取消";
            this.cancel_btn.UseVisualStyleBackColor = true;
            this.cancel_btn.Click += new EventHandler(this.cancel_btn_Click);
            // 
            // waiPath_txt
            // 
            this.waiPath_txt.Location = new Point(120, 46);
            this.waiPath_txt.Name = "waiPath_txt";
            this.waiPath_txt.Size = new Size(194, 21);
            this.waiPath_txt.TabIndex = 6;
            this.waiPath_txt.Text = "C:\\GIStemp";
            // 
            // neiPath_txt
            // 
            this.neiPath_txt.Location = new Point(120, 80);
            this.neiPath_txt.Name = "neiPath_txt";
            this.neiPath_txt.Size = new Size(194, 21);
            this.neiPath_txt.TabIndex = 7;
            this.neiPath_txt.Text = "C:\\GIStemp";
            // 
            // wai_btn
            // 
            this.wai_btn.Location = new Point(321, 44);
            this.wai_btn.Name = "wai_btn";
            this.wai_btn.Size = new Size(26, 23);
            this.wai_btn.TabIndex = 8;
            this.wai_btn.Text = "...";
            this.wai_btn.UseVisualStyleBackColor = true;
            this.wai_btn.Click += new EventHandler(this.wai_btn_Click);
            // 
            // nei_btn
            // 
            this.nei_btn.Location = new Point(321, 77);
            this.nei_btn.Name = "nei_btn";
            this.nei_btn.Size = new Size(26, 23);
            this.nei_btn.TabIndex = 9;
            this.nei_btn.Text = "...";
            this.nei_btn.UseVisualStyleBackColor = true;
            this.nei_btn.Click += new EventHandler(this.nei_btn_Click);
            // 
            // pro_Bar
            // 
            this.pro_Bar.Location = new Point(29, 117);
            this.pro_Bar.Name = "pro_Bar";
            this.pro_Bar.Size = new Size(134, 16);
            this.pro_Bar.TabIndex = 10;
            // 
            // process_Lab
            // 
            this.process_Lab.AutoSize = true;
            this.process_Lab.Location = new Point(29, 141);
            this.process_Lab.Name = "process_Lab";
            this.process_Lab.Size = new Size(0, 12);
            this.process_Lab.TabIndex = 11;
            // 
            // GeneraLines
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(359, 160);
            this.Controls.Add(this.process_Lab);
            this.Controls.Add(this.pro_Bar);
            this.Controls.Add(this.nei_btn);
            this.Controls.Add(this.wai_btn);
            this.Controls.Add(this.neiPath_txt);
            this.Controls.Add(this.waiPath_txt);
            this.Controls.Add(this.cancel_btn);
            this.Controls.Add(this.apply_btn);
            this.Controls.Add(this.neiPolyline_ck);
            this.Controls.Add(this.waiPoyline_ck);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Layers_com);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "GeneraLines";
            this.Text = "生成内边线和外边线";
            this.Load += new EventHandler(this.GeneraLines_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 构造器
        /// </summary>
        public GeneraLines()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="tActiveView">活动视图</param>
        /// <param name="tocView">内容窗口</param>
        /// <param name="sLayer">已选中图层</param>
        public GeneraLines(IActiveView tActiveView, IContentsView tocView, ILayer sLayer)
        {
            InitializeComponent();

            pActiveView = tActiveView;
            pTocView = tocView;

            polygonLayers = new ArrayList();

            // A layer that is not a feature layer yields null here, which the check below treats
            // the same as a non-polygon layer.
            IFeatureLayer pfLayer = sLayer as IFeatureLayer;

            // When sLayer is null nothing is assigned, so selectedLayer keeps its default null and
            // the user must pick from the combo box.
            if (sLayer != null)
            {
                if (pfLayer != null && pfLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                {
                    selectedLayer = sLayer;
                }
                else
                {
                    selectedLayer = null;
                }
            }
        }

        /// <summary>
        /// 设置选中的面图层
        /// </summary>
        private void setPolygonLayer()
        { 
            // Selects the combo entry at the position where the pre-selected layer sits in
            // polygonLayers; this works because both are filled in the same order. Setting
            // SelectedIndex raises SelectedIndexChanged, which assigns the same layer again. If
            // there is no match, nothing is selected and selectedLayer keeps its value.
            if(selectedLayer != null)
            {
                for(int i=0; i<polygonLayers.Count;i++)
                {
                    if(polygonLayers[i].Equals(selectedLayer))
                    {
                        Layers_com.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 获取地图中面图层
        /// </summary>
        private void getAllPolygonLayers()
        {
            IMap pMap = pActiveView.FocusMap;
            // Only top-level layers and the direct children of composite layers are checked; a
            // composite nested inside another composite is not entered. Each polygon layer adds
            // one list entry and one combo item, keeping the two aligned by index.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLayer = pMap.get_Layer(i);
                if(pLayer is ICompositeLayer)
                {
                    ICompositeLayer compLayer = pLayer as ICompositeLayer;
                    for(int j=0; j < compLayer.Count; j++)
                    {
                        IFeatureLayer fLayer = compLayer.get_Layer(j) as IFeatureLayer;
                        if (fLayer != null && fLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                        {
                            string compLayerName = pLayer.Name;
                            polygonLayers.Add(fLayer);
                            // Children are labelled with their parent's name; for example, layer
                            // Parcels inside group Base is shown as Parcels(Base).
                            string fName = fLayer.Name + "(" + compLayerName + ")";
                            Layers_com.Items.Add(fName);
                        }
                    }
                }
                else
                {
                    IFeatureLayer fLayer = pLayer as IFeatureLayer;
                    if (fLayer != null && fLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                    {
                        Layers_com.Items.Add(fLayer.Name);
                        polygonLayers.Add(fLayer);
                    }                
                }
            }
        }

        /// <summary>
        /// 选择面图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Layers_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on item i of the combo box describing polygonLayers[i], which holds because
            // getAllPolygonLayers adds both together.
            selectedLayer = polygonLayers[Layers_com.SelectedIndex] as ILayer;
        }

        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneraLines_Load(object sender, EventArgs e)
        {
            // DropDownList blocks free text entry, so every selection is one of the listed layers;
            // the list must be filled before setPolygonLayer searches it.
            Layers_com.DropDownStyle = ComboBoxStyle.DropDownList;
            getAllPolygonLayers();
            setPolygonLayer();
            pro_Bar.Visible = false;
            pro_Bar.Maximum = 100;
        }

        /// <summary>
        /// 取消按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 应用按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void apply_btn_Click(object sender, EventArgs e)
        {
            if (selectedLayer == null)
            {
                MessageBox.Show("没有选中图层");
                return;
            }
            // Disabled while the steps run, then re-enabled after the try block whether they
            // succeed or throw.
            apply_btn.Enabled = false;
            waiPath = waiPath_txt.Text;
            neiPath = neiPath_txt.Text;
            pro_Bar.Visible = true;
            process_Lab.Visible = true;
            try
            {
                // Both folders are created even when only one of the outputs is checked.
                if (Directory.Exists(waiPath) == false)
                { 
                    Directory.CreateDirectory(waiPath);
                }
                if (Directory.Exists(neiPath) == false)
                {
                    Directory.CreateDirectory(neiPath);
                }

                // Inner lines are produced before outer lines, and either can be skipped with its
                // checkbox; with both unchecked, only the folders are created.
                if (neiPolyline_ck.Checked == true)
                {
                    generaNeiLine();
                }

                if (waiPoyline_ck.Checked == true)
                {
                    generaWaiLine();
                }
            }
            catch (Exception ex)
            {
                // A failed step is shown, and the button and progress display are reset below.
                MessageBox.Show(ex.Message);
            }

            apply_btn.Enabled = true;

            pro_Bar.Visible = false;
            process_Lab.Visible = false;
        }

        /// <summary>
        /// 生成内边线
        /// </summary>
        private void generaNeiLine()
        {
            process_Lab.Text = "正在生成内边线......";
            pro_Bar.Value = 30;
            // PolygonToLine turns polygon boundaries into lines. For example, with neiPath
            // C:\GIStemp and a layer named Parcels, the output path is C:\GIStemp\Parcels_neiLine.
            PolygonToLine polygonToLine = new PolygonToLine();
            IFeatureLayer curFeatureLayer = selectedLayer as IFeatureLayer;
            polygonToLine.in_features = curFeatureLayer.FeatureClass;
            polygonToLine.out_feature_class = neiPath + "\\" + selectedLayer.Name + "_neiLine";

            Geoprocessor gp = new Geoprocessor();
            // Lets a rerun replace an earlier output with the same name instead of failing.
            gp.OverwriteOutput = true;
            IFeatureClass pFeatureClass;
            IQueryFilter pQueryFilter;
            IGeoProcessorResult results = (IGeoProcessorResult)gp.Execute(polygonToLine, null);
            IGPUtilities pGPUtls = new GPUtilitiesClass();

            // The decoded feature class and filter are not used later in this method.
            pGPUtls.DecodeFeatureLayer(results.GetOutput(0), out pFeatureClass, out pQueryFilter);
            // Finds the output by the name it was written under; the styling below expects the
            // tool's output layer to be in the map under that name.
            ILayer pLayer = getLayerByName(selectedLayer.Name + "_neiLine");
            IGeoFeatureLayer pGfLayer = pLayer as IGeoFeatureLayer;
            // Inner boundaries are drawn as a grey (130,130,130) dashed line of width 1.
            ISimpleLineSymbol simpleLineSymbol = new SimpleLineSymbolClass();
            IRgbColor rgbColor = new RgbColorClass();
            rgbColor.Red = 130;
            rgbColor.Green = 130;
            rgbColor.Blue = 130;
            simpleLineSymbol.Color = rgbColor;
            simpleLineSymbol.Style = esriSimpleLineStyle.esriSLSDash;
            simpleLineSymbol.Width = 1;
            ISimpleRenderer simpleRenderer = new SimpleRendererClass();
            simpleRenderer.Symbol = simpleLineSymbol as ISymbol;
            pGfLayer.Renderer = simpleRenderer as IFeatureRenderer;

            //刷新ToC窗口
            pTocView.Refresh(null);
            pActiveView.Refresh();
        }

        /// <summary>
        /// 生成外边线
        /// </summary>
        private void generaWaiLine()
        {
            process_Lab.Text = "正在融合要素......";
            pro_Bar.Value = 40;
            // Dissolve merges the polygons so shared internal edges disappear, leaving only the
            // outer boundary for the line step.
            Dissolve dissolve = new Dissolve();
            IFeatureLayer curFeatureLayer = selectedLayer as IFeatureLayer;
            dissolve.in_features = curFeatureLayer.FeatureClass;
            dissolve.out_feature_class = waiPath + "\\" + selectedLayer.Name + "_waiTemp";

            Geoprocessor gp = new Geoprocessor();
            gp.OverwriteOutput = true;
            // The intermediate dissolved output is kept out of the map; it is written to the outer
            // folder with the _waiTemp suffix and left there.
            gp.AddOutputsToMap = false;
            IFeatureClass pFeatureClass;
            IQueryFilter pQueryFilter;
            IGeoProcessorResult results = (IGeoProcessorResult)gp.Execute(dissolve, null);
            IGPUtilities pGPUtls = new GPUtilitiesClass();

            // pFeatureClass now holds the dissolved output and becomes the input of PolygonToLine.
            pGPUtls.DecodeFeatureLayer(results.GetOutput(0), out pFeatureClass, out pQueryFilter);

            process_Lab.Text = "正在生成外边线......";
            pro_Bar.Value = 60;
            PolygonToLine polygonToLine = new PolygonToLine();
            polygonToLine.in_features = pFeatureClass;
            polygonToLine.out_feature_class = waiPath + "\\" + selectedLayer.Name + "_waiLine";

            // Switched on so the line output is added to the map, where getLayerByName then looks
            // for it.
            gp.AddOutputsToMap = true;
            results = (IGeoProcessorResult)gp.Execute(polygonToLine, null);
            pGPUtls.DecodeFeatureLayer(results.GetOutput(0), out pFeatureClass, out pQueryFilter);
            
            ILayer pLayer = getLayerByName(selectedLayer.Name + "_waiLine");
            IGeoFeatureLayer pGfLayer = pLayer as IGeoFeatureLayer;
            // Outer boundaries are drawn as a solid (0,168,132) line of width 3, thicker than the
            // inner lines.
            ISimpleLineSymbol simpleLineSymbol = new SimpleLineSymbolClass();
            IRgbColor rgbColor = new RgbColorClass();
            rgbColor.Red = 0;
            rgbColor.Green = 168;
            rgbColor.Blue = 132;
            simpleLineSymbol.Color = rgbColor;
            simpleLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
            simpleLineSymbol.Width = 3;
            ISimpleRenderer simpleRenderer = new SimpleRendererClass();
            simpleRenderer.Symbol = simpleLineSymbol as ISymbol;
            pGfLayer.Renderer = simpleRenderer as IFeatureRenderer;
            //刷新地图视图和内容窗口
            pActiveView.Refresh();
            pTocView.Refresh(null);
        }
        
        /// <summary>
        /// 通过图层名称获取图层
        /// </summary>
        /// <param name="layerName">图层名称</param>
        /// <returns></returns>
        private ILayer getLayerByName(string layerName)
        {
            IMap pMap = pActiveView.FocusMap;
            // A null type filter with recursion on walks every layer, including those inside group
            // layers. The first layer whose name matches exactly is returned. If none matches, the
            // loop ends only when Next gives null, so null is returned.
            IEnumLayer enuLayer = pMap.get_Layers(null, true);
            ILayer pLayer = enuLayer.Next();
            while (pLayer != null)
            {
                if (pLayer.Name == layerName)
                {
                    return pLayer;
                }
                pLayer = enuLayer.Next();

            }
            return pLayer;
        }

        /// <summary>
        /// 选择外边线保存目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wai_btn_Click(object sender, EventArgs e)
        {
            // The browser always opens at C:\ regardless of the text box's current value;
            // cancelling leaves the text unchanged.
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            //初始化成C:\
            fbd.SelectedPath = @"C:\";
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                //文本框取得地址
                waiPath_txt.Text = fbd.SelectedPath;
            }
            // Disposed whether or not a folder was chosen.
            fbd.Dispose();

        }

        /// <summary>
        /// 选择内边线保存目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nei_btn_Click(object sender, EventArgs e)
        {
            // Works like wai_btn_Click, but for the inner-line folder.
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            //初始化成C:\
            fbd.SelectedPath = @"C:\";
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                //文本框取得地址
                neiPath_txt.Text = fbd.SelectedPath;
            }
            fbd.Dispose();

        }


    }
}
