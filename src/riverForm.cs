/*
 * Applies a tapered, smoothed blue fill to a polygon layer through a feature representation. On
 * Load, the combo box is filled with polygon feature layers, which are kept in allLayers at
 * matching indexes, and the layer passed in is preselected. Apply checks that the three inputs are
 * integers and that the source is a geodatabase. SetFeatureRep then creates or opens the
 * representation class and writes rule id 1 to every feature, and on success the layer gets a
 * representation renderer. The taper rule reads the same three text boxes again when it is built.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.CartographyTools;


namespace QuickMapping
{
    public partial class riverForm : Form
    {
        /// <summary>
        /// Field names that CreateRepresentationClass adds to the feature class. SetFeatureRep
        /// later locates the rule field through RuleIDFieldIndex rather than by this name.
        /// </summary>
        private const string RULE_FIELD_NAME = "RuleId";
        private const string OVERRIDE_FIELD_NAME = "Override";
        /// <summary>
        /// Appended to the layer name to form the representation name given to the drop tool.
        /// </summary>
        private const string REP_CLASS_POSTFIX = "_Rep";
        private IActiveView pActiveView;
        private IContentsView pTocView;
        private ArrayList allLayers;
        private ILayer selectedLayer;
        private IMap pMap;
        private DataSourceFuns dtFun;
        /// <summary>
        /// Leaves pActiveView and allLayers unset, so riverForm_Load, which uses both, needs the
        /// three-argument constructor.
        /// </summary>
        public riverForm()
        {
            InitializeComponent();
        }
        public riverForm(IActiveView tActiveView, IContentsView tocView, ILayer sLayer)
        {
            InitializeComponent();
            allLayers = new System.Collections.ArrayList();
            selectedLayer = sLayer;
            if (sLayer == null) selectedLayer = null;
            pActiveView = tActiveView;
            pTocView = tocView;
            pMap = tActiveView.FocusMap;
        }
        //将地图文档中的所有矢量面要素图层添加到combox中放于列表中
        private void getAllLayers()
        {
            // Each matching layer adds one combo item and one allLayers entry in the same branch,
            // so combo index i always maps to allLayers[i].
            IMap hookMap = pActiveView.FocusMap;
            for (int j = 0; j < hookMap.LayerCount; j++)
            {
                ILayer pLayer = hookMap.get_Layer(j);
                if (pLayer is ICompositeLayer)
                {
                    ICompositeLayer pCompositeLayer = pLayer as ICompositeLayer;
                    for (int i = 0; i < pCompositeLayer.Count; i++)
                    {
                        // Only one level of grouping is searched: a group nested inside a group is
                        // not an IFeatureLayer and is skipped.
                        IFeatureLayer pTmpFeatureLayer = pCompositeLayer.get_Layer(i) as IFeatureLayer;
                        if (pTmpFeatureLayer != null)
                        {

                            if (pTmpFeatureLayer.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                            {
                                string group_layer_name = pLayer.Name;
                                allLayers.Add(pTmpFeatureLayer);
                                // Grouped layers are shown as "name(group name)" to tell apart
                                // layers that share a name in different groups.
                                string strMsg = pTmpFeatureLayer.Name + "(" + group_layer_name + ")";
                                Layers_com.Items.Add(strMsg);
                            }
                        }
                    }
                }
                else
                {
                    //图层类型为面
                    IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                    if (pFeatureLayer != null)
                    {
                        if (pFeatureLayer.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
                        {
                            Layers_com.Items.Add(pFeatureLayer.Name);
                            allLayers.Add(pFeatureLayer);
                        }
                    }
                }

            }
        }
        /*
         *选择已选择图层
         * */
        private void setSelectedLayer()
        {
            if (selectedLayer != null)
            {
                for (int i = 0; i < allLayers.Count; i++)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which reassigns the same
                    // layer.
                    if (allLayers[i].Equals(selectedLayer))
                    {
                        Layers_com.SelectedIndex = i;
                        return;
                    }
                }
            }
            // A layer that is not a polygon feature layer in the map leaves the combo unselected
            // and no layer chosen.
            selectedLayer = null;

        }
        private void cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void riverForm_Load(object sender, EventArgs e)
        {
            // DropDownList stops free text, so the selection is always a listed layer or none.
            Layers_com.DropDownStyle = ComboBoxStyle.DropDownList;
            getAllLayers();
            // Must follow getAllLayers, because it searches the list that call fills.
            setSelectedLayer();
            dtFun = new DataSourceFuns();

        }


        private void Layers_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedLayer = allLayers[Layers_com.SelectedIndex] as ILayer;
        }

        private void apply_btn_Click(object sender, EventArgs e)
        {
            // The parses only check that all three boxes hold integers; for example, "3" passes,
            // while "1.5" or an empty box shows the message. CreateRiverTaperedRule parses the
            // text again.
            try
            {
                int yuankuandu = int.Parse(yuan_txt.Text);
                int lingjiandistance = int.Parse(jiange_txt.Text);
                int xiayoukuandu = int.Parse(xiayyou_txt.Text);
            }
            catch
            {
                MessageBox.Show("请输入正确的数值");
                return;
            }
            if (selectedLayer == null)
            {
                MessageBox.Show("没有选中图层");
                return;
            }
            IFeatureLayer pFeatureLayer = selectedLayer as IFeatureLayer;


            //先判别当前图层数据源，如果为非gdb数据源，则提示转换为gdb
            if (!DataSourceFuns.isGDB(pFeatureLayer.FeatureClass))
            {
                MessageBox.Show("当前数据源不是GDB格式，请转到GDB格式再执行");
                return;
            }
            apply_btn.Enabled = false;
            IRepresentationClass pRepClass = this.SetFeatureRep(pFeatureLayer.FeatureClass);
            // A failed SetFeatureRep has shown its message and leaves the layer's renderer as it
            // was.
            if (pRepClass != null)
            {
                //创建表达渲染器
                IRepresentationRenderer pRepRenderer = new RepresentationRendererClass();
                pRepRenderer.RepresentationClass = pRepClass;
                // The renderer is set through IGeoFeatureLayer on the same layer object that was
                // cast to IFeatureLayer above.
                IGeoFeatureLayer pRepLayer = selectedLayer as IGeoFeatureLayer;
                pRepLayer.Renderer = pRepRenderer as IFeatureRenderer;
            }
            // Both views are refreshed so the new symbology shows on the map and in the table of
            // contents.
            pActiveView.Refresh();
            pTocView.Refresh(null);
            apply_btn.Enabled = true;
        }

        /// <summary>
        /// 为指定要素类创建要素表达；
        /// 然后可以使用要素表达构建渐变效果，并应用到地图文档上
        /// </summary>
        /// <param name="pFeatClass"></param>
        /// <returns></returns>
        private IRepresentationClass CreateRepClass(IFeatureClass pFeatClass)
        {
            // A null class gives null, which SetFeatureRep reports as a failed creation.
            if (pFeatClass == null)
                return null;

            try
            {
                //首先，要先完成以下几步：
                //1. 获得要素类所属的Workspace
                //2. 判断是否处于编辑状态，若是则先停止编辑并保存

                IWorkspace pWorkspace = DataSourceFuns.GetWorkspace(pFeatClass);
                IWorkspaceEdit pWorkspaceEdit = pWorkspace as IWorkspaceEdit;
                if (pWorkspaceEdit.IsBeingEdited())
                {
                    pWorkspaceEdit.StopEditOperation();
                    pWorkspaceEdit.StopEditing(true);
                }
                //3. 查询相应的功能接口
                IRepresentationWorkspaceExtension pRepWorkspaceExt = DataSourceFuns.GetRepWSExt(pWorkspace);
                //4. 构建渐变效果所需表达规则
                IRepresentationRule pColorTaperedRule = CreateRiverTaperedRule();
                IRepresentationRules pRepRules = new RepresentationRulesClass();
                pRepRules.Add(pColorTaperedRule);
                //5. 设置表达名称
                string repName = DataSourceFuns.GetRepClassName(pFeatClass);
                //6. 建立要素表达
                IRepresentationClass pRepClass = pRepWorkspaceExt.CreateRepresentationClass(
                    pFeatClass, repName, RULE_FIELD_NAME, OVERRIDE_FIELD_NAME, false, pRepRules, null);

                return pRepClass;
            }
            catch (Exception)
            {
                // Any failure here, including in stopping an open edit session, yields null rather
                // than an exception.
                return null;
            }
        }

        /// <summary>
        /// 创建表达规则:TaperedRule--用于创建渐变效果
        /// </summary>
        /// <returns>新创建的表达规则 IRepresentationRule</returns>
        private IRepresentationRule CreateRiverTaperedRule()
        {
            try
            {
                //1. 设置要素表达规则--用于渐变表达的渐变面的填充属性--
                IRgbColor pColor = new RgbColorClass();
                // RGB 0,0,250 gives a solid blue fill. Index 0 of the solid pattern's attributes
                // is set to this color.
                pColor.Red = 0;
                pColor.Green = 0;
                pColor.Blue = 250;
                IBasicFillSymbol pBasicFillSymbol = new BasicFillSymbolClass();
                IFillPattern pSolidColorPat = new SolidColorPatternClass();
                IGraphicAttributes2 pGrpAttrib2 = pSolidColorPat as IGraphicAttributes2;
                pBasicFillSymbol.FillPattern = pSolidColorPat;
                pGrpAttrib2.set_Value(0, pColor);
                
                //2. 设置TaperedRule属性--宽度参数
                IGeometricEffect pTaperedEffect = new GeometricEffectTaperedPolygonClass();
                IGraphicAttributes pEffAttrib = pTaperedEffect as IGraphicAttributes;
                // The three taper attributes are filled, in order, from the fields labelled source
                // width, downstream width and interval length, which the form labels in pixels.
                // With the defaults 1, 3 and 0, these are 1, 3 and 0.
                pEffAttrib.set_Value(0, int.Parse(yuan_txt.Text));
                pEffAttrib.set_Value(1, int.Parse(xiayyou_txt.Text));
                pEffAttrib.set_Value(2, int.Parse(jiange_txt.Text));
                //3. 添加平滑效果
                IGeometricEffect pHatchEffect = new GeometricEffectSmoothClass();
                IGraphicAttributes pEffAttrib1 = pHatchEffect as IGraphicAttributes;
                pEffAttrib1.set_Value(0, 1);
                IGeometricEffects pEffects2 = pBasicFillSymbol as IGeometricEffects;
                // The taper is added before the smoothing, so the smoothing works on the tapered
                // outline.
                pEffects2.Add(pTaperedEffect);
                pEffects2.Add(pHatchEffect);
                //4.添加创建到符号列表中
                IBasicSymbol pBasicSymbol = pBasicFillSymbol as IBasicSymbol;
                IRepresentationRule pRepRule = new RepresentationRuleClass();
                // The fill becomes the rule's only symbol layer, at index 0.
                pRepRule.InsertLayer(0, pBasicSymbol);
                

                return pRepRule;
            }
            catch (Exception)
            {
                // Any failure, such as a box that no longer parses as an integer, yields null
                // instead of a rule.
                return null;
            }
        }

        private void ShowMessage(string strMsg) {
            string strCaption = "提示";
            MessageBox.Show(strMsg, strCaption);
        }

        private IRepresentationClass SetFeatureRep(IFeatureClass pFeatCls)
        {
            if (pFeatCls == null) return null;
            try
            {
                IRepresentationClass pRepCls = null;
                // Names the failed step in the message: the default covers opening an existing
                // class, and it becomes the creation label when a class is created.
                string strInfo = "获取";

                if (!DataSourceFuns.HasRepClass(pFeatCls))  //若要素类具有表达，则为真，否则为假
                {
                    pRepCls = this.CreateRepClass(pFeatCls);
                    strInfo = "创建";
                }
                else
                {
                    Geoprocessor pGp = new Geoprocessor();
                    DropRepresentation pDelRep = new DropRepresentation();
                    pDelRep.in_features = pFeatCls;
                    pDelRep.representation = this.selectedLayer.Name + REP_CLASS_POSTFIX;
                    pGp.OverwriteOutput = true;
                    // An existing representation is opened as it is. Its rules are read but not
                    // changed, so the form's taper values take effect only when the class is
                    // created in this method.
                    pRepCls=DataSourceFuns.OpenRepClass(pFeatCls);
                    IGraphicAttributes pGrpAttrib = pRepCls.GraphicAttributes;
                    
                   IRepresentationRules pRepRules = pRepCls.RepresentationRules;
                   IRepresentationRule pRepRule = pRepRules.get_Rule(0);

                   
                    
                }
                if (pRepCls == null)
                {
                    ShowMessage(strInfo + "要素类表达失败！");
                    return pRepCls;
                }

                //获取或创建表达之后，需将要素的表达规则统一设置为1，才能应用渐变效果
                IWorkspaceEdit pWorkspaceEdit = DataSourceFuns.GetWorkspace(pFeatCls) as IWorkspaceEdit;
                // A session is started only if none is open, and only a session started here is
                // stopped and saved below; an open one gets just this edit operation.
                bool startedEditing = !pWorkspaceEdit.IsBeingEdited();
                if (startedEditing)
                {
                    pWorkspaceEdit.StartEditing(true);
                }
                pWorkspaceEdit.StartEditOperation();

                IFeatureLayer pFeatLyr = selectedLayer as IFeatureLayer;
                // A null filter walks all of the layer's features. A non-recycling cursor gives
                // each feature its own object, so each one can be changed and stored.
                IFeatureCursor pFeatCursor = pFeatLyr.Search(null, false);
                IFeature pFeature = pFeatCursor.NextFeature();
                int ruleIdx = pRepCls.RuleIDFieldIndex;
                while (pFeature != null)
                {
                    // The same rule id is written to every feature, so all features draw with one
                    // rule.
                    pFeature.set_Value(ruleIdx, 1);
                    pFeature.Store();
                    pFeature = pFeatCursor.NextFeature();
                }
                // Releases the COM cursor at once instead of waiting for garbage collection,
                // before the edit operation closes.
                if (System.Runtime.InteropServices.Marshal.IsComObject(pFeatCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pFeatCursor);
                pWorkspaceEdit.StopEditOperation();
                // Passing true saves the edits made in the session opened here.
                if (startedEditing) pWorkspaceEdit.StopEditing(true);
                return pRepCls;
            }
            catch (Exception e)
            {
                // Any exception is shown and yields null, and apply_btn_Click then leaves the
                // renderer as it was.
                ShowMessage(e.Message);
                return null;
            }
        }


    }
}
