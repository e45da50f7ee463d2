/*
 * Provides an ArcMap button that opens optimizePointsDisplayForm modally with the active view, the
 * contents view and the selected layer, then disposes it. The button stops early if Mix.canUse()
 * refuses or no layer is selected.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
namespace QuickMapping
{
    public class optimizePointsDisplay : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public optimizePointsDisplay()
        {
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView tActiveView = ArcMap.Document.ActivatedView;
            IContentsView tocView = ArcMap.Document.CurrentContentsView;
            ILayer sLayer = ArcMap.Document.SelectedLayer;
            // Checked here, before the form is built, so the form is only ever given a non-null
            // layer.
            if (sLayer == null)
            {
                MessageBox.Show("没有选择图层");
                return;
            }
            optimizePointsDisplayForm op = new optimizePointsDisplayForm(tActiveView, tocView, sLayer);
            op.ShowDialog();
            op.Dispose();
        }
        protected override void OnUpdate()
        {
        }
    }
}
