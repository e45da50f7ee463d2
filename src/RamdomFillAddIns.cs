/*
 * Toolbar button that, when Mix.canUse() allows it, opens RamdomFillForm modally with the active
 * view, the contents view and the layer selected in the table of contents, then disposes the form.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;

namespace QuickMapping
{
    public class RamdomFillAddIns : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public RamdomFillAddIns()
        {
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView pTocView = ArcMap.Document.ActivatedView;
            IContentsView pCTView = ArcMap.Document.CurrentContentsView;
            ILayer currentLayer = ArcMap.Document.SelectedLayer;
            RamdomFillForm rff = new RamdomFillForm(pTocView, pCTView, currentLayer);
            rff.ShowDialog();
            rff.Dispose();
        }

        protected override void OnUpdate()
        {
        }
    }
}
