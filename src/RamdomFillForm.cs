/*
 * Fills a chosen polygon layer with randomly placed, randomly sized copies of a marker symbol. On
 * load it lists the map's polygon layers in the combo box, with a parallel allLayers list, and
 * preselects the layer passed in. The symbol button opens the symbol selector and draws a preview
 * into the picture box. Apply first runs cando, which parses the text boxes into fields. It then
 * shrinks the polygons with a negative Buffer, runs CreateRandomPoints inside the shrunken shapes,
 * and adds the points as a new layer with a random-size renderer next to the source layer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using System.Collections;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.DataManagementTools;
using System.IO;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DisplayUI;
using ESRI.ArcGIS.ArcMapUI;
using System.Drawing.Imaging;
using ESRI.ArcGIS.esriSystem;

namespace QuickMapping
{
    /// <summary>
    /// 面积比例符号随机分布形成的的内置面符号用于填充图斑
    /// </summary>
    public partial class RamdomFillForm:Form
    {
        IActiveView pActiveView;
        IContentsView pTocView;
        /// <summary>
        /// Holds the listed layers in the same order as the combo box items, so a combo index i
        /// refers to allLayers[i].
        /// </summary>
        ArrayList allLayers;
        ILayer selectedLayer;
        IMap pMap;
        /// <summary>
        /// Stays null until the symbol selector is confirmed once; cando refuses to run while it is
        /// null.
        /// </summary>
        ISymbol selectedSym;
        /// <summary>
        /// These four values are written only by cando, just before apply_btn_Click reads them.
        /// </summary>
        double buffer;
        double minSize;
        double maxSize;
        double minPointDis;//随机点最小距离
        /// <summary>
        /// Only builds the controls; allLayers, pActiveView, pTocView and pMap stay null.
        /// </summary>
        public RamdomFillForm()
        {
            InitializeComponent();

        }
        public RamdomFillForm(IActiveView tActiveView,IContentsView tocView,ILayer sLayer)
        {
            InitializeComponent();
            allLayers = new ArrayList();
            selectedLayer = sLayer;
            if(sLayer==null)
            {
                selectedLayer = null;
            }
            this.pActiveView = tActiveView;
            this.pTocView = tocView;
            // The map is taken from the view here, so tActiveView must not be null.
            this.pMap = tActiveView.FocusMap;
        }
        /// <summary>
        /// 得到所有的面图层
        /// </summary>
        private void getAllLayers()
        {
            IMap pMap = this.pActiveView.FocusMap;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLayer = pMap.get_Layer(i);
                // Only one level of a composite layer is searched: members that are not feature
                // layers, such as nested group layers, are skipped because the cast yields null.
                if (pLayer is ICompositeLayer)//如果它是组合图层
                {
                    ICompositeLayer pGroupL = pLayer as ICompositeLayer;
                    for (int j = 0; j < pGroupL.Count; j++)
                    {
                        IFeatureLayer pFL = pGroupL.get_Layer(j) as IFeatureLayer;
                        if (pFL != null)
                        {
                            if (pFL.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                            {
                                string groupName = pLayer.Name;
                                // Each Add to allLayers is paired with an Add to the combo items,
                                // which keeps the two lists aligned by index.
                                allLayers.Add(pFL);
                                string item = pFL.Name + "(" + groupName + ")";
                                this.Layers_com.Items.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                    if (pFeatureLayer != null)
                    {
                        if (pFeatureLayer.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                        {
                            this.Layers_com.Items.Add(pFeatureLayer.Name);
                            allLayers.Add(pFeatureLayer);
                        }
                    }
                }
            }
            
        }
        /// <summary>
        /// 把下拉列表指向当前的被选择框选图层
        /// 通过循环判断图层对象是否相等，相等则指向该图层
        /// </summary>
        private void setSelectedLayer()
        {
            // If the layer passed in is not a listed polygon layer, nothing is preselected and
            // selectedLayer is cleared until the user picks one.
            if (selectedLayer != null)
            {
                for (int i = 0; i < this.allLayers.Count; i++)
                {
                    if (allLayers[i].Equals(selectedLayer))
                    {
                        // Setting SelectedIndex raises Layers_com_SelectedIndexChanged, which
                        // assigns the same layer back to selectedLayer.
                        this.Layers_com.SelectedIndex = i;
                        return;
                    }
                }
            }
            selectedLayer = null;
        }

        private void RamdomFillForm_Load(object sender, EventArgs e)
        {
            // DropDownList blocks typed text, so SelectedIndex can only point at a listed layer
            // when the user changes it.
            this.Layers_com.DropDownStyle = ComboBoxStyle.DropDownList;
            // The list must be filled before setSelectedLayer, because that method looks the layer
            // up by its index in allLayers.
            getAllLayers();
            setSelectedLayer();
        }

        private void Layers_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedLayer = this.allLayers[this.Layers_com.SelectedIndex] as ILayer;
        }

        private void selectSym_btn_Click(object sender, EventArgs e)
        {
            // A diamond simple marker seeds slot 0 of the selector and is the symbol the dialog
            // starts editing.
            ISimpleMarkerSymbol ms = new SimpleMarkerSymbolClass();
            ms.Style = esriSimpleMarkerStyle.esriSMSDiamond;
            ISymbolSelector symbolSelector = new SymbolSelectorClass();
            symbolSelector.AddSymbol(ms as ISymbol);
            // If the selector is cancelled, selectedSym is left unchanged and the preview shows
            // it, or the default diamond while none has been chosen.
            bool br = symbolSelector.SelectSymbol(0);
            ISymbol symbol = selectedSym ?? (ms as ISymbol);
            if (br)
            {
                symbol = symbolSelector.GetSymbolAt(0);
                selectedSym = symbol;
            }
            
            // The previous preview bitmap is disposed before it is replaced, so repeated clicks do
            // not keep old GDI bitmaps alive.
            if (this.pictureBox1.Image != null) this.pictureBox1.Image.Dispose();
            this.pictureBox1.Image =PreViewMarkerSymbol(symbol, 50, 50);
        }
        /// <summary>
        /// 预览符号样式
        /// </summary>
        private System.Drawing.Image PreViewMarkerSymbol(ISymbol pSymbol,
        int width, int height)
        {
            IStyleGalleryClass sylGc =
            new MarkerSymbolStyleGalleryClassClass();
            // The caller owns the returned bitmap.
            Image symImage = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(symImage);
            IntPtr hdc = g.GetHdc();
            tagRECT rt;
            rt = new tagRECT();
            rt.left = 0;
            rt.top = 0;
            rt.right = width;
            rt.bottom = height;
            // The style gallery class draws the symbol into the device context of the bitmap, with
            // the rectangle covering the whole width by height area.
            sylGc.Preview(pSymbol, hdc.ToInt32(), ref rt);
            // The HDC is released before the Graphics is disposed and before the bitmap is used
            // elsewhere.
            g.ReleaseHdc(hdc);
            g.Dispose();
            return symImage;
        }

        private void browse_btn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = "C:\\";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.savePath_txt.Text = dialog.SelectedPath;
            }
            dialog.Dispose();
        }

        private void Cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

       /// <summary>
       /// 程序的主要执行函数
       /// </summary>
        private void apply_btn_Click(object sender, EventArgs e)
        {
            if (this.cando())
            {
                if (!Directory.Exists(savePath_txt.Text))
                {
                    // The folder is created on demand, because both geoprocessing steps below
                    // write their outputs into it.
                    Directory.CreateDirectory(savePath_txt.Text);
                }
                ESRI.ArcGIS.AnalysisTools.Buffer buffer = new ESRI.ArcGIS.AnalysisTools.Buffer();
                buffer.in_features = selectedLayer as IFeatureLayer;
                buffer.out_feature_class=savePath_txt.Text+"\\"+selectedLayer.Name+"_buffer";
                // The distance is negated so polygons shrink inward: the default 200 in buffer_txt
                // gives -200 map units, which keeps point centres away from the polygon edges.
                buffer.buffer_distance_or_field = -1*this.buffer;

                Geoprocessor gp = new Geoprocessor();
                // The buffer output has a fixed name of layer name plus "_buffer", so each run
                // overwrites it, while the point output below is named with a timestamp.
                gp.OverwriteOutput = true;
                gp.AddOutputsToMap = false;
                IFeatureClass bufferyLayer;
                IQueryFilter queryFilter;
                IGeoProcessorResult results = (IGeoProcessorResult)gp.Execute(buffer, null);
                IGPUtilities pGpUtilities = new GPUtilitiesClass();
                // DecodeFeatureLayer pulls the feature class out of output 0 of the tool result,
                // so it can feed the next tool.
                pGpUtilities.DecodeFeatureLayer(results.GetOutput(0), out bufferyLayer, out queryFilter);

                // Each part is written without zero padding, so a month of 3 appears as "3". The
                // stamp still gives a different output name each second.
                string time = System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Month.ToString()
                + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Hour.ToString()
                + "_" + System.DateTime.Now.Minute.ToString() + "_" + System.DateTime.Now.Second.ToString();
                CreateRandomPoints pts = new CreateRandomPoints();
                pts.out_name = this.selectedLayer.Name+"_Random_" + time;
                pts.out_path = this.savePath_txt.Text;
                // Random points are placed only inside the shrunken polygons. multipoint_size 0
                // keeps each point as its own feature, and minimum_allowed_distance spaces them
                // apart.
                pts.constraining_feature_class = bufferyLayer;
                pts.multipoint_size = 0;
                pts.minimum_allowed_distance = this.minPointDis;
                Geoprocessor gp2 = new Geoprocessor();
                gp2.OverwriteOutput = true;
                gp2.AddOutputsToMap = false;
                IGeoProcessorResult pts_rst = (IGeoProcessorResult)gp2.Execute(pts, null);
                IGPUtilities pGpUtilities_2 = new GPUtilitiesClass();
                IFeatureClass pointsLayer;
                IQueryFilter queryFilter2;
                pGpUtilities_2.DecodeFeatureLayer(pts_rst.GetOutput(0), out pointsLayer, out queryFilter2);

                //此时 随机分布点已经生成，需要对他设置随机大小和随机符号
                IFeatureLayer fLayer_P = new FeatureLayerClass();
                fLayer_P.FeatureClass = pointsLayer;
                fLayer_P.Name = this.selectedLayer.Name + "_填充_" + time;

                IGeoFeatureLayer pGeoFl_P = fLayer_P as IGeoFeatureLayer;
                ISizeRenderer pSizeRender = new SimpleRendererClass();
                // The renderer gives each point a size picked at random between minSize and
                // maxSize, which default to 10 and 40.
                pSizeRender.SetSizeRendererRandomRange(minSize, maxSize);
                pSizeRender.SizeRendererFlags = 2;

                // The same renderer object is used through its ISimpleRenderer interface, so the
                // size settings and the symbol apply together.
                ISimpleRenderer pSimpleRender = pSizeRender as ISimpleRenderer;
                pSimpleRender.Symbol = selectedSym;
                pGeoFl_P.Renderer = pSimpleRender as IFeatureRenderer;

                //图层组判断
                IMapLayers iMapLayers = this.pMap as IMapLayers;
                IGroupLayer selectedGLayer = AppTools.findGroupLayerByLayer(this.pMap, this.selectedLayer);
                
                // If the source layer sits in a group layer, the new layer is inserted at position
                // 0 of that group. If the insert fails, its message is shown and the layer is not
                // added.
                if(selectedGLayer!=null)
                {
                    try
                    {
                        iMapLayers.InsertLayerInGroup(selectedGLayer, fLayer_P, false, 0);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    pMap.AddLayer(fLayer_P);
                }
                // Both the map view and the table of contents are refreshed so the new layer
                // appears in each.
                this.pActiveView.Refresh();
                this.pTocView.Refresh(null);
            }
        }
        /// <summary>
        /// 检测输入
        /// </summary>
        private bool cando()
        {
            bool flag = true;
            // The checks run in order: first a layer, then a symbol, then the numbers. The first
            // failure shows its message and stops.
            if (selectedLayer == null)
            {
                System.Windows.Forms.MessageBox.Show("没有选中操作图层");
                return false;
            }
            else if (selectedSym == null)
            {
                System.Windows.Forms.MessageBox.Show("没有选中填充符号");
                return false;
            }
            else
            {
                try
                {
                    // Parsing follows the current culture. If a later field fails, the fields
                    // parsed before it keep their new values. Only the parse is checked, so a
                    // minimum larger than the maximum, or negative values, pass through.
                    this.buffer = double.Parse(this.buffer_txt.Text);
                    this.minSize = double.Parse(this.minTxt.Text);
                    this.maxSize = double.Parse(this.MaxTxt.Text);
                    this.minPointDis = double.Parse(this.minPointDis_txt.Text);
                }
                catch
                {
                    MessageBox.Show("输入错误，请查看输入项是否非数值类型");
                    return false;
                }
            }

            return flag;
        }
    }
}
