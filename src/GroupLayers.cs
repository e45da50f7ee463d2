/*
 * Toolbar button that, when Mix.canUse() allows it, shows groupLayerForm modally for the active
 * view and disposes it afterwards.
 */
using ESRI.ArcGIS.Carto;

namespace QuickMapping
{
    public class GroupLayers : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public GroupLayers()
        {
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView pTocView = ArcMap.Document.ActivatedView;
            // Only the active view is passed, not the selected layer.
            groupLayerForm glf = new groupLayerForm(pTocView);
            glf.ShowDialog();
            glf.Dispose();
        }

        protected override void OnUpdate()
        {
        }
    }
}
