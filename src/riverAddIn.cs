/*
 * Toolbar button that, when Mix.canUse() allows it, opens riverForm modally with the active view,
 * the contents view and the layer selected in the table of contents, then disposes the form.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;

namespace QuickMapping
{
    public class riverAddIn : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public riverAddIn()
        {
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView pTocView = ArcMap.Document.ActivatedView;
            IContentsView pCTView = ArcMap.Document.CurrentContentsView;
            ILayer currentLayer = ArcMap.Document.SelectedLayer;
            riverForm rf = new riverForm(pTocView, pCTView, currentLayer);
            rf.ShowDialog();
            rf.Dispose();
        }

        protected override void OnUpdate()
        {
        }
    }
}
