/*
 * Static helpers for an ArcMap add-in: a timestamp suffix, RGB colours, adding a field only when
 * it is absent, writing one value to a field on every feature, finding layers in the map or in
 * group layers, switching the label engine to Maplex, setting definition queries, opening a file
 * geodatabase table, and creating a file geodatabase. The class holds no state, and each method
 * works on its own. CreateGDB calls CreateTempPath so that the output folder exists before the
 * geoprocessing tool runs.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geometry;
using System.IO;
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartographyTools;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geoprocessor;

namespace QuickMapping
{
    public static class AppTools
    {
        ///获取后缀
        public static string getHouzhui()
        {

            // DateTime.Now is read six times and the parts are not zero-padded. Hour 9, minute 5,
            // second 3 ends in "_9_5_3", so suffixes differ in length and do not sort as text.
            string hzhui = DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Day.ToString() + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString();
            
            return hzhui;
        }

        ///设置RGB颜色
        public static IRgbColor setColor( int R,  int G,  int B)
        {
            IRgbColor pRgb;
            pRgb = new RgbColorClass();
            pRgb.Red = R;
            pRgb.Green = G;
            pRgb.Blue = B;
            return pRgb;
            
        }
        


        ///给要素类创建字段
        public static int CreateFieldByFeatureClass(ESRI.ArcGIS.Geodatabase.IFeatureClass pFeatClass, string pfieldName,  esriFieldType pfieldType)
        {
            
            int fieldindex;

            // FindField returns a negative index when the field is absent. An existing field with
            // the same name is reused even if its type differs from pfieldType.
            fieldindex = pFeatClass.FindField(pfieldName);
            if (fieldindex < 0)
            {
                IFieldEdit pfield = new FieldClass();
                pfield.Type_2 = pfieldType;
                pfield.Name_2 = pfieldName;
                pFeatClass.AddField((IField)pfield);
            }
            // The field is looked up again after AddField so that the caller gets the position the
            // new field actually took.
            fieldindex = pFeatClass.FindField(pfieldName);
            return fieldindex;
        }

        ///给要素类创建字段带默认值
        public static int CreateFieldByFeatureClassAndValue(IFeatureClass pFeatClass, string pfieldName, esriFieldType pfieldType,int defalutValue)
        {
         
            int fieldindex;

            fieldindex = pFeatClass.FindField(pfieldName);
            if (fieldindex < 0)
            {
                IFieldEdit pfield = new FieldClass();
                pfield.Type_2 = pfieldType;
                pfield.Name_2 = pfieldName;
                // The default is set only when the field is created here; an existing field keeps
                // its own default.
                pfield.DefaultValue = defalutValue;
                pFeatClass.AddField((IField)pfield);
            }
            fieldindex = pFeatClass.FindField(pfieldName);

            return fieldindex;
        }
        
        ///给要素类统一赋值
        public static void updateAllValue(IFeatureClass pFc, int fieldIndex, Object value)
        {
            // A null filter makes the update cursor visit every row, and false turns off recycling
            // so that each row is a separate feature object.
            IFeatureCursor pFeatru = pFc.Update(null, false);
            try
            {
                IFeature itemFeat = pFeatru.NextFeature();
                while (itemFeat != null)
                {
                    // Every row receives the same value; a value that does not match the field
                    // type makes set_Value throw, and the cursor is still released.
                    itemFeat.set_Value(fieldIndex, value);
                    //表示要更新和保存featurecursor;                         
                    pFeatru.UpdateFeature(itemFeat);
                    itemFeat = pFeatru.NextFeature();
                }
            }
            finally
            {
                // The release runs in finally, so the cursor is freed even when set_Value or
                // UpdateFeature throws partway through.
                if (System.Runtime.InteropServices.Marshal.IsComObject(pFeatru)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pFeatru);
            }
        }

        ///通过名称查找图层
        public static int getLayerIndexByName(IMap pMap, string layerName)
        {
            int i = 0;
            // The recursive enumeration also yields layers nested in group layers. The returned
            // index is a position in that flattened order, so it differs from an index for
            // pMap.get_Layer whenever group layers are present.
            IEnumLayer layerEnum = pMap.get_Layers(null, true);
            ILayer itemlayer = layerEnum.Next();
            while (itemlayer != null)
            {
                // Name matching is exact and case-sensitive. The first match wins, so later layers
                // with the same name are never found; -1 means no match.
                if (itemlayer.Name == layerName)
                {
                    return i;
                }
                i++;
                itemlayer = layerEnum.Next();
            }
            return -1;
        }

        ///根据图层查找所在的组图层
        public static  IGroupLayer findGroupLayerByLayer(IMap pMap, ILayer sLayer)
        {
            IGroupLayer outGroupLayer = null;
            // Only the direct children of top-level group layers are checked, so a layer nested
            // two groups deep, or one not in any group, gives null.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer layer = pMap.get_Layer(i);
                if (layer is IGroupLayer)
                {
                    ICompositeLayer cLayer = layer as ICompositeLayer;
                    for (int j = 0; j < cLayer.Count; j++)
                    {
                        ILayer subLayer = cLayer.get_Layer(j);
                        if (subLayer.Equals(sLayer))
                        {
                            outGroupLayer = layer as IGroupLayer;
                            return outGroupLayer;            
                        }
                    }
                }
            }
            return outGroupLayer;
        }

        ///根据layer 查找组图层的indx
        public static int getIndexByLayer(IGroupLayer pGroupLayer, ILayer pLayer)
        {
            // j is the position inside this group only; -1 means pLayer is not a direct child.
            ICompositeLayer cLayer = pGroupLayer as ICompositeLayer;
            for (int j = 0; j < cLayer.Count; j++)
            {
                ILayer subLayer = cLayer.get_Layer(j);
                if (subLayer.Equals(pLayer))
                {
                    return j;
                }
            }
            return -1;
        }

        //返回选中图层的索引
        public static int getLayerIndexByLayer(IMap pMap, ILayer selLayer)
        {
            // This is the same flattened enumeration as getLayerIndexByName, but layers are
            // matched by object rather than by name.
            int i = 0;
            IEnumLayer laEnumlayer = pMap.get_Layers(null, true);
            ILayer itemLayer = laEnumlayer.Next();
            while (itemLayer != null)
            {
                if (itemLayer.Equals(selLayer))
                {
                    return i;
                }
                i++;
                itemLayer = laEnumlayer.Next();
            }
            return -1;
        }

        ///创建临时文件目录
        public static void CreateTempPath(string path)
        {
            if (!Directory.Exists(path))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(path);
            }
        }

        ///读取数据库字段表
        public static ITable OpenTable(string pathName, string tableName)
        {
            IWorkspaceName pWSName;
            pWSName = new WorkspaceNameClass();
            pWSName.PathName = pathName;
            // The factory is fixed to file geodatabases, so pathName must be a .gdb folder;
            // pName.Open throws if the table cannot be opened.
            pWSName.WorkspaceFactoryProgID = "esriDataSourcesGDB.FileGDBWorkspaceFactory";
            IDatasetName pDsname = new TableNameClass();
            pDsname.Name = tableName;
            pDsname.WorkspaceName = pWSName;
            IName pName = (IName)pDsname;
           
            ITable pTable = (ITable)pName.Open();
            return pTable;
        }

        ///使用注记引擎
        public static void UsingMaplex(IMap pMap)
        {
            // The engine is swapped only when its name matches the English or the localized
            // standard engine name; any other engine, Maplex included, is left in place.
            if (pMap.AnnotationEngine.Name == "ESRI Standard Label Engine" || pMap.AnnotationEngine.Name=="标准标注引擎")
            {

                IAnnotateMap pAnnMap = new MaplexAnnotateMapClass();
                pMap.AnnotationEngine = pAnnMap;

            }
           
        }
        ///强制使用maplex 引擎
        public static void FourceUsingMaplex(IMap pMap)
        {
          
                // Unlike UsingMaplex, this replaces whatever engine the map has.
                IAnnotateMap pAnnMap = new MaplexAnnotateMapClass();
                pMap.AnnotationEngine = pAnnMap;
          
        }

        ///给图层设置定义查询
        public static void setDefinition(ILayer pLayer,string defString)
        {
            // pLayer must be a feature layer that implements IFeatureLayerDefinition.
            IFeatureLayerDefinition pFDef = pLayer as IFeatureLayerDefinition;
            pFDef.DefinitionExpression = defString;
        }

        ///创建gdb
        public static string CreateGDB(string path,string GDBName)
        {
            string rslt;

            // path is expected to end in a backslash, so sp[Length-2] is its last folder name. For
            // "D:\data\work.gdb\" the parts are D:, data, work.gdb and an empty string, the
            // extension is gdb, and path becomes "D:\data\", so the new geodatabase is created
            // beside work.gdb rather than inside it.
            string[] sp = path.Split('\\');
            string filename = sp[sp.Length - 2];
            string[] fn = filename.Split('.');
            string     expName = fn[fn.Length - 1];
            if (expName == "gdb")
            {
                string tmpPath = "";
                for (int i = 0; i < (sp.Length - 2); i++)
                {
                    tmpPath += sp[i] + "\\";
                }

                path = tmpPath;
            }


            // Only the folder's existence is checked; if it is already there, nothing is created
            // and the same path is returned.
            if (!Directory.Exists(path + GDBName + ".gdb"))
            {
                CreateTempPath(path);
                //创建临时工作空间
                ESRI.ArcGIS.DataManagementTools.CreateFileGDB cgdb = new ESRI.ArcGIS.DataManagementTools.CreateFileGDB();
                cgdb.out_folder_path = path;
                cgdb.out_name = GDBName;
                ESRI.ArcGIS.Geoprocessor.Geoprocessor geopro = new ESRI.ArcGIS.Geoprocessor.Geoprocessor();
                // The tool can overwrite an existing output, and the result is not added to the
                // map.
                geopro.OverwriteOutput = true;
                geopro.AddOutputsToMap = false;
                geopro.Execute(cgdb, null);
                rslt = path + GDBName + ".gdb";
            }
            else
            {
                rslt = path + GDBName + ".gdb";
            }

            return rslt;
        }
        
    }
}
