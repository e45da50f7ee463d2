/*
 * Copies a source layer's settings to other feature layers of the same name. Load walks every
 * layer in the map, including those inside group layers, and lists each match as checked.
 * sameNameLayers keeps those layers at the same indexes as the list items. Apply then copies the
 * renderer or the definition expression, depending on mode, to each checked layer and redraws.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.esriSystem;

namespace QuickMapping
{
    /// <summary>
    /// 应用到同名图层：模式1复制渲染器，模式2复制定义查询
    /// </summary>
    public partial class setAllLayers : Form
    {
        private IActiveView pActiveView;
        private IContentsView pTocView;
        private ILayer sourceLayer;
        /// <summary>
        /// Only 1 and 2 have an effect; any other value makes apply change nothing.
        /// </summary>
        private int mode;
        private ArrayList sameNameLayers = new ArrayList();

        public setAllLayers()
        {
            InitializeComponent();
        }

        public setAllLayers(IActiveView tActiveView, IContentsView tocView, ILayer sLayer, int applyMode)
        {
            InitializeComponent();
            pActiveView = tActiveView;
            pTocView = tocView;
            sourceLayer = sLayer;
            mode = applyMode;
        }

        //地图中（包括组图层内）与该图层同名的其他要素图层
        private void setAllLayers_Load(object sender, EventArgs e)
        {
            IMap pMap = pActiveView.FocusMap;
            // A null UID returns layers of every type, and true descends into group layers.
            IEnumLayer enumLayer = pMap.get_Layers(null, true);
            ILayer pLayer = enumLayer.Next();
            while (pLayer != null && sourceLayer != null)
            {
                // The source itself is excluded by reference; names must match exactly.
                if (pLayer is IFeatureLayer && pLayer != sourceLayer && pLayer.Name == sourceLayer.Name)
                {
                    IGroupLayer groupLayer = AppTools.findGroupLayerByLayer(pMap, pLayer);
                    sameNameLayers.Add(pLayer);
                    // Items start checked, so apply affects every match unless the user unchecks
                    // some.
                    Layers_chk.Items.Add(groupLayer == null ? pLayer.Name : pLayer.Name + "(" + groupLayer.Name + ")", true);
                }
                pLayer = enumLayer.Next();
            }
            if (sameNameLayers.Count == 0)
            {
                MessageBox.Show("地图中没有与该图层同名的其他图层");
            }
        }

        private void apply_btn_Click(object sender, EventArgs e)
        {
            IObjectCopy objectCopy = new ObjectCopyClass();
            foreach (int i in Layers_chk.CheckedIndices)
            {
                ILayer pLayer = sameNameLayers[i] as ILayer;
                if (mode == 1)
                {
                    // Each target gets its own copy of the renderer rather than sharing the
                    // source's object.
                    IFeatureRenderer renderer = (sourceLayer as IGeoFeatureLayer).Renderer;
                    (pLayer as IGeoFeatureLayer).Renderer = objectCopy.Copy(renderer) as IFeatureRenderer;
                }
                else if (mode == 2)
                {
                    (pLayer as IFeatureLayerDefinition).DefinitionExpression = (sourceLayer as IFeatureLayerDefinition).DefinitionExpression;
                }
            }
            pActiveView.Refresh();
            pTocView.Refresh(null);
        }

        private void cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
