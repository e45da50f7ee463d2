/*
 * Labels one feature layer with a chosen field, using Maplex stacking limited to a number of
 * characters per line. On load, the combo box lists the map's feature layers: top-level ones and
 * those one level inside composite layers. allLayers keeps the same layers at the same indexes.
 * The layer passed in is then preselected, which fires SelectedIndexChanged to list its fields.
 * Applying replaces the layer's label classes with one new class and redraws the view and the
 * table of contents.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;

namespace QuickMapping
{
    /// <summary>
    /// 标注堆叠：用选择的字段标注图层，并按每行字符数堆叠标注
    /// </summary>
    public partial class LabelStackForm : Form
    {
        private IActiveView pActiveView;
        private IContentsView pTocView;
        /// <summary>
        /// Holds the layers behind Layers_com in item order, so a combo index is also an index
        /// here.
        /// </summary>
        private ArrayList allLayers;
        /// <summary>
        /// Starts as the layer chosen in ArcMap and is replaced whenever the combo selection
        /// changes; apply labels this layer.
        /// </summary>
        private ILayer selectedLayer;
        private IMap pMap;

        /// <summary>
        /// Sets up only the controls; the map, view and layer list that Load reads are assigned by
        /// the other constructor.
        /// </summary>
        public LabelStackForm()
        {
            InitializeComponent();
        }

        public LabelStackForm(IActiveView tActiveView, IContentsView tocView, ILayer sLayer)
        {
            InitializeComponent();
            allLayers = new ArrayList();
            selectedLayer = sLayer;
            pActiveView = tActiveView;
            pTocView = tocView;
            pMap = tActiveView.FocusMap;
        }

        private void LabelStackForm_Load(object sender, EventArgs e)
        {
            Layers_com.DropDownStyle = ComboBoxStyle.DropDownList;
            Fields_com.DropDownStyle = ComboBoxStyle.DropDownList;
            // Must run before setSelectedLayer, whose index search needs allLayers already filled.
            getAllLayers();
            setSelectedLayer();
        }

        //地图中的要素图层，组图层只查找一层
        private void getAllLayers()
        {
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLayer = pMap.get_Layer(i);
                if (pLayer is ICompositeLayer)
                {
                    ICompositeLayer compLayer = pLayer as ICompositeLayer;
                    for (int j = 0; j < compLayer.Count; j++)
                    {
                        IFeatureLayer fLayer = compLayer.get_Layer(j) as IFeatureLayer;
                        if (fLayer != null)
                        {
                            allLayers.Add(fLayer);
                            Layers_com.Items.Add(fLayer.Name + "(" + pLayer.Name + ")");
                        }
                    }
                }
                else if (pLayer is IFeatureLayer)
                {
                    allLayers.Add(pLayer);
                    Layers_com.Items.Add(pLayer.Name);
                }
            }
        }

        private void setSelectedLayer()
        {
            if (selectedLayer != null)
            {
                for (int i = 0; i < allLayers.Count; i++)
                {
                    // If no entry equals the layer passed in, nothing is selected and the field
                    // list stays empty.
                    if (allLayers[i].Equals(selectedLayer))
                    {
                        // Setting the index raises SelectedIndexChanged, which fills the field
                        // list.
                        Layers_com.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

        //图层改变时列出它的字段
        private void Layers_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedLayer = allLayers[Layers_com.SelectedIndex] as ILayer;
            Fields_com.Items.Clear();
            IFields fields = (selectedLayer as IFeatureLayer).FeatureClass.Fields;
            for (int i = 0; i < fields.FieldCount; i++)
            {
                // Geometry fields are left out; every other field type is offered.
                if (fields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry)
                {
                    Fields_com.Items.Add(fields.get_Field(i).Name);
                }
            }
            if (Fields_com.Items.Count > 0)
            {
                // Preselecting the first field means the label expression is not built from empty
                // text.
                Fields_com.SelectedIndex = 0;
            }
        }

        private void apply_btn_Click(object sender, EventArgs e)
        {
            if (selectedLayer == null)
            {
                MessageBox.Show("没有选择图层");
                return;
            }
            int charsPerLine;
            // Any integer passes, including zero or negative values; other text stops here.
            if (!int.TryParse(chars_txt.Text, out charsPerLine))
            {
                MessageBox.Show("请输入正确的数值");
                return;
            }
            AppTools.UsingMaplex(pMap);

            IGeoFeatureLayer pGeoLayer = selectedLayer as IGeoFeatureLayer;
            IAnnotateLayerPropertiesCollection pLayerProps = pGeoLayer.AnnotationProperties;
            // Clearing first leaves this new label class as the layer's only one.
            pLayerProps.Clear();
            ILabelEngineLayerProperties2 pLyrPrps = new LabelEngineLayerPropertiesClass();
            // The field name is wrapped in brackets, so a field NAME gives the expression [NAME].
            pLyrPrps.Expression = "[" + Fields_com.Text + "]";
            //堆叠标注，每行最多charsPerLine个字符
            IMaplexOverposterLayerProperties pMaplexProps = new MaplexOverposterLayerPropertiesClass();
            pMaplexProps.CanStackLabel = true;
            pMaplexProps.LabelStackingProperties.MaximumNumberOfCharsPerLine = charsPerLine;
            pLyrPrps.OverposterLayerProperties = pMaplexProps as IOverposterLayerProperties;
            pLayerProps.Add(pLyrPrps as IAnnotateLayerProperties);
            // Turns labels on even if they were off for this layer.
            pGeoLayer.DisplayAnnotation = true;

            pActiveView.Refresh();
            pTocView.Refresh(null);
        }

        private void cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
