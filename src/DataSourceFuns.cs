/*
 * Helpers for a feature class's data source: they reach the workspace through the class's
 * IDataset, tell file-system workspaces from geodatabases, look up the representation workspace
 * extension, and derive and open the representation class named after the feature class with
 * "_Rep" appended. OpenRepClass chains these steps and turns any failure into null.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Geoprocessing;
using System.Data.OleDb;
using ESRI.ArcGIS.DataSourcesGDB;
using System.Windows.Forms;
namespace QuickMapping
{
    public class DataSourceFuns
    {
        private const string REP_CLASS_POSTFIX = "_Rep";

        /// <summary>
        /// The feature class must also implement IDataset, since the workspace is read from it.
        /// </summary>
        public static IWorkspace GetWorkspace(IFeatureClass pFeatClass)
        {
            IDataset pDataset = pFeatClass as IDataset;

            return pDataset.Workspace;
        }

        /// <summary>
        /// Any workspace type other than the file-system kind, local or remote, counts as a
        /// geodatabase here.
        /// </summary>
        public static bool isGDB(IFeatureClass pfeatClass)
        {
            bool isGdb = true;

            IWorkspace pWorkspace = DataSourceFuns.GetWorkspace(pfeatClass);
            if (pWorkspace.WorkspaceFactory.WorkspaceType == esriWorkspaceType.esriFileSystemWorkspace)
            {
                isGdb = false;
            }
            return isGdb;
        }

        /// <summary>
        /// Answers false when the workspace has no representation extension, without asking about
        /// representations.
        /// </summary>
        public static bool HasRepClass(IFeatureClass pFeatClass)
        {
            IWorkspace pWorkspace = GetWorkspace(pFeatClass);
            IRepresentationWorkspaceExtension pRepWSExt = GetRepWSExt(pWorkspace);
            bool result = pRepWSExt != null && pRepWSExt.get_FeatureClassHasRepresentations(pFeatClass);

            return result;
        }

        public static IRepresentationWorkspaceExtension GetRepWSExt(IWorkspace pWorkspace)
        {
            IWorkspaceExtensionManager pWSEExtManager = pWorkspace as IWorkspaceExtensionManager;
            ESRI.ArcGIS.esriSystem.UID ESRIUID = new ESRI.ArcGIS.esriSystem.UIDClass();

            // The extension is looked up by this fixed class identifier through the workspace's
            // extension manager.
            ESRIUID.Value = "{FD05270A-8E0B-4823-9DEE-F149347C32B6}";

            IWorkspaceExtension pWSExt = pWSEExtManager.FindExtension(ESRIUID);
            // The cast yields null when the extension is absent; HasRepClass then answers false.
            IRepresentationWorkspaceExtension pRepWSExt = pWSExt as IRepresentationWorkspaceExtension;

            return pRepWSExt;
        }


        public static string GetFeatClsName(IFeatureClass pFeatClass)
        {
            IDataset pDataset = pFeatClass as IDataset;
            string name = pDataset.Name;

            // Only the part after the last dot is kept, so a qualified name such as "owner.table"
            // or "database.owner.table" becomes "table".
            if (name.Contains('.'))
            {
                name = name.Split('.').Last();
            }
            return name;
        }

        /// <summary>
        /// Appends REP_CLASS_POSTFIX to the unqualified name, so "owner.Roads" yields "Roads_Rep".
        /// </summary>
        public static string GetRepClassName(IFeatureClass pFeatClass)
        {
            string clsName = GetFeatClsName(pFeatClass);
            string repName = clsName + REP_CLASS_POSTFIX;

            return repName;
        }

        public static IRepresentationClass OpenRepClass(IFeatureClass pFeatClass)
        {
            if (pFeatClass == null)
                return null;

            // A missing extension, a missing class of that name or any other error in these steps
            // is caught, and the caller gets null.
            try
            {
                IWorkspace pWS = GetWorkspace(pFeatClass);
                IRepresentationWorkspaceExtension repWorkspaceExtension = DataSourceFuns.GetRepWSExt(pWS);
                string pRepClassName = GetRepClassName(pFeatClass);
                IRepresentationClass pRepClass = repWorkspaceExtension.OpenRepresentationClass(pRepClassName);

                return pRepClass;
            }

            catch
            {
                return null;
            }
        }
    }
}
