/*
 * Provides an ArcMap button that opens exportAllForm modally and disposes it on close. Unlike the
 * other buttons, it makes no Mix.canUse check and passes no map state.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;


namespace QuickMapping
{
    public class exportImgs : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        public exportImgs()
        {
      }

        protected override void OnClick()
        {
            exportAllForm eA = new exportAllForm();
            eA.ShowDialog();
            eA.Dispose();
        }
        protected override void OnUpdate()
        {
        }
    }
}
