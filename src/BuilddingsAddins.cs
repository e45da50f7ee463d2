/*
 * Toolbar button that, when Mix.canUse() allows it, opens BuilddingsForm modally with the active
 * view, the contents view and the layer selected in the table of contents, then disposes the form
 * after it closes.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;

namespace QuickMapping
{
    public class BuilddingsAddins : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public BuilddingsAddins()
        {
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView pTocView = ArcMap.Document.ActivatedView;
            IContentsView pCTView = ArcMap.Document.CurrentContentsView;
            ILayer currentLayer = ArcMap.Document.SelectedLayer;
            BuilddingsForm bf = new BuilddingsForm(pTocView, pCTView, currentLayer);
            bf.ShowDialog();
            bf.Dispose();
        }

        protected override void OnUpdate()
        {
        }
    }
}
