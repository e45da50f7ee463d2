/*
 * Provides an ArcMap button that, when Mix.canUse() allows it, opens GeneraLines modally. The form
 * receives the active view, the contents view and the selected layer, and is disposed once it
 * closes.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
namespace QuickMapping
{
    public class PolygonToLineAddIn : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public PolygonToLineAddIn()
        {
            
        }

        protected override void OnClick()
        {
            if (!Mix.canUse()) return;
            IActiveView tActiveView = ArcMap.Document.ActivatedView;
            IContentsView tocView = ArcMap.Document.CurrentContentsView;
            // No null check is made here. GeneraLines receives whatever layer is selected,
            // including none.
            ILayer sLayer = ArcMap.Document.SelectedLayer;
            GeneraLines gl = new GeneraLines(tActiveView, tocView, sLayer);
            gl.ShowDialog();
            gl.Dispose();
        }
        protected override void OnUpdate()
        {
            
        }
    }
}
