/*
 * ArcMap button that passes the active view, the contents view and the selected layer to
 * FourColorForm, shows it modally and disposes it; it does nothing when Mix.canUse() returns
 * false.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;

namespace QuickMapping
{
    public class fourColorsBtn : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public fourColorsBtn()
        {
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView pTocView = ArcMap.Document.ActivatedView;
            IContentsView pCTView = ArcMap.Document.CurrentContentsView;
            ILayer currentLayer = ArcMap.Document.SelectedLayer;
            FourColorForm fcf=new FourColorForm(pTocView, pCTView,currentLayer);
            fcf.ShowDialog();
            fcf.Dispose();
        }


        protected override void OnUpdate()
        {
        }
    }
}
