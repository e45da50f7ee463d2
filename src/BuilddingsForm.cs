/*
 * Lets the user pick a polygon layer from the focus map and builds a shadow layer for it by
 * shifting each vertex by the typed X and Y offsets. On load, getAllLayers fills the combo box and
 * the parallel allLayers list in the same order, then setSelectedLayer matches the constructor's
 * layer against that list. Clicking execute runs CreatShape. It checks input with canDo and writes
 * quadrilaterals into a new feature class in the path that AppTools.CreateGDB returns for the
 * chosen folder. It then restyles the source layer and places the new layer beside it in the map.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Display;

namespace QuickMapping
{
    public partial class BuilddingsForm : Form
    {
        private IActiveView pActiveView;
        private IContentsView pTocView;

        /// <summary>
        /// Holds the polygon feature layers in the same order as the items of Layers_com, so a
        /// combo index is also an index into this list.
        /// </summary>
        private ArrayList allLayers;
        private ILayer selectedLayer;
        IMap pMap;

        /// <summary>
        /// Geodatabase name passed with the save folder to AppTools.CreateGDB.
        /// </summary>
        string GDBName = "Builddings";

        public BuilddingsForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// sLayer may be null; the form then starts with nothing selected, and canDo refuses to run
        /// until a layer is picked.
        /// </summary>
        public BuilddingsForm(IActiveView tActiveView, IContentsView tocView, ILayer sLayer)
        {
            InitializeComponent();

            allLayers = new ArrayList();
            selectedLayer = sLayer;
            if (sLayer == null)
            {
                selectedLayer = null;
            }
            pActiveView = tActiveView;
            pTocView = tocView;
            // The focus map whose layers are listed and changed, kept for CreatShape.
            pMap = tActiveView.FocusMap;

        }

        private void BuilddingsForm_Load(object sender, EventArgs e)
        {
            // DropDownList stops free text, so the combo holds either no selection or an index
            // into allLayers.
            Layers_com.DropDownStyle = ComboBoxStyle.DropDownList;
            getAllLayers();
            // Must run after getAllLayers because it searches the freshly filled list; setting
            // SelectedIndex there also fires Layers_com_SelectedIndexChanged.
            setSelectedLayer();
        }

        /// <summary>
        /// Returns true only when a layer is chosen and both offset boxes parse as doubles; the
        /// parsed values are dropped and parsed again in CreatShape. A parse failure, such as "4a"
        /// or an empty box, lands in the catch, shows the message and leaves rel false.
        /// </summary>
        private bool canDo()
        {
            bool rel = false;

            try
            {
                if (selectedLayer == null)
                {
                    MessageBox.Show("没有选择图层");
                    return false;
                }

                double ox = double.Parse(X_txt.Text);
                double oy = double.Parse(Y_txt.Text);

                rel = true;

            }
            catch
            {
                MessageBox.Show("输入错误，请更正输入");
            }
            return rel;
        }

        private void CreatShape()
        {
            if (!canDo())
                return;

            // Disabled while the geometry is generated and re-enabled once the layer has been
            // added.
            apply_btn.Enabled = false;

            string GDBFullPath = AppTools.CreateGDB(savePath_txt.Text, GDBName);

            double offsetX = double.Parse(X_txt.Text);
            double offsetY = double.Parse(Y_txt.Text);

            // These come from the ArcMap document rather than the constructor's fields, and they
            // are the ones refreshed at the end.
            IActiveView pActiveView = ArcMap.Document.ActivatedView;
            IContentsView pContentsView = ArcMap.Document.CurrentContentsView;
            ILayer pLayer = selectedLayer;
            IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
            IFeatureClass pFeatureClass;
            #region 创建多边形要素类
            //创建要素类
            CreateFeatureclass getFeatureClass = new CreateFeatureclass();
            // Output is named after the source layer plus the suffix from AppTools.getHouzhui;
            // with the source layer as template it takes that layer's fields, and it takes the
            // source class's spatial reference.
            getFeatureClass.out_name = pLayer.Name + "_" + AppTools.getHouzhui();
            getFeatureClass.out_path = GDBFullPath;
            getFeatureClass.template = pLayer;
            IGeoDataset pGeoDataset = pFeatureLayer.FeatureClass as IGeoDataset;
            getFeatureClass.spatial_reference = pGeoDataset.SpatialReference;
            Geoprocessor gp = new Geoprocessor();
            // OverwriteOutput lets a class of the same name be replaced; AddOutputsToMap is off
            // because the layer is built and placed by hand below.
            gp.OverwriteOutput = true;
            gp.AddOutputsToMap = false;
            IGeoProcessorResult pResult = (IGeoProcessorResult)gp.Execute(getFeatureClass, null);
            IGPUtilities gpUtil = new GPUtilitiesClass();
            IQueryFilter pQueryFilter;
            // Turns the tool's output value into the IFeatureClass that receives the shadow
            // polygons.
            gpUtil.DecodeFeatureLayer(pResult.GetOutput(0), out pFeatureClass, out pQueryFilter);
            #endregion

            #region 操作

            // A null filter visits every feature of the source class; the cursor is released after
            // the loop.
            IFeatureCursor featureCursor = pFeatureLayer.FeatureClass.Search(null, false);
            IFeature feature = featureCursor.NextFeature();

            object missing = Type.Missing;

            while (feature != null)
            {
                IRelationalOperator relationalOperator = feature.Shape as IRelationalOperator;
                IPointCollection allPoint = feature.Shape as IPointCollection;

                // prePoint and isPreIn carry the shifted previous vertex and whether it fell
                // inside the original shape, so each edge is judged by both of its ends.
                bool isPreIn = false;
                IPoint prePoint = null;
                for (int i = 0; i < allPoint.PointCount; i++)
                {
                    //对第i个顶点进行位移
                    IPoint searchPoint = allPoint.get_Point(i);
                    IPoint newPoint = new PointClass();
                    newPoint.PutCoords(searchPoint.X + offsetX, searchPoint.Y + offsetY);

                    //判断所有位移后的点是否在原图形中
                    bool isIn = relationalOperator.Contains(newPoint);

                    // Vertex 0 only seeds prePoint and isPreIn; edges start at vertex 1.
                    if (i > 0)
                    {
                        // An edge yields a quad only when both shifted ends lie outside the
                        // original polygon. Example: square (0,0),(10,0),(10,10),(0,10) with
                        // offsets 4 and -3. (0,0) goes to (4,-3) and (10,0) to (14,-3), both
                        // outside, so the bottom edge gives quad (4,-3),(14,-3),(10,0),(0,0).
                        // (0,10) goes to (4,7), which is inside, so the edges touching it give
                        // none.
                        if (!isIn && !isPreIn)
                        {
                            //构建阴影面
                            IPointCollection nodes = new PolygonClass();
                            // The points run shifted previous, shifted current, original current,
                            // original previous, tracing a ring around the strip between the edge
                            // and its shifted copy.
                            nodes.AddPoint(prePoint, ref missing, ref missing);
                            nodes.AddPoint(newPoint, ref missing, ref missing);
                            nodes.AddPoint(searchPoint, ref missing, ref missing);
                            nodes.AddPoint(allPoint.get_Point(i - 1), ref missing, ref missing);

                            //面构建到图层中
                            IFeature newfeature = pFeatureClass.CreateFeature();
                            newfeature.Shape = nodes as IPolygon;
                            // Each quad is written as soon as it is built.
                            newfeature.Store();
                        }
                    }

                    //更新上一个点的信息
                    prePoint = newPoint;
                    isPreIn = isIn;
                }
                //自动跳向下一个记录
                feature = featureCursor.NextFeature();
            }
            // Releases the COM cursor at once instead of waiting for garbage collection.
            if (System.Runtime.InteropServices.Marshal.IsComObject(featureCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(featureCursor);
            #endregion

            #region 渲染阴影图层
            //创建阴影图层
            IFeatureLayer pShapdowFeatureLayer = new FeatureLayerClass();
            pShapdowFeatureLayer.FeatureClass = pFeatureClass;
            // The new layer shows the generated class under the source name plus a shadow suffix.
            pShapdowFeatureLayer.Name = selectedLayer.Name + "_阴影";

            //创建图层渲染器
            IGeoFeatureLayer pShadowgeoFeatureLayer = pShapdowFeatureLayer as IGeoFeatureLayer;
            ISimpleRenderer pShadowSimpleRenderer = new SimpleRendererClass();
            ISimpleFillSymbol polygonSymbol = new SimpleFillSymbolClass();


            //设置底层阴影颜色
            ISimpleFillSymbol shadowSymbol = new SimpleFillSymbolClass();
            IRgbColor lineColor = AppTools.setColor(130, 130, 130);
            ISimpleLineSymbol lineSymbol = new SimpleLineSymbolClass();
            lineSymbol.Width = 0.5;
            lineSymbol.Color = lineColor;

            IRgbColor shadowColor = AppTools.setColor(225, 225, 225);
            shadowSymbol.Color = shadowColor;
            shadowSymbol.Outline = lineSymbol;

            // Generated quads are filled mid grey (156) while the source layer is repainted light
            // grey (225); both share the 0.5-wide grey (130) outline.
            IRgbColor polygonColor = AppTools.setColor(156, 156, 156);
            polygonSymbol.Color = polygonColor;
            polygonSymbol.Outline = lineSymbol;

            pShadowSimpleRenderer.Symbol = polygonSymbol as ISymbol;
            pShadowgeoFeatureLayer.Renderer = pShadowSimpleRenderer as IFeatureRenderer;

            //选择图层重新赋予图层
            IGeoFeatureLayer pOldGeoFeatureLayer = selectedLayer as IGeoFeatureLayer;
            ISimpleRenderer pOldSimpleRenderer = new SimpleRendererClass();
            pOldSimpleRenderer.Symbol = shadowSymbol as ISymbol;
            // Replaces the source layer's renderer with a single-symbol one, so any earlier
            // symbology on it is replaced.
            pOldGeoFeatureLayer.Renderer = pOldSimpleRenderer as IFeatureRenderer;

            IMapLayers pMapLayers = pMap as IMapLayers;

            // When the source sits in a group layer, the new layer goes into that group at the
            // index AppTools reports for the source; a failure there is only shown as a message.
            IGroupLayer groupLayer = AppTools.findGroupLayerByLayer(pMap, selectedLayer);
            if (groupLayer != null)
            {
                try
                {
                    int indexSearchLayer = AppTools.getIndexByLayer(groupLayer, selectedLayer);
                    pMapLayers.InsertLayerInGroup(groupLayer, pShadowgeoFeatureLayer, false, indexSearchLayer);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // Outside a group, the layer is added to the map and then moved to the index
                // reported for the source layer.
                pMap.AddLayer(pShadowgeoFeatureLayer);
                int indexSearchLayer = AppTools.getLayerIndexByLayer(pMap, selectedLayer);
                pMap.MoveLayer(pShadowgeoFeatureLayer, indexSearchLayer);

            }

            #endregion

            #region 处理后期事宜
            // Redraws the map and the table of contents so the new layer and the changed renderer
            // appear.
            pActiveView.Refresh();
            pContentsView.Refresh(null);
            #endregion
            apply_btn.Enabled = true;
        }

        /// <summary>
        /// Walks the focus map's top-level layers and one level inside composite layers, keeping
        /// only polygon feature layers; grouped entries are labelled "layer(group)". Each branch
        /// adds to allLayers and Layers_com together, so their indexes stay aligned; deeper nesting
        /// is not searched.
        /// </summary>
        private void getAllLayers()
        {
            IMap pMap = pActiveView.FocusMap;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer layer = pMap.get_Layer(i);
                if (layer is ICompositeLayer)
                {
                    ICompositeLayer compositeLayer = layer as ICompositeLayer;
                    for (int j = 0; j < compositeLayer.Count; j++)
                    {
                        IFeatureLayer flayer = compositeLayer.get_Layer(j) as IFeatureLayer;

                        if (flayer != null)
                        {
                            if (flayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                            {
                                string groupName = layer.Name;
                                allLayers.Add(flayer);
                                string outName = flayer.Name + "(" + groupName + ")";
                                Layers_com.Items.Add(outName);
                            }
                        }
                    }
                }
                else
                {
                    IFeatureLayer flayer = layer as IFeatureLayer;
                    if (flayer != null)
                    {
                        if (flayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                        {
                            Layers_com.Items.Add(flayer.Name);
                            allLayers.Add(flayer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares against the listed layers with Equals; on a match, selecting the combo item
        /// fires the change handler, which sets the same layer again.
        /// </summary>
        private void setSelectedLayer()
        {
            if (selectedLayer != null)
            {
                for (int i = 0; i < allLayers.Count; i++)
                {
                    if (allLayers[i].Equals(selectedLayer))
                    {
                        Layers_com.SelectedIndex = i;
                        return;
                    }
                }
            }
            // A layer that is not a listed polygon layer is not used; the user picks one.
            selectedLayer = null;
        }

        private void Layers_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the combo index straight into allLayers, relying on both being filled in step.
            selectedLayer = allLayers[Layers_com.SelectedIndex] as ILayer;
        }
        private void Canncel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void apply_btn_Click(object sender, EventArgs e)
        {
            CreatShape();
        }

        private void browns_btn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fol = new FolderBrowserDialog();
            fol.SelectedPath = "C:\\";
            if (fol.ShowDialog() == DialogResult.OK)
            {
                // Appends a backslash so the path keeps the trailing-separator form of the default
                // text.
                savePath_txt.Text = fol.SelectedPath + "\\";
            }
            fol.Dispose();
        }


    }
}
