/*
 * Toolbar button that, when Mix.canUse() allows it, opens PumpingForm modally with the active
 * view, the contents view and the layer selected in the table of contents, then disposes the form.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;

namespace QuickMapping
{
    public class pumpPoint : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public pumpPoint()
        {
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView pTocView = ArcMap.Document.ActivatedView;
            IContentsView pCTView = ArcMap.Document.CurrentContentsView;
            ILayer currentLayer = ArcMap.Document.SelectedLayer;
            PumpingForm pf = new PumpingForm(pTocView, pCTView, currentLayer);
            pf.ShowDialog();
            pf.Dispose();
        }

        protected override void OnUpdate()
        {
        }
    }
}
