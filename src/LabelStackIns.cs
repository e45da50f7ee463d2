/*
 * ArcMap toolbar button that opens the label stacking dialog. On click, if Mix.canUse() returns
 * false, nothing happens; otherwise the active view, the table of contents view and the selected
 * layer are passed to LabelStackForm.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Desktop;
using ESRI.ArcGIS;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.CartographyTools;
using System.Media;
using System.Xml.Serialization;


namespace QuickMapping
{
    public class LabelStackIns : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public LabelStackIns()
        {
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView pTocView = ArcMap.Document.ActivatedView;
            IContentsView pCTView = ArcMap.Document.CurrentContentsView;
            // SelectedLayer can be null when nothing is selected in the table of contents, and the
            // form receives it as it is.
            ILayer currentLayer=ArcMap.Document.SelectedLayer;     
            LabelStackForm lsf = new LabelStackForm(pTocView, pCTView,currentLayer);
            // ShowDialog blocks until the form closes, so Dispose runs only after the user is
            // done.
            lsf.ShowDialog();
            lsf.Dispose();
        }


        protected override void OnUpdate()
        {
        }
    }
}
