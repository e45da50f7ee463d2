/*
 * Turns a point layer of the focus map into a group layer that shows fewer points as the map zooms
 * out. When the form loads, it lists the map's point layers, preselects the layer it was given,
 * and sets a default two-part marker symbol. On execute, the input is checked, any earlier
 * display_s fields are dropped, and setDisplay runs Create Fishnet, Point Distance and Statistics
 * in a new file geodatabase once per level. Each pass writes a per-level integer field on the
 * chosen feature class. BuildGroupLayer then swaps the original layer for scale-ranged copies that
 * filter and label on those fields. selectedLayer, selectedSym and allLayers carry the user's
 * choices between the event handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DisplayUI;
using ESRI.ArcGIS.DataSourcesGDB;

namespace QuickMapping
{
    public class optimizePointsDisplayForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox Layers_com;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button apple_Btn;
        private System.Windows.Forms.Button Cancel_Btn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox optLelvel_com;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox initScale_txt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox cellSize_txt;
        private System.Windows.Forms.Button sym_btn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox useLabel_ck;
        private System.Windows.Forms.Label statu_lab;

        private IActiveView pActiveView;
        private IContentsView pTocView;
        /// <summary>
        /// Holds the listed point layers in the same order as the Layers_com items, so a combo
        /// index maps straight to a layer here.
        /// </summary>
        private ArrayList allLayers;
        private IMap pMap;
        /// <summary>
        /// The layer the form works on: set by the constructor and replaced whenever the combo
        /// selection changes; every processing step reads its feature class.
        /// </summary>
        private ILayer selectedLayer;
        /// <summary>
        /// Symbol handed to every renderer that BuildGroupLayer creates; setInitSym sets it on load
        /// and sym_btn_Click can replace it.
        /// </summary>
        private ISymbol selectedSym;

        public optimizePointsDisplayForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view supplies both the map read at load and the refreshes after processing; the
        /// contents view is refreshed once the new fields exist.
        /// </summary>
        public optimizePointsDisplayForm(IActiveView tActiveView, IContentsView tocView, ILayer sLayer)
        {
            InitializeComponent();
            allLayers = new ArrayList();
            selectedLayer = sLayer;
            if(sLayer==null)
            {
                selectedLayer = null;
            }
            pActiveView = tActiveView;
            pTocView = tocView;
            pMap = tActiveView.FocusMap;
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.apple_Btn = new System.Windows.Forms.Button();
            this.Cancel_Btn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.optLelvel_com = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.initScale_txt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cellSize_txt = new System.Windows.Forms.TextBox();
            this.sym_btn = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.useLabel_ck = new System.Windows.Forms.CheckBox();
            this.statu_lab = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Layers_com
            // 
            this.Layers_com.FormattingEnabled = true;
            this.Layers_com.Location = new System.Drawing.Point(116, 24);
            this.Layers_com.Name = "Layers_com";
            this.Layers_com.Size = new System.Drawing.Size(252, 26);
            this.Layers_com.TabIndex = 0;
            this.Layers_com.SelectedIndexChanged += new System.EventHandler(this.Layers_com_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "选择图层：";
            // 
            // apple_Btn
            // 
            this.apple_Btn.Location = new System.Drawing.Point(191, 244);
            this.apple_Btn.Name = "apple_Btn";
            this.apple_Btn.Size = new System.Drawing.Size(75, 34);
            this.apple_Btn.TabIndex = 2;
            this.apple_Btn.Text = "执行";
            this.apple_Btn.UseVisualStyleBackColor = true;
            this.apple_Btn.Click += new System.EventHandler(this.apple_Btn_Click);
            // 
            // Cancel_Btn
            // 
            this.Cancel_Btn.Location = new System.Drawing.Point(292, 244);
            this.Cancel_Btn.Name = "Cancel_Btn";
            this.Cancel_Btn.Size = new System.Drawing.Size(75, 34);
            this.Cancel_Btn.TabIndex = 3;
            this.Cancel_Btn.Text = "关闭";
            this.Cancel_Btn.UseVisualStyleBackColor = true;
            this.Cancel_Btn.Click += new System.EventHandler(this.Cancel_Btn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 18);
            this.label2.TabIndex = 4;
            this.label2.Text = "优化级别：";
            // 
            // optLelvel_com
            // 
            this.optLelvel_com.FormattingEnabled = true;
            this.optLelvel_com.Location = new System.Drawing.Point(116, 66);
            this.optLelvel_com.Name = "optLelvel_com";
            this.optLelvel_com.Size = new System.Drawing.Size(252, 26);
            this.optLelvel_com.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 18);
            this.label3.TabIndex = 6;
            this.label3.Text = "初始比例：";
            // 
            // initScale_txt
            // 
            this.initScale_txt.Location = new System.Drawing.Point(116, 106);
            this.initScale_txt.Name = "initScale_txt";
            this.initScale_txt.Size = new System.Drawing.Size(252, 28);
            this.initScale_txt.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 18);
            this.label4.TabIndex = 8;
            this.label4.Text = "网格大小：";
            // 
            // cellSize_txt
            // 
            this.cellSize_txt.Location = new System.Drawing.Point(116, 151);
            this.cellSize_txt.Name = "cellSize_txt";
            this.cellSize_txt.Size = new System.Drawing.Size(100, 28);
            this.cellSize_txt.TabIndex = 9;
            this.cellSize_txt.Text = "200";
            // 
            // sym_btn
            // 
            this.sym_btn.Location = new System.Drawing.Point(292, 153);
            this.sym_btn.Name = "sym_btn";
            this.sym_btn.Size = new System.Drawing.Size(75, 34);
            this.sym_btn.TabIndex = 10;
            this.sym_btn.Text = "符号";
            this.sym_btn.UseVisualStyleBackColor = true;
            this.sym_btn.Click += new System.EventHandler(this.sym_btn_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(238, 146);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 43);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // useLabel_ck
            // 
            this.useLabel_ck.AutoSize = true;
            this.useLabel_ck.Checked = true;
            this.useLabel_ck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useLabel_ck.Location = new System.Drawing.Point(19, 191);
            this.useLabel_ck.Name = "useLabel_ck";
            this.useLabel_ck.Size = new System.Drawing.Size(106, 22);
            this.useLabel_ck.TabIndex = 12;
            this.useLabel_ck.Text = "使用标注";
            this.useLabel_ck.UseVisualStyleBackColor = true;
            // 
            // statu_lab
            // 
            this.statu_lab.AutoSize = true;
            this.statu_lab.Location = new System.Drawing.Point(19, 224);
            this.statu_lab.Name = "statu_lab";
            this.statu_lab.Size = new System.Drawing.Size(0, 18);
            this.statu_lab.TabIndex = 13;
            // 
            // optimizePointsDisplayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 286);
            this.Controls.Add(this.statu_lab);
            this.Controls.Add(this.useLabel_ck);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.sym_btn);
            this.Controls.Add(this.cellSize_txt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.initScale_txt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.optLelvel_com);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Cancel_Btn);
            this.Controls.Add(this.apple_Btn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Layers_com);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "optimizePointsDisplayForm";
            this.Text = "一键点优化显示";
            this.Load += new System.EventHandler(this.optimizePointsDisplayForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// Selecting the matching index raises Layers_com_SelectedIndexChanged, which assigns the
        /// same layer back to selectedLayer; if the layer isn't a listed point layer, nothing is
        /// selected.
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
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads allLayers by the combo's index, which works because getAllLayers adds to both
        /// lists within the same loop pass.
        /// </summary>
        private void Layers_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedLayer = allLayers[Layers_com.SelectedIndex] as ILayer;
        }

        private void Cancel_Btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// With no layer passed in, none of the lists are filled and the level combo stays empty,
        /// so the form can only be closed.
        /// </summary>
        private void optimizePointsDisplayForm_Load(object sender, EventArgs e)
        {
            if (selectedLayer == null)
            {
            }
            else
            {
                this.Layers_com.DropDownStyle = ComboBoxStyle.DropDownList;
                optLelvel_com.DropDownStyle = ComboBoxStyle.DropDownList;
                // Offers optimisation levels 3 to 7; index 0 makes 3 the default.
                for (int nowlevel = 3; nowlevel < 8; nowlevel++)
                {
                    optLelvel_com.Items.Add(nowlevel);
                }
                optLelvel_com.SelectedIndex = 0;
                getAllLayers();
                setSelectedLayer();
                // The starting scale defaults to the current map scale, truncated to a whole
                // number (for example, 24567.8 becomes 24567).
                initScale_txt.Text = ((int)pActiveView.FocusMap.MapScale).ToString();
                setInitSym();
            }
        }

        /// <summary>
        /// Builds the default symbol from two 13-point glyphs of one marker font, one drawn over
        /// the other in a different colour, and shows a 50×50 preview of it.
        /// </summary>
        private void setInitSym()
        {
            stdole.IFontDisp fon1 = new stdole.StdFontClass() as stdole.IFontDisp;
            fon1.Name = "ESRI Default Marker";
            ICharacterMarkerSymbol csyBack = new CharacterMarkerSymbolClass();
            csyBack.Color = AppTools.setColor(255, 235, 190);
            csyBack.Size =13;
            csyBack.Font = fon1;
            csyBack.CharacterIndex = 33;
            ICharacterMarkerSymbol csyAdd = new CharacterMarkerSymbolClass();
            csyAdd.Color = AppTools.setColor(255, 170, 0);
            csyAdd.Size = 13;
            csyAdd.Font = fon1;
            csyAdd.CharacterIndex = 40;

            // Layers draw in the order added, so csyAdd is drawn on top of csyBack.
            IMultiLayerMarkerSymbol mt1 = new MultiLayerMarkerSymbolClass();
            mt1.AddLayer(csyBack);
            mt1.AddLayer(csyAdd);
            selectedSym = mt1 as ISymbol;
            pictureBox1.Image = PreViewMarkerSymbol(mt1 as ISymbol, 50, 50);

        }

        /// <summary>
        /// Looks one group level deep: a group's direct feature-layer children are taken, but
        /// groups nested inside groups are skipped, because the cast to IFeatureLayer yields null
        /// for them.
        /// </summary>
        private void getAllLayers()
        {
            IMap pMap = pActiveView.FocusMap;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer curLayer = pMap.get_Layer(i);
                // Only point geometry qualifies; multipoint layers are left out.
                if (curLayer is ICompositeLayer)
                {
                    ICompositeLayer cLayers = curLayer as ICompositeLayer;
                    for (int j = 0; j < cLayers.Count; j++)
                    {
                        IFeatureLayer fl=cLayers.get_Layer(j) as IFeatureLayer;
                        if (fl != null)
                        {
                            if (fl.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                            {
                                string groupName = curLayer.Name;
                                allLayers.Add(fl);
                                // Grouped layers are shown as name(group), for example
                                // "wells(Survey)", so that same-named layers in different groups
                                // can be told apart.
                                string fullLayerName = fl.Name + "(" + groupName + ")";
                                Layers_com.Items.Add(fullLayerName);
                            }
                        }
                    }
                }
                else
                {
                    IFeatureLayer fl = curLayer as IFeatureLayer;
                    if (fl != null)
                    {
                        if (fl.FeatureClass.ShapeType == ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
                        {
                            Layers_com.Items.Add(fl.Name);
                            allLayers.Add(fl);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs the whole process in order: validate, check that the levels are feasible, clear old
        /// fields, compute the fields level by level, then build the group layer. The button stays
        /// disabled while this runs.
        /// </summary>
        private void apple_Btn_Click(object sender, EventArgs e)
        {
            //0. 获取参数
            try
            {
                // These parses only test that the text is numeric; the values are parsed again
                // below and the test results are discarded.
                int iscale=int.Parse(initScale_txt.Text);
                float y=float.Parse(cellSize_txt.Text);
            }
            catch
            {
                MessageBox.Show("输入错误！");
                return;
            }
            bool bUseLabel = useLabel_ck.Checked;
            // The level comes from the item's text, so it is always one of the 3 to 7 values added
            // on load.
            int level =int.Parse(optLelvel_com.Items[optLelvel_com.SelectedIndex].ToString());
            float initClusterDis = float.Parse(cellSize_txt.Text);
            
            bool bDo = CandoOpt(level, int.Parse(initScale_txt.Text), initClusterDis);
            if (!bDo)
                return;
            apple_Btn.Enabled = false;
            statu_lab.Text = "正在配置优化环境"; //在这里操作环境
            // Old display_s fields must be removed first, because setDisplay creates them again
            // under the same names.
            deleteDisplay_sFields();//删除之前的参数
            setDisplay(level, initClusterDis);
            statu_lab.Text = "正在设置显示";
            // Runs after setDisplay because the new layers' filters and labels read the display_s
            // fields it fills.
            BuildGroupLayer(level, bUseLabel); // 建立图组
            apple_Btn.Enabled = true;
            statu_lab.Text = "完成所有操作!";       
        }

        /// <summary>
        /// 判断能够实现优化
        /// </summary>
        /// <returns></returns>

        private bool CandoOpt(int level,int initScale,float cellSize)
        {
            // The scale is halved once per level and the grid once per level after the first,
            // matching how the levels are built later. Example: scale 50000, size 200, level 3
            // gives 6250 and 50, which pass; size 60 at level 4 gives a grid of 7.5, which is
            // refused.
            double maxScale = initScale;
            double minGridsize = cellSize;
            for (int i = 1; i < level + 1; i++)
            {
                maxScale = maxScale / 2;
                if (i > 1) minGridsize = minGridsize / 2;
            }
            // Both limits are checked against the deepest level, so a smaller scale or grid means
            // fewer levels can pass.
            if (maxScale < 1000)
            {
                MessageBox.Show("设置级别过大");
                return false;
            }

            if (minGridsize < 10)
            {
                MessageBox.Show("初始网格值设置太小");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除字段
        /// </summary>
        private void deleteDisplay_sFields()
        {
            // Walks the fields from last to first so that deleting one doesn't shift the indexes
            // still to be visited. It removes every field whose name contains display_s anywhere,
            // not just at the start.
            IFeatureLayer flayer = selectedLayer as IFeatureLayer;
            IFeatureClass fieatureClass = flayer.FeatureClass;
            for (int i = fieatureClass.Fields.FieldCount - 1; i >= 0; i--)
            {
                IField curField = fieatureClass.Fields.get_Field(i);
                string sFieldName = curField.Name;
                if (sFieldName.IndexOf("display_s") > -1)
                {
                    fieatureClass.DeleteField(curField);
                }
            }
        }

        /// <summary>
        /// For each level i it adds display_s{i} and first marks one point per fishnet cell with
        /// the cell size. It then overwrites those marks with the number of points near each marked
        /// point; points that were never marked keep the value they had after updateAllValue.
        /// </summary>
        private void setDisplay(int level,float initDis)
        {

            IFeatureClass pFeatureClass = (selectedLayer as IFeatureLayer).FeatureClass;
            // A generated GUID names the geodatabase, so each run writes into its own new
            // workspace under C:\GISTemp.
            UID uid = new UIDClass();
            uid.Generate();
            string randomGuiStr = (uid.Value).ToString();
            string gdbPath = AppTools.CreateGDB(@"C:\GISTemp\", "display" + randomGuiStr);
            float tempDis = initDis;
            for (int i = 1; i < level + 1; i++)
            {
                if (i > 1)
                {
                    // From level 2 onward the size is cast to int before halving, so the result is
                    // truncated: 200 gives 100, 50, 25, then 12 rather than 12.5.
                    tempDis = (int)tempDis / 2;
                }
                statu_lab.Text = "创建第" + i.ToString() + "层优化，网格大小为"+tempDis.ToString();

                int fdKeyo = AppTools.CreateFieldByFeatureClassAndValue(pFeatureClass, "display_s" + i.ToString(), esriFieldType.esriFieldTypeInteger, -1);
                AppTools.updateAllValue(pFeatureClass, fdKeyo, -1);

                //统计每个点与附近点的数量

                string targetNetAliasName = "p" + tempDis.ToString();
                

                // Fishnet names carry the cell size, for example p200 then p100, so every level
                // gets its own output.
                IFeatureClass UnionSpatialClass = CreateFishNet(tempDis, gdbPath, targetNetAliasName);//划分网格
                // The result table has one row per fishnet feature, and its FIRST_NEAR_FID column
                // gives a point within half a cell of that feature.
                ITable st_Result = PointDisAndStaic(UnionSpatialClass, pFeatureClass, gdbPath,tempDis);

                writeToInputPoints(pFeatureClass, st_Result, tempDis, i);

                // Needs the cell-size marks written just above, because it filters the layer on
                // the field being greater than 0.
                ITable PointCoutTable = ConfigNearPointCount(gdbPath, tempDis, "display_s" + i.ToString(), i);

                // The same points marked by writeToInputPoints now get their neighbour count in
                // place of the cell size.
                writeToInputPoints2(pFeatureClass, st_Result, PointCoutTable, tempDis, i);


            }
            pActiveView.Refresh();
            pTocView.Refresh(null);
        }

        /// <summary>
        /// Builds the group one level at a time, each level halving the scale limit. With a map
        /// scale of 60000, a start scale of 50000 and level 3, the three layers are visible between
        /// 60001–25000, 25001–12500 and 12501–6250. A final unfiltered layer shows every point at
        /// scales finer than 6250.
        /// </summary>
        private void BuildGroupLayer(int level, bool useLabel)
        {
            // 建立减图组
            IGroupLayer pLayer = new GroupLayerClass();
            pLayer.Name = selectedLayer.Name;

            float initScale = float.Parse(initScale_txt.Text);
            // The first layer's outer limit comes from the current map scale, not from the start
            // scale typed in the box.
            float initMaxScale=(float)pActiveView.FocusMap.MapScale;
            float newMinScale=initScale ; 
            for (int i = 1; i < level + 1; i++)
            {                
                string defStr = "display_s" + i.ToString() + ">-1";                
                newMinScale = newMinScale / 2;                
                // The +1 makes each layer's outer limit overlap the previous layer's inner limit
                // by one scale unit.
                ILayer pTypeLayer = creatGeoLayer(defStr, initMaxScale+1, newMinScale);
                initMaxScale = newMinScale;
                IGeoFeatureLayer pGeoFeatLyr = pTypeLayer as IGeoFeatureLayer;
                Annotation(pGeoFeatLyr, "display_s" + i.ToString(), useLabel);
                pLayer.Add(pTypeLayer);
                
            }
            // The empty definition shows all features, and -1 leaves this layer with no inner
            // limit.
            ILayer pTypeLayer2 = creatGeoLayer("", initMaxScale, -1);
            pLayer.Add(pTypeLayer2);
            pLayer.Expanded = false;
            pActiveView.FocusMap.AddLayer(pLayer);
            // The original layer is removed after the group is added; the group's layers share its
            // feature class.
            pActiveView.FocusMap.DeleteLayer(selectedLayer);
        }
        
        /// <summary>
        /// Replaces every existing label class with a single one that labels each point with the
        /// value of annoField. The label class is created even when useLabel is false; in that case
        /// labels are just switched off.
        /// </summary>
        public void Annotation(IGeoFeatureLayer pGeoFeatLyr, string annoField,bool useLabel)
        {
           
                      

            IAnnotateLayerPropertiesCollection pLayerProps = pGeoFeatLyr.AnnotationProperties;
            pLayerProps.Clear();

            //Define a new AnnotateLayerProperties object.
            ILabelEngineLayerProperties2 pLyrPrps = new LabelEngineLayerPropertiesClass();

            IBasicOverposterLayerProperties basicOverposter = new BasicOverposterLayerPropertiesClass();
            // Places each label centred on top of its point.
            basicOverposter.PointPlacementMethod = esriOverposterPointPlacementMethod.esriOnTopPoint;
            basicOverposter.PointPlacementOnTop = true;
            stdole.StdFont font = new stdole.StdFont();
            font.Name = "微软雅黑";
            stdole.IFontDisp fon1 = font as stdole.IFontDisp;

            // Square brackets mark annoField as a field name in the label expression.
            pLyrPrps.Expression = "["+annoField+"]";
            ITextSymbol tmpSy = new TextSymbolClass { Color = AppTools.setColor(230, 152, 0), Font = fon1, Size = 6 };
            pLyrPrps.Symbol = tmpSy;
            pLyrPrps.BasicOverposterLayerProperties = basicOverposter;

            pLayerProps.Add(pLyrPrps as IAnnotateLayerProperties);
            pGeoFeatLyr.DisplayAnnotation = useLabel;
            
        }
        
        /// <summary>
        /// The parameter named minScale is written to MinimumScale, the outer limit (larger
        /// denominator), and maxScale to MaximumScale; passing -1 for one of them leaves that limit
        /// unset.
        /// </summary>
        private ILayer creatGeoLayer(string defStr, float minScale, float maxScale)
        {
            IFeatureClass pFeatureClass = (selectedLayer as IFeatureLayer).FeatureClass;
            IGeoFeatureLayer pGeoFL = new FeatureLayerClass();
            pGeoFL.FeatureClass = pFeatureClass;
            IFeatureRenderer pFeatureRenderer = new SimpleRendererClass();
            ISimpleRenderer simpleRenderer = pFeatureRenderer as ISimpleRenderer;
            simpleRenderer.Symbol = selectedSym;
            pGeoFL.Renderer = pFeatureRenderer;
            IFeatureLayerDefinition def = pGeoFL as IFeatureLayerDefinition;
            def.DefinitionExpression = defStr;
            // The layer name gets the outer limit as a suffix, for example "wells_25001".
            pGeoFL.Name = selectedLayer.Name + "_" + minScale.ToString();

            if (minScale == -1)
            {
                pGeoFL.MaximumScale = maxScale;
            }
            else if (maxScale == -1)
            {
                pGeoFL.MinimumScale = minScale;
            }
            else if (minScale == -1 && maxScale == -1)
            {
                return pGeoFL;
            }
            else
            {

                pGeoFL.MinimumScale = minScale;
                pGeoFL.MaximumScale = maxScale;
            }

            return pGeoFL;
        }


        /// <summary>
        /// 从新生成活跃点的附近统计
        /// </summary>
        /// <param name="tempGDB"></param>
        /// <param name="CellSize"></param>
        /// <param name="fieldName"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private ITable ConfigNearPointCount(string tempGDB,float CellSize, string fieldName, int level)
        {
            // Filters the layer to the points marked for this level, runs the neighbour count on
            // that subset, then clears the filter so later steps see every feature again.
            IFeatureLayer flayer = selectedLayer as IFeatureLayer;           
            AppTools.setDefinition(selectedLayer,fieldName + ">0");
            ITable st_table = PointDisAndStaic2(flayer,flayer.FeatureClass, tempGDB, CellSize,"_"+level.ToString());
            AppTools.setDefinition(selectedLayer, "");
            return st_table;
        }

        /// <summary>
        /// Returns the FREQUENCY value of the first statistics row whose INPUT_FID matches, that
        /// is, how many near points were grouped for that feature; 0 when no row matches.
        /// </summary>
        int getRowValue(ITable pTable, int intPutID)
        {
            int _value=0;
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = "INPUT_FID=" + intPutID.ToString();
            ICursor pCursor = pTable.Search(pQueryFilter, false);
            IRow pRow = pCursor.NextRow();
            if (pRow != null)
            {
                _value = int.Parse(pRow.get_Value(pRow.Fields.FindField("FREQUENCY")).ToString()); 
            }
            // The cursor is released right away, because this runs once per marked point and would
            // otherwise leave a COM cursor open each time.
            if (System.Runtime.InteropServices.Marshal.IsComObject(pCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pCursor);
            return _value;
        }
    
       
        /// <summary>
        /// Covers the layer's extent with square cells of cellSize, counted in rows and columns
        /// from that size, and returns the feature class decoded from the tool's output at index 1.
        /// </summary>
        private IFeatureClass CreateFishNet(float cellSize, string tempGDBPath, string fishPointName)
        {
            Geoprocessor gp = new Geoprocessor();
            CreateFishnet pCreateFishnet = new CreateFishnet();
            pCreateFishnet.cell_width = cellSize;
            pCreateFishnet.cell_height = cellSize;  
            IFeatureLayer flayer = selectedLayer as IFeatureLayer;
            IGeoDataset geoSet = flayer.FeatureClass as IGeoDataset;
            //参数方式输入
            // A y-axis point one unit straight above the origin keeps the grid unrotated; only its
            // direction matters, not the distance.
            double y2 = geoSet.Extent.YMin + 1.0;
            string strL = geoSet.Extent.XMin.ToString() + " " + geoSet.Extent.YMin.ToString();
            string strW = geoSet.Extent.XMin.ToString() + " " + y2.ToString();
            pCreateFishnet.origin_coord  =strL ;
            pCreateFishnet.y_axis_coord= strW;
            // Lets the tool replace an output of the same name in the workspace instead of
            // failing.
            gp.OverwriteOutput = true;
            pCreateFishnet.template = flayer.FeatureClass;
            pCreateFishnet.number_columns = 0; //以cellsize的方式划分
            pCreateFishnet.number_rows = 0;   //以cellsize的方式划分
            pCreateFishnet.labels = "LABELS";
            pCreateFishnet.out_feature_class = tempGDBPath + "\\" + fishPointName;
            pCreateFishnet.geometry_type = "POLYGON";
            IFeatureClass fishNetFc;
            IQueryFilter pQf;
            IGeoProcessorResult pRet = (IGeoProcessorResult)gp.Execute(pCreateFishnet, null);
            IGPUtilities3 gpUtilities3 = new GPUtilitiesClass();
            // Opens the tool's output path as a feature class so the next step can use it.
            gpUtilities3.DecodeFeatureLayer(pRet.GetOutput(1), out fishNetFc, out pQf);//通过出去的路径返回该要素类...  
            return fishNetFc;
        }

        /// <summary>
        /// 设定优化配置。
        /// </summary>
        /// <param name="inputPoints"></param>
        /// <param name="resultTable"></param>
        /// <param name="cellsize"></param>
        /// <param name="indexLevel"></param>
        private void writeToInputPoints(IFeatureClass inputPoints, ITable resultTable, float cellsize, int indexLevel)
        {

            // Opens one update cursor per statistics row and writes cellsize into the found
            // point's field; if two cells pick the same point, it is written twice with the same
            // value.
            int fIndex = inputPoints.FindField("display_s" + indexLevel.ToString());           
            
            ICursor sCursor = resultTable.Search(null, false);
            
            int n2 = resultTable.Fields.FindField("FIRST_NEAR_FID");
            IRow pRow2 = sCursor.NextRow();
            while (pRow2 != null)
            {
                string tmpValue = pRow2.get_Value(n2).ToString();           
                IQueryFilter pQf = new QueryFilterClass();
                // Selects the single point whose object ID equals the FIRST_NEAR_FID value.
                pQf.WhereClause = inputPoints.OIDFieldName+"="+ tmpValue;
                IFeatureCursor pFeatCursor = inputPoints.Update(pQf, false);
                IFeature pFeature = pFeatCursor.NextFeature();
                if (pFeature != null)
                {
                    //将满足条件的点的显示字段，写入对应的单元尺寸信息。
                    pFeature.set_Value(fIndex, cellsize);
                    pFeatCursor.UpdateFeature(pFeature);
                }
                // Each per-row update cursor is released before the next row is read.
                if (System.Runtime.InteropServices.Marshal.IsComObject(pFeatCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pFeatCursor);
                pRow2 = sCursor.NextRow();

            }
            if (System.Runtime.InteropServices.Marshal.IsComObject(sCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(sCursor);
        }
        /// <summary>
        /// 使用pointdis分析分析优化配置。
        /// </summary>
        /// <param name="inputPoints"></param>
        /// <param name="resultTable"></param>
        /// <param name="PointCoutTable"></param>
        /// <param name="cellsize"></param>
        /// <param name="indexLevel"></param>
        private void writeToInputPoints2(IFeatureClass inputPoints,ITable resultTable,ITable PointCoutTable, float cellsize,int indexLevel)
        {
            // Runs the same loop as writeToInputPoints, but the value written is the neighbour
            // count from PointCoutTable, looked up by the point's own OID.
            int fIndex = inputPoints.FindField("display_s" + indexLevel.ToString());           
            ICursor sCursor = resultTable.Search(null, false);
            
            int n2 = resultTable.Fields.FindField("FIRST_NEAR_FID");
            IRow pRow2 = sCursor.NextRow();
            while (pRow2 != null)
            {
                string tmpValue = pRow2.get_Value(n2).ToString();           
                IQueryFilter pQf = new QueryFilterClass();
                pQf.WhereClause = inputPoints.OIDFieldName+"="+ tmpValue;
                IFeatureCursor pFeatCursor = inputPoints.Update(pQf, false);
                IFeature pFeature = pFeatCursor.NextFeature();
                if (pFeature != null)
                {
                    //将满足条件的点的显示字段，写入附近点的数量。
                    int bc=getRowValue(PointCoutTable,pFeature.OID);
                    // A marked point with no row in PointCoutTable gets 0, which still passes the
                    // group layer's display_s>-1 filter.
                    pFeature.set_Value(fIndex,bc);
                    pFeatCursor.UpdateFeature(pFeature);                    
                }
                if (System.Runtime.InteropServices.Marshal.IsComObject(pFeatCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pFeatCursor);
                pRow2 = sCursor.NextRow();
            }
            if (System.Runtime.InteropServices.Marshal.IsComObject(sCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(sCursor);
        }

        /// <summary>
        /// Counts, for each feature left visible in the filtered layer, how many input points lie
        /// within half a cell. Point Distance lists the pairs and Statistics groups them by
        /// INPUT_FID.
        /// </summary>
        ITable PointDisAndStaic2(IFeatureLayer fishPoints, IFeatureClass inputPoints, string tempgdbPath,float cellsize,string configHouzhui)
        {
            Geoprocessor gp = new Geoprocessor();
            PointDistance pPointDistance = new PointDistance();
            pPointDistance.in_features = fishPoints;
            pPointDistance.near_features = inputPoints;
            // configHouzhui arrives with its own underscore, so level 2 of a class with alias pts
            // gives pts_ptDis__2.
            string st_name = inputPoints.AliasName + "_ptDis_" + configHouzhui;
            pPointDistance.out_table = tempgdbPath + "\\" + st_name;
            // A radius of half a cell gives a search circle whose diameter equals the cell width,
            // for example 100 for a 200 grid.
            pPointDistance.search_radius = cellsize / 2;
            gp.Execute(pPointDistance, null);

            ITable p_disPointToAddressPoints =AppTools.OpenTable(tempgdbPath, st_name);
            //统计表
            ESRI.ArcGIS.AnalysisTools.Statistics pStatistics = new ESRI.ArcGIS.AnalysisTools.Statistics
            {
                in_table = p_disPointToAddressPoints,
                out_table = tempgdbPath + "\\" + inputPoints.AliasName + "_sta_"+configHouzhui,
                statistics_fields = "NEAR_FID COUNT",
                case_field = "INPUT_FID"
            };

            gp.Execute(pStatistics, null);            
            // Opens the table by name from the same workspace the tool wrote into.
            return AppTools.OpenTable(tempgdbPath, inputPoints.AliasName + "_sta_"+configHouzhui);
        }

        /// <summary>
        /// For each fishnet feature, picks the first input point found within half a cell; this is
        /// how one point is chosen to stand for each cell.
        /// </summary>
        ITable PointDisAndStaic(IFeatureClass fishPoints, IFeatureClass inputPoints, string tempgdbPath,float cellsize)
        {
            Geoprocessor gp = new Geoprocessor();
            PointDistance pPointDistance = new PointDistance();
            pPointDistance.in_features = fishPoints;
            pPointDistance.near_features = inputPoints;
            // The name comes from the fishnet's alias, which carries the cell size, so each level
            // writes a separate table.
            string st_name = fishPoints.AliasName + "_ptDis";
            pPointDistance.out_table = tempgdbPath + "\\" + st_name;
            pPointDistance.search_radius = cellsize/2;
            gp.Execute(pPointDistance, null);

            ITable p_disPointToAddressPoints = AppTools.OpenTable(tempgdbPath, st_name);
            //统计表
            ESRI.ArcGIS.AnalysisTools.Statistics pStatistics = new ESRI.ArcGIS.AnalysisTools.Statistics
            {
                in_table = p_disPointToAddressPoints,
                out_table = tempgdbPath + "\\" + fishPoints.AliasName + "_sta",
                statistics_fields = "NEAR_FID FIRST",
                case_field = "INPUT_FID"
            };

            // The FIRST statistic on NEAR_FID creates the FIRST_NEAR_FID column that both
            // writeToInputPoints methods read.
            gp.Execute(pStatistics, null);            
            return AppTools.OpenTable(tempgdbPath, fishPoints.AliasName + "_sta");
        }

        /// <summary>
        /// The selector opens with a diamond marker. If the dialog is cancelled, selectedSym keeps
        /// its previous symbol and the preview is drawn again from that symbol.
        /// </summary>
        private void sym_btn_Click(object sender, EventArgs e)
        {
            ISimpleMarkerSymbol pSMS = new SimpleMarkerSymbolClass();
            pSMS.Style = esriSimpleMarkerStyle.esriSMSDiamond;

            ISymbolSelector pSymbolSelector = new SymbolSelectorClass();
            pSymbolSelector.AddSymbol(pSMS as ISymbol);
            bool bOK = pSymbolSelector.SelectSymbol(0);
            ISymbol pSymbolTmp = selectedSym;
            if (bOK)
            {
                pSymbolTmp = pSymbolSelector.GetSymbolAt(0);
                selectedSym = pSymbolTmp;
            }
            pictureBox1.Image = PreViewMarkerSymbol(pSymbolTmp,50,50);
        }


        /// <summary>
        /// Draws the symbol onto a new bitmap through a GDI device context that spans the whole
        /// image.
        /// </summary>
        Image PreViewMarkerSymbol(ISymbol pSymbol,int width,int height)
        {
            IStyleGalleryClass pApplyMarkerSymbol = new MarkerSymbolStyleGalleryClassClass();           
            Image pPreviewImage = new Bitmap(width, height);
            Graphics pPreviewGraphics = Graphics.FromImage(pPreviewImage);
            IntPtr pPreviewHdc = pPreviewGraphics.GetHdc();
            tagRECT pr;
            pr = new tagRECT { left = 0, top = 0, right = width, bottom = height };
            pApplyMarkerSymbol.Preview(pSymbol, pPreviewHdc.ToInt32(),  ref pr);
            // The device context has to be released before the Graphics object is disposed and
            // before the bitmap is shown; until then, the Graphics object can't be used.
            pPreviewGraphics.ReleaseHdc(pPreviewHdc);
            pPreviewGraphics.Dispose();
            return pPreviewImage;
        }
    }
}
