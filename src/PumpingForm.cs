/*
 * Thins a point layer of the focus map so that points closer together than a typed distance are
 * hidden. Apply_btn_Click runs one pass: it makes a new file geodatabase under workPath, resets
 * the integer field weight_123 on the layer, and runs the PointDistance tool with the layer
 * against itself into a distance table in that geodatabase. doExecute groups the distance rows per
 * point, lets Mark keep one point in each group and writes every point's resulting status into the
 * weight_tmp field. A definition expression then hides status -99, and deleteTempData drops
 * weight_123, takes the distance table off the map and deletes it with its geodatabase. Other
 * routines here thin by buffers, by a working copy of the distance table or by a fishnet grid, and
 * write weight_123 directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using System.Collections;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.DataManagementTools;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.DataSourcesGDB;




namespace QuickMapping
{
    public class PumpingForm : Form
    {
        /// <summary>
        /// Map view whose FocusMap supplies the layers to choose from and the table collection the
        /// distance table is removed from; it is redrawn after the definition expression changes.
        /// </summary>
        IActiveView pActiveView;
        /// <summary>
        /// Table of contents view, refreshed after the distance table is taken off the map.
        /// </summary>
        IContentsView pTocView;
        /// <summary>
        /// Holds the feature layers in the same order as the PointLayers_com items, so one combo
        /// index picks the matching layer here.
        /// </summary>
        ArrayList pointLayers;

        /// <summary>
        /// 创建的临时表的名称
        /// </summary>
        private String disTableName = "pointDisTable";

        /// <summary>
        /// Folder that holds each run's file geodatabase; it is created when missing before the
        /// geodatabase is made.
        /// </summary>
        private String workPath = "C:\\gisTemp";




        /// <summary>
        /// Highest STATUS seen while doExecute groups the distance rows; the ranking loop counts
        /// down from this value to 1.
        /// </summary>
        private int		mMax=0;

        /// <summary>
        /// Result field that keeps each point's final status after the run; the definition
        /// expression filters on it, so it is not removed with weight_123.
        /// </summary>
        private string	wFieldName = "weight_tmp";

        /// <summary>
        /// Layer being thinned: set by the constructor, then replaced whenever the combo selection
        /// changes.
        /// </summary>
        private ILayer selectedLayer;

        /// <summary>
        /// Distance table written by PointDistance; deleteTempData and deleteGDB use it to find the
        /// table and its geodatabase.
        /// </summary>
        private ITable tempTable = null;

        /// <summary>
        /// Search radius in meters, kept non-negative: a typed -50 is stored as 50.
        /// </summary>
        private double inputDis = 0.0;

        /// <summary>
        /// Regenerated at the start of every Apply click and appended to the geodatabase name, so
        /// each run writes into its own geodatabase.
        /// </summary>
        private string uid = "";

        /// <summary>
        /// Leaves pActiveView, pTocView and pointLayers unset, so PumpingForm_Load needs the
        /// three-argument constructor to have run.
        /// </summary>
        public PumpingForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// sLayer is preselected on load when it is one of the point layers found in the focus map.
        /// </summary>
        public PumpingForm(IActiveView tActiveView, IContentsView tocView, ILayer sLayer)
        {
            InitializeComponent();

            this.pActiveView = tActiveView;
            this.pTocView = tocView;
            this.pointLayers = new ArrayList();
            selectedLayer = sLayer;
        }

        /// <summary>
        /// Selects the combo item at the index where selectedLayer sits in pointLayers; when the
        /// layer is not listed, nothing is selected and Apply refuses to run until the user picks
        /// one.
        /// </summary>
        private void setPointLayer()
        {
            if (selectedLayer != null)
            {
                for (int i = 0; i < this.pointLayers.Count; i++)
                {
                    if (pointLayers[i].Equals(selectedLayer))
                    {
                        // Setting SelectedIndex raises SelectedIndexChanged, which writes the same
                        // layer back into selectedLayer.
                        PointLayers_com.SelectedIndex = i;
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// Walks the top-level layers of the focus map and the direct children of composite layers,
        /// keeping only point feature layers; children of a child composite layer are not opened.
        /// </summary>
        private void getAllPointLayers()
        {
            IMap pMap = pActiveView.FocusMap;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLayer = pMap.get_Layer(i);
                if (pLayer is ICompositeLayer)
                {
                    ICompositeLayer compositeLayer = pLayer as ICompositeLayer;
                    for (int j = 0; j < compositeLayer.Count; j++)
                    {
                        IFeatureLayer item = compositeLayer.get_Layer(j) as IFeatureLayer;
                        if (item != null)
                        {
                            // Only the point shape type passes; multipoint, line and polygon
                            // layers are skipped.
                            if (item.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                            {
                                string parentName = pLayer.Name;
                                this.pointLayers.Add(item);
                                // Child layers carry their parent's name in parentheses, e.g.
                                // child Wells inside group Water is listed as Wells(Water).
                                string name = item.Name + "(" + parentName + ")";
                                this.PointLayers_com.Items.Add(name);
                            }
                        }
                    }
                }
                else
                {
                    IFeatureLayer item = pLayer as IFeatureLayer;
                    if (item != null)
                    {
                        if (item.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                        {
                            this.PointLayers_com.Items.Add(item.Name);
                            this.pointLayers.Add(item);
                        }
                    }

                }
            }
        }





        private void Cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void PumpingForm_Load(object sender, EventArgs e)
        {
            // The bar runs on a 0 to 100 scale; one run steps it through 5, 10, 30, 40, 50, 60,
            // 70, 80, 90, 92, 97 and 100.
            this.prBar.Maximum = 100;
            this.prBar.Value = 0;
            this.prBar.Visible = false;
            // DropDownList blocks typed text, so SelectedIndex is either -1 or a valid index into
            // pointLayers.
            PointLayers_com.DropDownStyle = ComboBoxStyle.DropDownList;
            // The list must be filled first, because setPointLayer searches pointLayers for the
            // preselected layer.
            getAllPointLayers();

            setPointLayer();


        }


        //AddField To PointClass
        private bool AddPupmField(IFeatureLayer pointLayer)
        {
            // Prepares weight_123, which Mark reads as each point's weight, and returns false
            // early when the dataset is in an edit session, since this method changes the schema
            // and rewrites values.
            ITable table = pointLayer.FeatureClass as ITable;
            IDatasetEdit des = table as IDatasetEdit;
            if (des.IsBeingEdited())
            {
                MessageBox.Show("图层[" + pointLayer.Name + "]正处于编辑状态，只有在停止状态才能执行该操作");
                return false;
            }

            string weightFieldName = "weight_123";
            IDataset ds = des as IDataset;
            IWorkspace ws = ds.Workspace;

            int weightFieldIndex = pointLayer.FeatureClass.Fields.FindField(weightFieldName);
            if (weightFieldIndex > -1)
            {
                
                // For local and remote database workspaces the existing field is reset with one
                // SQL UPDATE on the dataset name.
                if (ds.Workspace.WorkspaceFactory.WorkspaceType == esriWorkspaceType.esriRemoteDatabaseWorkspace
                    || ds.Workspace.WorkspaceFactory.WorkspaceType == esriWorkspaceType.esriLocalDatabaseWorkspace
                    )
                {
                    String wql = "update " + ds.Name + " set weight_123=0";
                    ws.ExecuteSQL(wql);
                }
                else if (ds.Workspace.WorkspaceFactory.WorkspaceType == esriWorkspaceType.esriFileSystemWorkspace)
                {
                    // Shapefile folders: the field is dropped and added again with default 0
                    // instead of being updated.
                    pointLayer.FeatureClass.DeleteField(pointLayer.FeatureClass.Fields.get_Field(weightFieldIndex));
                    createField(pointLayer, weightFieldName);
                }

            }
            else
            {
                // A fresh field gets default 0; for database workspaces the UPDATE also sets rows
                // already present to 0.
                createField(pointLayer, weightFieldName);
                if (ds.Workspace.WorkspaceFactory.WorkspaceType == esriWorkspaceType.esriRemoteDatabaseWorkspace
                    || ds.Workspace.WorkspaceFactory.WorkspaceType == esriWorkspaceType.esriLocalDatabaseWorkspace
                    )
                {
                    String wql = "update " + ds.Name + " set weight_123=0";
                    ws.ExecuteSQL(wql);
                } 
            }

            // False when createField could not add the field.
            return pointLayer.FeatureClass.FindField(weightFieldName) > -1;
            
        }

        /// <summary>
        /// Adds weight_123 as a nullable integer with default 0 when absent; an error is only shown
        /// in a message box, and the caller notices it by looking the field up again.
        /// </summary>
        private void createField(IFeatureLayer pointLayer, String weightFieldName)
        {
            try
            {
                int weightFieldIndex = pointLayer.FeatureClass.FindField(weightFieldName);
                if (weightFieldIndex < 0)
                {
                    IField f = new FieldClass();
                    IFieldEdit fedt = f as IFieldEdit;
                    fedt.Name = weightFieldName;
                    fedt.Type = esriFieldType.esriFieldTypeInteger;
                    fedt.IsNullable = true;
                    fedt.DefaultValue = 0;
                    pointLayer.FeatureClass.AddField(fedt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void PointLayers_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is used directly on pointLayers, which getAllPointLayers fills in
            // step with the combo items.
            selectedLayer = pointLayers[PointLayers_com.SelectedIndex] as ILayer;

        }


        /// <summary>
        /// Greedy thinning on weight_123 itself: the first point still at 0 is marked 99, every 0
        /// point inside a buffer of dis around it becomes -1, and the method calls itself until no
        /// point at 0 remains, so recursion depth grows with the number of kept points.
        /// </summary>
        private void findNearPoints(IFeatureClass pumpPointClass, double dis)
        {
            IQueryFilter qf = new QueryFilterClass();
            qf.WhereClause = "weight_123=0";
            IFeatureCursor feaCursor = pumpPointClass.Search(qf, false);
            
            IFeature fea = feaCursor.NextFeature();
            if (fea != null)
            {
                IPoint pt = fea.Shape as IPoint;

                ISpatialFilter sf = new SpatialFilterClass();
                // IndexIntersects takes its candidates from the spatial index instead of testing
                // the exact geometry.
                sf.SpatialRel = esriSpatialRelEnum.esriSpatialRelIndexIntersects;
                int wFieldIndex = pumpPointClass.Fields.FindField("weight_123");
                ITopologicalOperator top = pt as ITopologicalOperator;
                IGeometry geo = top.Buffer(dis);
                sf.Geometry = geo;
                IFeatureCursor update = pumpPointClass.Update(sf, false);
                IFeature f = update.NextFeature();
                while (f != null)
                {
                    // Only points still at 0 become -1, so points already kept at 99 stay; the
                    // seed point lies in its own buffer and is set to -1 here, then overwritten
                    // with 99 below.
                    if ((Int32)f.get_Value(wFieldIndex) == 0)
                    {
                        f.set_Value(wFieldIndex, -1);
                        f.Store();
                    }
                    f = update.NextFeature();
                }
                fea.set_Value(wFieldIndex, 99);
                fea.Store();
                findNearPoints(pumpPointClass, dis);
            }
        }


        /// <summary>
        /// Runs one pass end to end; the order matters because getPointDistance2 writes into the
        /// geodatabase made here, doExecute and Mark read weight_123 from AddPupmField, and
        /// deleteTempData needs tempTable set by getPointDistance2.
        /// </summary>
        private void Apply_btn_Click(object sender, EventArgs e)
        {

            // A new UID names this run's geodatabase; it is made before the checks, so a click
            // that stops early just discards it.
            UIDClass uidClass = new UIDClass();
            uidClass.Generate();
            uid = uidClass.Value.ToString();

            // Nothing is selected when the preset layer was not found and the user has not picked
            // one.
            if (this.PointLayers_com.SelectedIndex < 0)
            {
                MessageBox.Show("没有选中图层");
                return;
            }
            if (selectedLayer == null)
            {
                MessageBox.Show("没有选择要抽稀的图层");
                return;
            }

            try
            {
                // Double.Parse follows the current culture; text that does not parse lands in the
                // catch and ends the click with a message.
                this.inputDis = Double.Parse(this.distance_txt.Text);
                if (this.inputDis < 0)
                {
                    // The sign is dropped, so -50 and 50 give the same 50 meter radius.
                    this.inputDis = -1.0 * this.inputDis;
                }

            }
            catch
            {
                MessageBox.Show("请输入正确的抽稀距离");
                return;
            }

            IFeatureLayer itemlayer = selectedLayer as IFeatureLayer;
            ITable inputTable = itemlayer.FeatureClass as ITable;
            IDatasetEdit iEdit = inputTable as IDatasetEdit;
            IDataset ds = iEdit as IDataset;
            IWorkspace ws = ds.Workspace;

            // Shapefile sources get an OK/Cancel prompt; Cancel closes the whole dialog, not just
            // this run.
            if (ws.WorkspaceFactory.WorkspaceType == esriWorkspaceType.esriFileSystemWorkspace)
            {
                DialogResult r = MessageBox.Show("当前数据源在shapefile，建议转到fileGDB格式进行抽稀，抽稀性能将大幅提高！按【确定】继续执行基于shapefile抽稀操作，按【取消】结束", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (r == DialogResult.Cancel)
                {
                    this.Close();
                    return;
                }
            }
            // The Apply button stays disabled until the run finishes or stops on an error.
            Apply_btn.Enabled = false;
            this.prBar.Visible = true;
            this.processLabel.Visible = true;
            this.processLabel.Text = "开始执行抽稀";
            this.prBar.Value = 5;
            // Creates dataPro plus the uid as a .gdb under workPath; getPointDistance2 writes its
            // distance table there.
            CreateFileGDB();
            this.processLabel.Text = "创建临时数据库成功";
            // Only a true result lets the ranking run; false shows a message, enables the button
            // again and stops.
            bool success = AddPupmField(selectedLayer as IFeatureLayer);
            this.prBar.Value = 10;
            this.processLabel.Text = "创建临时字段成功";
            // An exception inside the distance and ranking step is shown and ends the run before
            // the layer definition, the cleanup and the success message.
            if (success)
            {
                try
                {
                    getPointDistance2();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    Apply_btn.Enabled = true;
                    return;
                }

            } else
            {
                MessageBox.Show("抽稀失败");
                Apply_btn.Enabled = true;
                return;
            }
            this.prBar.Value = 92;
            this.processLabel.Text = "正在设置抽稀结果";
            // Reads weight_tmp, which doExecute has just written for every row.
            setLayerDefinition();
            this.prBar.Value = 97;
            this.processLabel.Text = "正在移除临时数据";
            // Cleanup runs only after a successful ranking; an earlier return leaves weight_123
            // and the geodatabase in place.
            deleteTempData();
            this.prBar.Value = 100;
            this.processLabel.Text = "抽稀操作完成";
            MessageBox.Show("抽稀完成！");
            this.processLabel.Visible = false;
            this.prBar.Visible = false;
            Apply_btn.Enabled = true;
        }

        /// <summary>
        /// Drops weight_123 from the layer, takes the distance table off the focus map, refreshes
        /// the contents view and deletes the table and its geodatabase; weight_tmp stays because
        /// the definition expression reads it.
        /// </summary>
        private void deleteTempData()
        {
            IFeatureLayer itemlayer = selectedLayer as IFeatureLayer;
            int fieldIndex = itemlayer.FeatureClass.FindField("weight_123");
            itemlayer.FeatureClass.DeleteField(itemlayer.FeatureClass.Fields.get_Field(fieldIndex));
            IMap pMap = pActiveView.FocusMap;
            ITableCollection pTabeCollection = pMap as ITableCollection;
            pTabeCollection.RemoveTable(tempTable);
            pTocView.Refresh(null);
            deleteGDB();
        }




        /// <summary>
        ///  GP Sub Point tool
        /// </summary>
        /// <param name="inputFeatureClass"></param>
        /// <param name="pPDTable"></param>
        public void doExecute(IFeatureClass inputFeatureClass, ITable pPDTable)
        {

            // mMax is rebuilt on every run: the highest STATUS of any point.
            mMax = 0;
            //Ensure Kept Field
            int fieldIndex = -1;
            // weight_tmp is added as a small integer on the first run; later runs reuse it, and
            // every row is overwritten at the end.
            fieldIndex = inputFeatureClass.FindField(wFieldName);
            if (fieldIndex < 0)
            {
                //Add Field
                IFieldEdit field = new FieldClass();
                field.Type = esriFieldType.esriFieldTypeSmallInteger;
                field.Name = wFieldName;
                inputFeatureClass.AddField(field);
            }
            fieldIndex = inputFeatureClass.FindField(wFieldName);
            ITable inputTable = inputFeatureClass as ITable;
            // pHashMap holds one RelationClass per input_fid: STATUS starts at 1 when its first
            // row has a nonzero distance and at 0 when it is 0, and getPDIC maps each near_fid to
            // its distance.
            Dictionary<int, GPSubPoints.RelationClass> pHashMap = new Dictionary<int, GPSubPoints.RelationClass>();
            ICursor listCursor = pPDTable.Search(null, false);
            // Sorting by input_fid brings each point's rows together; the unsorted search cursor
            // is released once the sort has run.
            ITableSort pTableSort = new TableSortClass();
            pTableSort.Table = pPDTable;
            pTableSort.Fields = "input_fid";
            pTableSort.Cursor = listCursor;
            pTableSort.set_Ascending("input_fid", true);
            pTableSort.Sort(null);
            if (System.Runtime.InteropServices.Marshal.IsComObject(listCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(listCursor);
            ICursor resultCursor = pTableSort.Rows;
            // PointDistance writes the fields input_fid, near_fid and distance; their positions
            // are read from the sorted cursor.
            int input_fid_NearPoint_FieldIndex = resultCursor.Fields.FindField("input_fid");
            int near_fid_NearPoint_FieldIndex = resultCursor.Fields.FindField("near_fid");
            int distance_NearPoint_FieldIndex = resultCursor.Fields.FindField("distance");
            this.processLabel.Text = "正在抽稀处理......";
            this.prBar.Value = 40;
            IRow resultRow = resultCursor.NextRow();
            while (resultRow != null)
            {
                int input_fid = Convert.ToInt32(resultRow.get_Value(input_fid_NearPoint_FieldIndex));
                int near_fid = Convert.ToInt32(resultRow.get_Value(near_fid_NearPoint_FieldIndex));
                Double distance = Convert.ToDouble(resultRow.get_Value(distance_NearPoint_FieldIndex));

                GPSubPoints.RelationClass eachPointRow = null;
                // Distance 0 means the two points coincide; such a first row starts the point at
                // STATUS 0.
                if (distance != 0)
                {
                    eachPointRow = new GPSubPoints.RelationClass(1, input_fid, 1, distance);
                }
                else
                { 
                    eachPointRow = new GPSubPoints.RelationClass(0, input_fid, 0, distance);
                }
                if (pHashMap.ContainsKey(input_fid))
                {
                    GPSubPoints.RelationClass e = pHashMap[input_fid];
                    // A distance not yet in getDLIST is appended, and if nonzero it raises STATUS
                    // and MVALUE by one. Example: with 10 and 25 already listed for point 4,
                    // another row at 10 only adds its neighbour, while a row at 30 raises STATUS
                    // by one.
                    if (!e.getDLIST.Contains(distance))
                    {
                        if (distance != 0)
                        {
                            e.STATUS = e.STATUS + 1;

                            e.MVALUE = e.MVALUE + 1;
                            // mMax follows the largest STATUS so the ranking loop below knows
                            // where to start.
                            if (pHashMap[input_fid].STATUS > mMax) mMax = pHashMap[input_fid].STATUS;
                        }
                        e.getDLIST.Add(distance);

                    }
                    // Every neighbour is recorded, including those at a distance already listed.
                    e.getPDIC.Add(near_fid, distance);
                }
                else
                {
                    
                    eachPointRow.getPDIC.Add(near_fid, distance);
                    pHashMap.Add(input_fid, eachPointRow);
                    if (eachPointRow.STATUS > mMax) mMax = eachPointRow.STATUS;

                }


                resultRow = resultCursor.NextRow();
            }
            if (System.Runtime.InteropServices.Marshal.IsComObject(resultCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(resultCursor);

            this.prBar.Value = 50;
            // With no pairs inside the radius the map is empty, both grouping passes are skipped,
            // mMax stays 0 and every row is written 0 below.
            if (pHashMap.Count != 0)
            {
                

                foreach (KeyValuePair<int, GPSubPoints.RelationClass> item in pHashMap)
                {
                    int key = item.Key;
                    GPSubPoints.RelationClass tempRelationClass = item.Value;
                    // First pass: a point whose only listed distance is 0 sits exactly on its
                    // neighbours; it and all of them go to Mark with isMark true, which keeps one
                    // at STATUS -1 and sets the rest to -99.
                    if (tempRelationClass.STATUS == 0)
                    {
                        if ((tempRelationClass.getDLIST.Count == 1) && (tempRelationClass.getDLIST[0] == 0.0))
                        {
                            List<int> list = new List<int>();
                            foreach (KeyValuePair<Int32, Double> tempItem in tempRelationClass.getPDIC)
                            {
                                list.Add(tempItem.Key);
                            }
                            list.Add(key);
                            Mark(list, inputTable, pHashMap, true);
                        }
                    }
                }
                this.processLabel.Text = "正在抽稀处理......";
                this.prBar.Value = 60;
                foreach (KeyValuePair<int, GPSubPoints.RelationClass> item in pHashMap)
                {
                    GPSubPoints.RelationClass eachPointRow = item.Value;
                    // Second pass, for points not yet decided (-99 removed, -1 kept): equal counts
                    // in getDLIST and getPDIC are taken to mean each neighbour has its own
                    // distance, and the point is skipped.
                    if ((eachPointRow.STATUS != -99) && (eachPointRow.STATUS != -1))
                    {
                        if (eachPointRow.getDLIST.Count == eachPointRow.getPDIC.Count)
                        {
                            continue;
                        }
                        foreach (double distance in eachPointRow.getDLIST)
                        {
                            List<int> tempList = new List<int>();
                            foreach (KeyValuePair<int, double> tempItem in eachPointRow.getPDIC)
                            {
                                if (tempItem.Value == distance)
                                {
                                    tempList.Add(tempItem.Key);
                                }
                            }

                            // Neighbours at the same distance compete through Mark with isMark
                            // false: one keeps its STATUS, the others get -99; the point itself is
                            // not in the group. Example: neighbours 12 and 7 both at 30 m with
                            // equal weight, 7 has the shorter OID, so 12 becomes -99.
                            Mark(tempList, inputTable, pHashMap, false);
                            
                        }

                    }
                }
            }
            this.prBar.Value = 70;
            // Third pass, from the highest STATUS down to 1: each point still present competes
            // with its neighbours still present, so points with more distinct neighbour distances
            // decide first.
            for (int i = mMax; i > 0; i--)
            {
                List<int> tempList = new List<int>();
                foreach (KeyValuePair<int, GPSubPoints.RelationClass> item in pHashMap)
                {
                    GPSubPoints.RelationClass eachPointRow = item.Value;

                    if (eachPointRow.STATUS == i)
                        tempList.Add(eachPointRow.FEATUREID);
                }

                // The ids of this level are gathered first, before any Mark call changes a STATUS.
                foreach (int pointID in tempList)
                {
                    GPSubPoints.RelationClass eachPointRow = pHashMap[pointID];
                    // A point already removed by an earlier group of this level no longer competes.
                    if (eachPointRow.STATUS == -99) continue;
                    List<int> tempList2 = new List<int>();

                    foreach (KeyValuePair<int, Double> tempItem in eachPointRow.getPDIC)
                    {
                        GPSubPoints.RelationClass rc = pHashMap[tempItem.Key];
                        if (rc.STATUS != -99)
                        {
                            tempList2.Add(tempItem.Key);
                        }

                    }
                    // The point joins its own group, so it can also lose to one of its neighbours.
                    tempList2.Add(pointID);
                    // A failing group is reported in a message box and the loop goes on with the
                    // next point.
                    try
                    {
                        Mark(tempList2, inputTable, pHashMap, false);
                    }
                    catch (Exception ss)
                    {
                        MessageBox.Show(ss.Message);
                    }

                }

            }


            this.processLabel.Text = "抽稀结果正在写入......";
            this.prBar.Value = 80;    
            //最后结果
            int markedFieldIndex = inputTable.FindField(wFieldName);
            {
                // Every row of the layer is rewritten: points with an entry get their STATUS, such
                // as -99 for removed or -1 for a kept coincident point, and all others 0, so no
                // value from an earlier run survives.
                ICursor markedCursor = inputTable.Update(null, false);
                IRow markedRow = markedCursor.NextRow();
                for (; markedRow != null; markedRow = markedCursor.NextRow())
                {
                    int OID = markedRow.OID;
                    if (pHashMap.ContainsKey(OID))
                    {
                        GPSubPoints.RelationClass eachPointRow = pHashMap[OID];
                        markedRow.set_Value(markedFieldIndex, eachPointRow.STATUS);
                    }
                    else
                    {
                        markedRow.set_Value(markedFieldIndex, 0);
                    }
                    markedRow.Store();
                }
                this.prBar.Value = 90;
                if (System.Runtime.InteropServices.Marshal.IsComObject(markedCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(markedCursor);
            }

        }


        /// <summary>
        /// Keeps one id of idList and sets every other id's STATUS to -99; with isMark true the
        /// kept one is set to -1, otherwise its STATUS is left alone. The keeper has the smallest
        /// weight_123 read from the table; ties go to the OID with the fewest decimal digits, then
        /// to the first such candidate in l2.
        /// </summary>
        void Mark(List<int> idList ,ITable pTemp_Table, Dictionary<int, GPSubPoints.RelationClass> pHashMap, bool isMark)
        {
            int fieldIndex = pTemp_Table.FindField("weight_123");
            Dictionary<int, int> mark = new Dictionary<int, int>();
            Dictionary<int, int> mark2 = new Dictionary<int, int>();

            // Ends as the smallest weight among the ids, capped at 99 by its starting value.
            int maxWeight = 99;
            int minNameLength = 99;
            foreach (int id in idList)
            {
                IRow r = pTemp_Table.GetRow(id);

                int w = Convert.ToInt32(r.get_Value(fieldIndex).ToString());
                // A duplicate id in idList makes Dictionary.Add throw ArgumentException.
                mark.Add(id, w);
                if (maxWeight > w) maxWeight = w;
            }
            List<int> l = new List<int>();
            foreach (KeyValuePair<int, int> item in mark)
            {
                int id = item.Key;
                int w = item.Value;
                if (w == maxWeight)
                {
                    l.Add(id);
                }
            }

            
            // A single lightest id wins outright: weights 0, 3, 3 leave one candidate, while 0, 0,
            // 3 leave two for the tie-break.
            if (l.Count == 1)
            {
                foreach (int id in idList)
                {
                    if (id != l[0])
                    {
                        pHashMap[id].STATUS = -99;
                    }
                    else {
                        if(isMark)  pHashMap[id].STATUS = -1;
                    }
                }
            }
            else {
                // Ties are broken by the digit count of the OID, e.g. OIDs 8, 15 and 240 give
                // lengths 1, 2 and 3, so 8 is kept.
                foreach (int id in l)
                {
                    IRow r = pTemp_Table.GetRow(id);

                    String name = r.OID.ToString();
                    mark2.Add(id, name.Length);
                    if (minNameLength > name.Length) minNameLength = name.Length;
                }

                List<int> l2 = new List<int>();
                foreach (KeyValuePair<int, int> item in mark2)
                {
                    if (item.Value == minNameLength)
                    {
                        l2.Add(item.Key);
                    }
                }

                if (l2.Count == 1)
                {
                    foreach (int id in idList)
                    {
                        if (id != l2[0])
                        {
                            pHashMap[id].STATUS = -99;
                        }
                        else {
                            if (isMark) pHashMap[id].STATUS = -1;
                        }
                    }
                }
                else {
                    // Still tied, e.g. OIDs 3 and 8: l2 is filled by enumerating mark2, and l2[0]
                    // is the one kept.
                    foreach (int id in idList)
                    {
                        if (id != l2[0])
                        {
                            pHashMap[id].STATUS = -99;
                        }
                        else {
                            if (isMark) pHashMap[id].STATUS = -1;
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Hides every point whose weight_tmp is -99 by replacing the layer's definition
        /// expression, then redraws the view; points at 0, -1 or a positive rank stay visible.
        /// </summary>
        private void setLayerDefinition()
        {
            IFeatureLayer layer = selectedLayer as IFeatureLayer;
            IFeatureLayerDefinition fdef = layer as IFeatureLayerDefinition;
            fdef.DefinitionExpression = wFieldName + "<>-99";
            this.pActiveView.Refresh();
        }


        /// <summary>
        /// Grid-based thinning: builds square fishnet cells as wide as the typed distance over the
        /// layer's extent, selects the cells touching the points and, in each cell, sets weight_123
        /// of the point nearest the cell centroid to -99.
        /// </summary>
        private void fishNetChouxi()
        {
            if (!System.IO.Directory.Exists(workPath))
            {
                System.IO.Directory.CreateDirectory(workPath);
            }
            bool success = AddPupmField(selectedLayer as IFeatureLayer);
            if (!success) return;


            Geoprocessor gp = new Geoprocessor();
            ESRI.ArcGIS.DataManagementTools.CreateFishnet fishNetTask = new CreateFishnet();

            fishNetTask.cell_width = double.Parse(this.distance_txt.Text);
            fishNetTask.cell_height = double.Parse(this.distance_txt.Text);
            
            IFeatureLayer pPointLayer = selectedLayer as IFeatureLayer;
            IGeoDataset pGeoDataset = pPointLayer.FeatureClass as IGeoDataset;
            // A Y-axis point straight above the origin keeps the grid unrotated.
            double pAxisY = pGeoDataset.Extent.YMin + 1;
            string pOriginCoord = pGeoDataset.Extent.XMin + " " + pGeoDataset.Extent.YMin;
            string pYAxisCoord = pGeoDataset.Extent.XMin + " " + pAxisY;
            fishNetTask.origin_coord = pOriginCoord;
            fishNetTask.y_axis_coord = pYAxisCoord;

            gp.OverwriteOutput = true;
            fishNetTask.template = pPointLayer.FeatureClass;
            // Zero rows and columns let the tool derive the counts from the template extent and
            // the cell size.
            fishNetTask.number_columns = 0;
            fishNetTask.number_rows = 0;
            fishNetTask.labels = "NO_LABELS";
            fishNetTask.out_feature_class = @"C:\gisTemp\polygon.shp";
            fishNetTask.geometry_type = "POLYGON";
            IGeoProcessorResult results = (IGeoProcessorResult)gp.Execute(fishNetTask, null);
            IGPUtilities3 gpUtilities3 = new GPUtilitiesClass();
            IFeatureClass polygonFeatureClass;
            IQueryFilter polygonFilter;
            gpUtilities3.DecodeFeatureLayer(results.GetOutput(0), out polygonFeatureClass, out polygonFilter);
            SelectLayerByLocation selectTask = new SelectLayerByLocation();
            selectTask.in_layer = polygonFeatureClass;
            IFeatureLayer itemlayer = selectedLayer as IFeatureLayer;
            selectTask.select_features = itemlayer.FeatureClass;
            selectTask.overlap_type = "INTERSECT";
            selectTask.selection_type = "NEW_SELECTION";
            results = (IGeoProcessorResult)gp.Execute(selectTask, null);

            gpUtilities3.DecodeFeatureLayer(results.GetOutput(0), out polygonFeatureClass, out polygonFilter);

            MessageBox.Show(polygonFeatureClass.FeatureCount(null).ToString());

            IFeatureCursor polyCursor = polygonFeatureClass.Search(null, false);
            
            IFeature poly = polyCursor.NextFeature();

            while (poly != null)
            {
                ISpatialFilter sf = new SpatialFilterClass();
                sf.Geometry = poly.Shape;
                sf.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                IFeatureCursor pointCursor = itemlayer.Search(sf, false);
                IFeature itemPoint = pointCursor.NextFeature();
                IArea pArea = poly.Shape as IArea;
                IPoint cPoint = pArea.Centroid;
                double minDis = -1;
                // calk starts as the first point found, so a cell with one point still marks it;
                // an empty cell leaves it null and is skipped.
                IFeature calk = itemPoint;
                while (itemPoint != null)
                {
                    IPoint tempPt = itemPoint.Shape as IPoint;
                    // Squared distance is enough to tell which point is closest, so no square root
                    // is taken.
                    double tempDis = (cPoint.X - tempPt.X) * (cPoint.X - tempPt.X) + (cPoint.Y - tempPt.Y) * (cPoint.Y - tempPt.Y);
                    if (minDis < 0 || tempDis < minDis)
                    {
                        minDis = tempDis;
                        calk = itemPoint;
                    }
                    itemPoint = pointCursor.NextFeature();
                }
                if (calk != null)
                {
                    calk.set_Value(calk.Fields.FindField("weight_123"),-99);
                    calk.Store();
                }
                poly = polyCursor.NextFeature();
            }
            MessageBox.Show("执行完成");
        }


        /// <summary>
        /// Makes the run's geodatabase in workPath, creating the folder first; OverwriteOutput lets
        /// an existing geodatabase of the same name be replaced.
        /// </summary>
        private void CreateFileGDB()
        {
            if (!System.IO.Directory.Exists(workPath))
            {
                System.IO.Directory.CreateDirectory(workPath);
            }
            Geoprocessor gp = new Geoprocessor();
            gp.OverwriteOutput = true;
            ESRI.ArcGIS.DataManagementTools.CreateFileGDB cfGDB = new CreateFileGDB();

            cfGDB.out_folder_path = workPath;
            cfGDB.out_name = "dataPro" + uid;
            gp.Execute(cfGDB, null);
        }

        /// <summary>
        /// Writes the distance table into dataPro.gdb, adds an integer com field set to 0 by SQL,
        /// copies the table into memory and thins the layer with reduceTable2 against that copy.
        /// </summary>
        private void getPointDistance()
        {
            Geoprocessor gp = new Geoprocessor();
            gp.OverwriteOutput = true;
            ESRI.ArcGIS.AnalysisTools.PointDistance pointdistanceTask = new PointDistance();
            IFeatureLayer fLayer = selectedLayer as IFeatureLayer;
            pointdistanceTask.in_features = fLayer.FeatureClass;
            pointdistanceTask.near_features = fLayer.FeatureClass;
            String outPath = workPath + "\\dataPro.gdb\\" + disTableName;
            pointdistanceTask.out_table = outPath;
            String dis = inputDis + " Meter";
            pointdistanceTask.search_radius = dis;
            gp.Execute(pointdistanceTask, null);
            ITable distable = OpenTable(workPath + "\\dataPro.gdb", disTableName);
            IDataset disds = distable as IDataset;
            IWorkspace ws = disds.Workspace;
            IField comfield = new FieldClass();
            IFieldEdit comFieldEdit = comfield as IFieldEdit;
            comFieldEdit.Name = "com";
            comFieldEdit.Type = esriFieldType.esriFieldTypeInteger;
            comFieldEdit.IsNullable = true;
            comFieldEdit.AliasName = "完成状态";
            comFieldEdit.DefaultValue = 0;
            comFieldEdit.Editable = true;
            distable.AddField(comfield);
            String sql = "update " + disTableName + " set com=0";
            ws.ExecuteSQL(sql);
            ITable memtable = setMenTable(distable);
            reduceTable2(fLayer.FeatureClass, memtable);
        }

        /// <summary>
        /// Runs PointDistance with the layer as both input and near features, so each row pairs two
        /// of its points within inputDis meters; the table is kept in tempTable for cleanup before
        /// doExecute ranks the points.
        /// </summary>
        private void getPointDistance2()
        {
            this.processLabel.Text = "正在计算点距离......";
            Geoprocessor gp = new Geoprocessor();
            gp.OverwriteOutput = true;
            ESRI.ArcGIS.AnalysisTools.PointDistance pointdistanceTask = new PointDistance();
            IFeatureLayer fLayer = selectedLayer as IFeatureLayer;
            pointdistanceTask.in_features = fLayer.FeatureClass;
            pointdistanceTask.near_features = fLayer.FeatureClass;
            String outPath = workPath + "\\dataPro" + uid + ".gdb\\" + disTableName;
            pointdistanceTask.out_table = outPath;
            // The radius goes in as text with its unit, e.g. 50 gives 50 Meter.
            String dis = inputDis + " Meter";
            pointdistanceTask.search_radius = dis;
            gp.Execute(pointdistanceTask, null);

            ITable distable = OpenTable(workPath + "\\dataPro" + uid + ".gdb", disTableName);
            this.tempTable = distable;

            this.prBar.Value = 30;
            doExecute(fLayer.FeatureClass, distable);
        }

        /// <summary>
        /// Opens a table by name from a file geodatabase folder through a name object, without
        /// adding it to the map.
        /// </summary>
        public ITable OpenTable(string pathName, String tableName)
        {
            IWorkspaceName workspaceName = new WorkspaceNameClass();
            workspaceName.PathName = pathName;
            workspaceName.WorkspaceFactoryProgID = "esriDataSourcesGDB.FileGDBWorkspaceFactory";

            IDatasetName inputTableName = new TableNameClass();
            inputTableName.Name = tableName;
            inputTableName.WorkspaceName = workspaceName;
            IName name = (IName)inputTableName;
            ITable table = (ITable)name.Open();
            return table;
        }
        


        /// <summary>
        /// Copies a table into a new in-memory workspace table with the same fields, moving the
        /// values at field positions 1 to 4 of each row through a buffered insert cursor.
        /// </summary>
        private ITable setMenTable(ITable pTable)
        {

            IWorkspaceFactory workspaceFactory = new InMemoryWorkspaceFactoryClass() as
            IWorkspaceFactory;
            IWorkspaceName workspaceName = workspaceFactory.Create("", "InMemoryWorkspace", null, 0);
            IName name = (IName)workspaceName;
            IWorkspace ws = (IWorkspace)name.Open();
            IFeatureWorkspace fWs = (IFeatureWorkspace)ws;

            IFields pFields = pTable.Fields;
            ITable memtable = fWs.CreateTable("ooTable", pFields, null, null, "");
            ICursor pCursor = pTable.Search(null, false);
            IRow pRow = pCursor.NextRow();
            ICursor pInsertCursor = memtable.Insert(true);
            while (pRow != null)
            {
                IRowBuffer rowBuffer = memtable.CreateRowBuffer();
                rowBuffer.set_Value(1, pRow.get_Value(1));
                rowBuffer.set_Value(2, pRow.get_Value(2));
                rowBuffer.set_Value(3, pRow.get_Value(3));
                rowBuffer.set_Value(4, pRow.get_Value(4));
                pInsertCursor.InsertRow(rowBuffer);

                pRow = pCursor.NextRow();

            }
            // Flush writes the buffered rows before the count is shown and the copy is returned.
            pInsertCursor.Flush();
            MessageBox.Show(memtable.RowCount(null).ToString());
            return memtable;


        }

        /// <summary>
        /// Same greedy scheme as findNearPoints, but neighbours come from pTable: the first point
        /// at 0 becomes 99, each listed neighbour still at 0 becomes -1, and that point's rows are
        /// deleted from pTable before the method calls itself again.
        /// </summary>
        private void reduceTable2(IFeatureClass pumpPointClass, ITable pTable)
        {

            IQueryFilter qf = new QueryFilterClass();
            qf.WhereClause = "weight_123=0";
            IFeatureCursor feaCursor = pumpPointClass.Update(qf, false);

            IFeature fea = feaCursor.NextFeature();
            if (fea != null)
            {

                int weight_123_FieldIndex = fea.Fields.FindField("weight_123");

                IQueryFilter toDeleteQueryFilter = new QueryFilterClass();
                toDeleteQueryFilter.WhereClause = "input_fid=" + fea.OID.ToString();
                ICursor queryCursor = pTable.Search(toDeleteQueryFilter, false);
                IRow queryRow = queryCursor.NextRow();
                int near_fid_FieldIndex, near_fid;
                IFeature updateFea; 
                while (queryRow != null)
                {
                    near_fid_FieldIndex = queryRow.Fields.FindField("near_fid");
                    near_fid = (Int32)queryRow.get_Value(near_fid_FieldIndex);

                    updateFea = pumpPointClass.GetFeature(near_fid);
                    if ((Int32)updateFea.get_Value(weight_123_FieldIndex) == 0)
                    {
                        updateFea.set_Value(weight_123_FieldIndex, -1);
                        updateFea.Store();
                    }

                    queryRow = queryCursor.NextRow();
                    
                }

                

                IQueryFilter qf1 = new QueryFilterClass();
                String whereClause = "input_fid=" + fea.OID.ToString();
                qf1.WhereClause = whereClause;
                pTable.DeleteSearchedRows(qf1);
                fea.set_Value(weight_123_FieldIndex, 99);
                fea.Store();
                if (System.Runtime.InteropServices.Marshal.IsComObject(qf1)) System.Runtime.InteropServices.Marshal.ReleaseComObject(qf1);
                if (System.Runtime.InteropServices.Marshal.IsComObject(qf)) System.Runtime.InteropServices.Marshal.ReleaseComObject(qf);
                if (System.Runtime.InteropServices.Marshal.IsComObject(toDeleteQueryFilter)) System.Runtime.InteropServices.Marshal.ReleaseComObject(toDeleteQueryFilter);
                reduceTable2(pumpPointClass, pTable);
            }

        }

        /// <summary>
        /// Greedy pass over the distance table alone: the first row's input_fid is kept and its
        /// feature gets 99, rows whose input_fid is one of its neighbours are deleted, then its own
        /// rows, and the method repeats until the table is empty.
        /// </summary>
        private void reduceTable(ITable pTable, IWorkspace ws)
        {


            ICursor cursor = pTable.Search(null, false);

            IRow row = cursor.NextRow();
            if (row != null)
            {
                int input_fid = (Int32)row.get_Value(row.Fields.FindField("input_fid"));
                IQueryFilter qf = new QueryFilterClass();
                qf.WhereClause = "input_fid=" + input_fid;
                IQueryFilter qf2 = new QueryFilterClass();
                qf2.WhereClause = "input_fid=" + input_fid;
                ICursor cursor2 = pTable.Search(qf2, false);
                int near_fid_FieldIndex = row.Fields.FindField("near_fid");
                IRow row2 = cursor2.NextRow();
                while (row2 != null)
                {
                    int near_fid = (Int32)row2.get_Value(near_fid_FieldIndex);
                    IQueryFilter qf1 = new QueryFilterClass();
                    string whereClause = "input_fid=" + near_fid;
                    qf1.WhereClause = whereClause;
                    pTable.DeleteSearchedRows(qf1);
                    row2 = cursor2.NextRow();
                }
                pTable.DeleteSearchedRows(qf);
                IFeatureLayer flayer = selectedLayer as IFeatureLayer;
                IFeature fea = flayer.FeatureClass.GetFeature(input_fid);
                fea.set_Value(fea.Fields.FindField("weight_123"), 99);
                fea.Store();
                reduceTable(pTable, ws);
            }

        }
        

        /// <summary>
        /// Deletes the distance table, then the file geodatabase holding it; the workspace is read
        /// before the table is deleted.
        /// </summary>
        private void deleteGDB() {

            IDataset dataset = this.tempTable as IDataset;
            IDataset gdb = dataset.Workspace as IDataset;
            dataset.Delete();
            gdb.Delete();
        }

        /// <summary>
        /// Deletes the files inside dir, clearing the read-only attribute first, and removes each
        /// subfolder after emptying any that hold files directly; dir itself is left in place.
        /// </summary>
        private void DeleteFolder(string dir)
        {

            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (File.Exists(d))
                {
                    FileInfo fi = new FileInfo(d);
                    // The attribute set is tested through its text form, e.g. ReadOnly, Archive
                    // contains ReadOnly.
                    if (fi.Attributes.ToString().IndexOf("ReadOnly") != -1)
                        fi.Attributes = FileAttributes.Normal;
                    File.Delete(d);//直接删除其中的文件 

                }
                else
                {
                    DirectoryInfo d1 = new DirectoryInfo(d);
                    if (d1.GetFiles().Length != 0)
                    {
                        DeleteFolder(d1.FullName);//递归删除子文件夹 

                    }
                    Directory.Delete(d);
                }
            }

        }

        private void ApplyTo_btn_Click(object sender, EventArgs e)
        {
            // Opens the setAllLayers dialog modally with the current view, contents view and
            // selected layer, and disposes it once it closes.
            setAllLayers sf = new setAllLayers(this.pActiveView,this.pTocView, this.selectedLayer, 2);
            sf.ShowDialog();
            sf.Dispose();
        }


        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the layer combo box, the distance box in meters with default 50, the progress
        /// bar and status label, and the Apply, ApplyTo and Cancel buttons; the load handler then
        /// hides the bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.Apply_btn = new System.Windows.Forms.Button();
            this.Cancel_btn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.distance_txt = new System.Windows.Forms.TextBox();
            this.PointLayers_com = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.prBar = new System.Windows.Forms.ProgressBar();
            this.processLabel = new System.Windows.Forms.Label();
            this.ApplyTo_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Apply_btn
            // 
            this.Apply_btn.Location = new System.Drawing.Point(145, 85);
            this.Apply_btn.Name = "Apply_btn";
            this.Apply_btn.Size = new System.Drawing.Size(60, 23);
            this.Apply_btn.TabIndex = 0;
            this.Apply_btn.Text = "执行";
            this.Apply_btn.UseVisualStyleBackColor = true;
            this.Apply_btn.Click += new System.EventHandler(this.Apply_btn_Click);
            // 
            // Cancel_btn
            // 
            this.Cancel_btn.Location = new System.Drawing.Point(278, 85);
            this.Cancel_btn.Name = "Cancel_btn";
            this.Cancel_btn.Size = new System.Drawing.Size(60, 23);
            this.Cancel_btn.TabIndex = 1;
            this.Cancel_btn.Text = "取消";
            this.Cancel_btn.UseVisualStyleBackColor = true;
            this.Cancel_btn.Click += new System.EventHandler(this.Cancel_btn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "选择要抽稀的点图层";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "抽稀的距离";
            // 
            // distance_txt
            // 
            this.distance_txt.Location = new System.Drawing.Point(145, 51);
            this.distance_txt.Name = "distance_txt";
            this.distance_txt.Size = new System.Drawing.Size(156, 21);
            this.distance_txt.TabIndex = 4;
            this.distance_txt.Text = "50";
            // 
            // PointLayers_com
            // 
            this.PointLayers_com.FormattingEnabled = true;
            this.PointLayers_com.Location = new System.Drawing.Point(145, 16);
            this.PointLayers_com.Name = "PointLayers_com";
            this.PointLayers_com.Size = new System.Drawing.Size(185, 20);
            this.PointLayers_com.TabIndex = 5;
            this.PointLayers_com.SelectedIndexChanged += new System.EventHandler(this.PointLayers_com_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(308, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "米";
            // 
            // prBar
            // 
            this.prBar.Location = new System.Drawing.Point(28, 85);
            this.prBar.Name = "prBar";
            this.prBar.Size = new System.Drawing.Size(100, 16);
            this.prBar.TabIndex = 7;
            // 
            // processLabel
            // 
            this.processLabel.AutoSize = true;
            this.processLabel.Location = new System.Drawing.Point(26, 107);
            this.processLabel.Name = "processLabel";
            this.processLabel.Size = new System.Drawing.Size(0, 12);
            this.processLabel.TabIndex = 8;
            // 
            // ApplyTo_btn
            // 
            this.ApplyTo_btn.Location = new System.Drawing.Point(211, 85);
            this.ApplyTo_btn.Name = "ApplyTo_btn";
            this.ApplyTo_btn.Size = new System.Drawing.Size(60, 23);
            this.ApplyTo_btn.TabIndex = 9;
            this.ApplyTo_btn.Text = "应用到图层";
            this.ApplyTo_btn.UseVisualStyleBackColor = true;
            this.ApplyTo_btn.Click += new System.EventHandler(this.ApplyTo_btn_Click);
            // 
            // PumpingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 127);
            this.Controls.Add(this.ApplyTo_btn);
            this.Controls.Add(this.processLabel);
            this.Controls.Add(this.prBar);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PointLayers_com);
            this.Controls.Add(this.distance_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Cancel_btn);
            this.Controls.Add(this.Apply_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PumpingForm";
            this.Text = "点抽稀工具";
            this.Load += new System.EventHandler(this.PumpingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button Apply_btn;
        private System.Windows.Forms.Button Cancel_btn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox distance_txt;
        private System.Windows.Forms.ComboBox PointLayers_com;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar prBar;
        private System.Windows.Forms.Label processLabel;
        private System.Windows.Forms.Button ApplyTo_btn;

    }



}
