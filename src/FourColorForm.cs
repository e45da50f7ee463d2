/*
 * Colors the polygons of a chosen map layer with values from 1 to 4 so that neighbors tend to
 * differ, then draws the layer by those values. The form lists polygon layers in a combo box whose
 * items stay index-aligned with allLayers. Apply runs in a fixed order: a fresh uid names a new
 * file geodatabase under gisTemp, the PolygonNeighbors tool writes an adjacency table into it and
 * sets gdbPath, ConfigColor reads that table and writes a color_t field on the layer's features,
 * and setLayerRen renders color_t with five fill symbols. Any exception along the way ends the run
 * with a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.AnalysisTools;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataManagementTools;
using System.IO;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.CartographyTools;



namespace QuickMapping
{
    public partial class FourColorForm : Form
    {

        /// <summary>
        /// Redrawn, together with the contents view, once the new renderer is set.
        /// </summary>
        IActiveView pActiveView;
        IContentsView pTocView;
        /// <summary>
        /// Polygon feature layers in the same order as the Layers_com items, so a combo index maps
        /// straight to a layer.
        /// </summary>
        ArrayList allLayers;
        /// <summary>
        /// Layer the run works on; set by the constructor and replaced whenever the combo selection
        /// changes.
        /// </summary>
        ILayer selectedLayer;
        IMap pMap;
        /// <summary>
        /// Root folder for the per-run geodatabases; CreateFileGDB creates it if it does not exist.
        /// </summary>
        String gisTemp = "C:\\gisTemp";
        /// <summary>
        /// Both paths are built in createNearTable from gisTemp and uid, and must match the name
        /// CreateFileGDB gives the geodatabase.
        /// </summary>
        string tablePath;
        string gdbPath;
        /// <summary>
        /// Suffix that gives each run its own geodatabase; regenerated on every Apply click and
        /// empty until the first one.
        /// </summary>
        string uid = "";



        /// <summary>
        /// Only builds the controls; the view, contents view and layer list that Load and the
        /// buttons use are supplied by the other constructor.
        /// </summary>
        public FourColorForm()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Stores the view, contents view and preselected layer, which may be null, and starts the
        /// empty layer list that Load fills.
        /// </summary>
        public FourColorForm(IActiveView tActiveView, IContentsView tocView, ILayer sLayer)
        {

            InitializeComponent();
            this.allLayers = new ArrayList();
            this.selectedLayer = sLayer;
            if (sLayer == null)
            {
                selectedLayer = null;
            }
            this.pActiveView = tActiveView;
            this.pTocView = tocView;
            this.pMap = tActiveView.FocusMap;

        }

        /// <summary>
        /// Walks the map's top-level layers and, for group layers, their direct children only;
        /// deeper nesting is not searched. Each polygon feature layer is appended to both allLayers
        /// and the combo, keeping the two in step; a layer inside a group is shown as its name
        /// followed by the group name in parentheses.
        /// </summary>
        private void getAllLayers()
        {
            IMap focusMap = pActiveView.FocusMap;
            for (int i = 0; i < focusMap.LayerCount; i++)
            {
                ILayer pLayer = focusMap.get_Layer(i);
                if (pLayer is ICompositeLayer)
                {
                    ICompositeLayer pLayers = pLayer as ICompositeLayer;
                    for (int j = 0; j < pLayers.Count; j++)
                    {
                        IFeatureLayer pfeatureLayer = pLayers.get_Layer(j) as IFeatureLayer;
                        if (pfeatureLayer != null && pfeatureLayer.FeatureClass != null && pfeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                        {
                            string groupName = pLayer.Name;
                            allLayers.Add(pfeatureLayer);

                            string showName = pfeatureLayer.Name + "(" + groupName + ")";
                            this.Layers_com.Items.Add(showName);
                        }


                    }
                }
                else
                {
                    IFeatureLayer pfeatureLayer = pLayer as IFeatureLayer;
                    if (pfeatureLayer != null && pfeatureLayer.FeatureClass != null && pfeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon)
                    {
                        this.Layers_com.Items.Add(pfeatureLayer.Name);
                        allLayers.Add(pfeatureLayer);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a unique-value renderer on color_t: the string keys "0" to "4" each get their own
        /// fill, all sharing one 0.4-wide outline symbol. Key "0" covers polygons that received no
        /// color, and the default symbol reuses that same fill for any value outside the five keys.
        /// </summary>
        private void setLayerRen()
        {
            IGeoFeatureLayer pgeofeatureLayer = selectedLayer as IGeoFeatureLayer;

            IFeatureRenderer pFrender = new UniqueValueRenderer();
            IUniqueValueRenderer pUvRender = pFrender as IUniqueValueRenderer;

            pUvRender.FieldCount = 1;
            pUvRender.set_Field(0, "color_t");


            ISimpleLineSymbol psimpLineSym = new SimpleLineSymbol();
            IRgbColor pbColor = AppTools.setColor(130, 130, 130);

            psimpLineSym.Width = 0.4;

            ISimpleFillSymbol psimpleFillSym1 = new SimpleFillSymbol();
            psimpleFillSym1.Outline = psimpLineSym;
            psimpleFillSym1.Color = AppTools.setColor(255, 127, 127);

            ISimpleFillSymbol psimpleFillSym2 = new SimpleFillSymbol();
            psimpleFillSym2.Outline = psimpLineSym;
            psimpleFillSym2.Color = AppTools.setColor(255, 235, 175);

            ISimpleFillSymbol psimpleFillSym3 = new SimpleFillSymbol();
            psimpleFillSym3.Outline = psimpLineSym;
            psimpleFillSym3.Color = AppTools.setColor(255, 255, 190);

            ISimpleFillSymbol psimpleFillSym4 = new SimpleFillSymbol();
            psimpleFillSym4.Outline = psimpLineSym;
            psimpleFillSym4.Color = AppTools.setColor(233, 255, 190);

            ISimpleFillSymbol psimpleFillSym5 = new SimpleFillSymbol();
            psimpleFillSym5.Outline = psimpLineSym;
            psimpleFillSym5.Color = AppTools.setColor(180, 215, 158);

            pUvRender.DefaultSymbol = psimpleFillSym1 as ISymbol;

            pUvRender.AddValue("0", "", psimpleFillSym1 as ISymbol);
            pUvRender.AddValue("1", "", psimpleFillSym2 as ISymbol);
            pUvRender.AddValue("2", "", psimpleFillSym3 as ISymbol);
            pUvRender.AddValue("3", "", psimpleFillSym4 as ISymbol);
            pUvRender.AddValue("4", "", psimpleFillSym5 as ISymbol);

            pgeofeatureLayer.Renderer = pUvRender as IFeatureRenderer;


            // Redraws the map and the table of contents so the new symbols appear in both.
            this.pActiveView.Refresh();
            this.pTocView.Refresh(null);


        }
        /// <summary>
        /// Selects the combo item whose layer equals the preselected one; if it is not listed, for
        /// example because it is not a polygon layer, nothing is selected and selectedLayer keeps
        /// the passed layer. Setting SelectedIndex also fires Layers_com_SelectedIndexChanged,
        /// which stores the same layer again.
        /// </summary>
        private void setSelectedLayer()
        {
            if (this.selectedLayer != null)
            {
                for (int i = 0; i < allLayers.Count; i++)
                {
                    if (allLayers[i].Equals(selectedLayer))
                    {
                        Layers_com.SelectedIndex = i;
                        break;
                    }
                }

            }
        }
        /// <summary>
        /// Runs the PolygonNeighbors tool on the selected layer's feature class and writes its
        /// adjacency rows to polygonTable in this run's geodatabase, which CreateFileGDB must
        /// already have made. It also sets gdbPath, which ConfigColor later opens.
        /// </summary>
        private void createNearTable()
        {
            IFeatureLayer pLayer = this.selectedLayer as IFeatureLayer;
            IFeatureClass pInputFeatureClass = pLayer.FeatureClass;

            PolygonNeighbors pn = new PolygonNeighbors();
            pn.in_features = pInputFeatureClass;

            gdbPath = gisTemp + "\\dataPro" + uid + ".gdb";
            tablePath = gisTemp + "\\dataPro" + uid + ".gdb\\polygonTable";

            pn.out_table = tablePath;

            Geoprocessor gp = new Geoprocessor();
            // Lets the tool replace an existing table of the same name.
            gp.OverwriteOutput = true;

            object sev = null;
            try
            {
                gp.Execute(pn, null);
                gp.GetMessages(ref sev);
            }
            catch
            {
                // The tool's messages are shown, and the failure stops the run in apply_btn_Click.
                MessageBox.Show(gp.GetMessages(ref sev));
                throw;
            }


        }

        /// <summary>
        /// DropDownList stops the user from typing a name, so a selection is always an index into
        /// allLayers. The list must be filled before setSelectedLayer can look up the preselected
        /// layer.
        /// </summary>
        private void FourColorForm_Load(object sender, EventArgs e)
        {
            Layers_com.DropDownStyle = ComboBoxStyle.DropDownList;

            getAllLayers();
            setSelectedLayer();
        }

        /// <summary>
        /// Relies on the combo items and allLayers sharing indexes, as getAllLayers builds them.
        /// </summary>
        private void Layers_com_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedLayer = allLayers[Layers_com.SelectedIndex] as ILayer;
        }

        /// <summary>
        /// Creates gisTemp if needed, then a file geodatabase named dataPro plus uid inside it;
        /// since uid changes on every click, each run writes to a geodatabase of its own.
        /// </summary>
        private void CreateFileGDB()
        {
            if (!Directory.Exists(gisTemp))
            {
                Directory.CreateDirectory(gisTemp);
            }

            ESRI.ArcGIS.Geoprocessor.Geoprocessor gp = new ESRI.ArcGIS.Geoprocessor.Geoprocessor();
            gp.OverwriteOutput = true;
            ESRI.ArcGIS.DataManagementTools.CreateFileGDB create_file_GDB
                = new ESRI.ArcGIS.DataManagementTools.CreateFileGDB();
            create_file_GDB.out_folder_path = this.gisTemp;
            create_file_GDB.out_name = "dataPro" + uid;
            gp.Execute(create_file_GDB, null);

        }

        /// <summary>
        /// Opens a table in a file geodatabase through name objects: pathName is the .gdb folder
        /// and tableName the table inside it.
        /// </summary>
        public ITable OpenTable(string pathName, string tableName)
        {
            IWorkspaceName workspaceName = new WorkspaceName() as IWorkspaceName;
            workspaceName.PathName = pathName;
            workspaceName.WorkspaceFactoryProgID = @"esriDataSourcesGDB.FileGDBWorkspaceFactory";

            IDatasetName tableDS = new TableName() as IDatasetName;
            tableDS.Name = tableName;
            tableDS.WorkspaceName = workspaceName;

            IName tabName = (IName)tableDS;
            ITable mtable = (ITable)tabName.Open();
            return mtable;
        }
        /// <summary>
        /// Returns the values of A that also occur in B by comparing every pair; a value repeated
        /// in either list is added once per matching pair, so A=[5,5] and B=[5] give [5,5].
        /// </summary>
        private List<int> getInterset(List<int> A, List<int> B)
        {
            List<int> result = new List<int>();
            for (int i = 0; i < A.Count; i++)
            {
                int iv = A[i];
                for (int j = 0; j < B.Count; j++)
                {
                    int jv = B[j];
                    if (iv == jv)
                    {
                        result.Add(iv);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Collects the NBRIDNAME value of every row whose sFIDName column equals sFID, which gives
        /// the neighbors of that polygon; no matching rows give an empty list. The cursor is
        /// released before returning.
        /// </summary>
        private List<int> getListByID(ITable pTable, string sFIDName, string NBRIDNAME, int sFID)
        {
            List<int> result = new List<int>();
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = sFIDName + "=" + sFID;
            ICursor pCursor = pTable.Search(pQueryFilter, false);
            IRow pRow = pCursor.NextRow();
            while (pRow != null)
            {
                int index = pRow.Fields.FindField(NBRIDNAME);
                int rowValue = int.Parse(pRow.get_Value(index).ToString());
                result.Add(rowValue);
                pRow = pCursor.NextRow();
            }
            if (System.Runtime.InteropServices.Marshal.IsComObject(pCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pCursor);
            return result;

        }
        /// <summary>
        /// Looks ID up in oList and returns the value at the same position in vList; an ID missing
        /// from oList yields 0, which reads the same as an uncolored polygon.
        /// </summary>
        private int findValueByID(List<int> vList, List<int> oList, int ID)
        {
            for (int i = 0; i < oList.Count; i++)
            {
                if (ID == oList[i])
                {
                    return vList[i];
                }
            }
            return 0;
        }
        /// <summary>
        /// Writes color at the first position where OIDList holds OID, and does nothing if OID is
        /// absent.
        /// </summary>
        private void setColorValueByID(List<int> OIDList, List<int> colorList, int OID, int color)
        {
            for (int i = 0; i < OIDList.Count; i++)
            {
                int iOID = OIDList[i];
                if (iOID == OID)
                {
                    colorList[i] = color;
                    return;
                }
            }
        }
        /// <summary>
        /// Picks the lowest of 1 to 4 not used by any neighbor of ID: for neighbor colors [1,0,3],
        /// Except leaves {2,4} and 2 is returned. Uncolored neighbors count as 0, which never
        /// blocks a choice; if all four are taken, 0 is returned and the polygon stays uncolored.
        /// </summary>
        private int getTheUniColor(ITable pTable, string IDName, string nbrIDName, int ID, List<int> colorList, List<int> OIDList)
        {
            List<int> ID_nbrIDList = getListByID(pTable, IDName, nbrIDName, ID);
            List<int> color_nbrIDList = new List<int>();
            for (int i = 0; i < ID_nbrIDList.Count; i++)
            {
                color_nbrIDList.Add(findValueByID(colorList, OIDList, ID_nbrIDList[i]));
            }
            List<int> colorSetList = new List<int>() { 1, 2, 3, 4 };
            List<int> result = colorSetList.Except(color_nbrIDList).ToList();
            if (result.Count == 0) return 0;
            else return result[0];
        }
        /// <summary>
        /// Assigns colors through two parallel lists, OIDList and colorValueList, with every
        /// feature starting at 0. For each polygon it walks its neighbor rows in table order and
        /// intersects each neighbor's own neighbor list with that of the previous neighbor, giving
        /// polygons that touch both consecutive neighbors. Any such polygon still at 0 gets a free
        /// color, and so do those two neighbors if they were at 0 beforehand. Polygons never
        /// reached this way keep 0. The lists are then written to color_t.
        /// </summary>
        private void ConfigColor()
        {
            IFeatureLayer polyLayer = this.selectedLayer as IFeatureLayer;
            IFeatureClass fc = polyLayer.FeatureClass;

            // The neighbor table's columns follow the OID field name: FID gives src_FID and
            // nbr_FID, and any other name gives the OBJECTID forms.
            string sFIDName = "src_OBJECTID";
            string NBRIDName = "nbr_OBJECTID";
            if (fc.OIDFieldName == "FID")
            {
                sFIDName = "src_FID";
                NBRIDName = "nbr_FID";
            }

            string color_t = "color_t";
            // Adds color_t as a small integer when it is missing, then looks it up again because
            // the first lookup returned -1.
            int col_index = fc.FindField(color_t);
            if (col_index < 0)
            {
                IFieldEdit pCField = new FieldClass() as IFieldEdit;
                pCField.Type_2 = esriFieldType.esriFieldTypeSmallInteger;
                pCField.Name_2 = color_t;
                fc.AddField(pCField as IField);
            }
            col_index = fc.FindField(color_t);

            List<int> OIDList = new List<int>();
            List<int> colorValueList = new List<int>();
            // A recycling cursor is enough here because only each feature's OID is kept.
            IFeatureCursor pCursor = fc.Search(null, true);
            IFeature pfea = pCursor.NextFeature();
            while (pfea != null)
            {
                OIDList.Add(pfea.OID);
                colorValueList.Add(0);
                pfea = pCursor.NextFeature();
            }
            if (System.Runtime.InteropServices.Marshal.IsComObject(pCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pCursor);
            // gdbPath is set by createNearTable, so that step must have run before this one.
            ITable pTable = OpenTable(gdbPath, "polygonTable");
            for (int i = 0; i < OIDList.Count; i++)
            {
                IQueryFilter pQFilter = new QueryFilterClass();
                pQFilter.WhereClause = sFIDName + "=" + OIDList[i];
                ICursor pCur = pTable.Search(pQFilter, false);
                IRow pRow = pCur.NextRow();
                List<int> nbrIDList = null;
                // The previous neighbor and its list are reset for each polygon, so only neighbors
                // of the same polygon are paired.
                List<int> lastNbrIDList = null;
                int lastID = 0;
                while (pRow != null)
                {
                    int indexNbr = pRow.Fields.FindField(NBRIDName);
                    int nbrFID = int.Parse(pRow.get_Value(indexNbr).ToString());

                    int cBID = nbrFID;
                    nbrIDList = getListByID(pTable, sFIDName, NBRIDName, nbrFID);
                    // The first neighbor row has nothing to pair with and only becomes the
                    // previous one.
                    if (lastNbrIDList != null)
                    {
                        List<int> stepList = getInterset(nbrIDList, lastNbrIDList);
                        for (int j = 0; j < stepList.Count; j++)
                        {
                            int cID = stepList[j];
                            int color = findValueByID(colorValueList, OIDList, cID);
                            if (color == 0)
                            {
                                // Both neighbors' colors are read before cID is colored, so each
                                // is colored below only if it was still uncolored at this point.
                                int colorLastPoly = findValueByID(colorValueList, OIDList, lastID);
                                int colorCBID = findValueByID(colorValueList, OIDList, cBID);

                                // Each getTheUniColor call sees the colors set so far, so coloring
                                // cID first, then the previous neighbor, then the current one
                                // decides which of them gets the lower value.
                                int u_Value = getTheUniColor(pTable, sFIDName, NBRIDName, cID, colorValueList, OIDList);
                                setColorValueByID(OIDList, colorValueList, cID, u_Value);
                                if (colorLastPoly == 0)
                                {
                                    u_Value = getTheUniColor(pTable, sFIDName, NBRIDName, lastID, colorValueList, OIDList);
                                    setColorValueByID(OIDList, colorValueList, lastID, u_Value);
                                }
                                if (colorCBID == 0)
                                {
                                    u_Value = getTheUniColor(pTable, sFIDName, NBRIDName, cBID, colorValueList, OIDList);
                                    setColorValueByID(OIDList, colorValueList, cBID, u_Value);
                                }

                            }

                        }
                    }
                    lastNbrIDList = nbrIDList;
                    lastID = cBID;
                    pRow = pCur.NextRow();
                }
                if (System.Runtime.InteropServices.Marshal.IsComObject(pCur)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pCur);

            }
            // Writes the colors back by position rather than by OID, so the update cursor must
            // visit the same features in the same order as the search that built OIDList.
            IFeatureCursor pUpdateCursor = fc.Update(null, false);
            IFeature pUFeature = pUpdateCursor.NextFeature();
            int cIndex = 0;
            while (pUFeature != null)
            {
                pUFeature.set_Value(col_index, colorValueList[cIndex]);
                pUpdateCursor.UpdateFeature(pUFeature);
                cIndex++;
                pUFeature = pUpdateCursor.NextFeature();
            }
            if (System.Runtime.InteropServices.Marshal.IsComObject(pUpdateCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pUpdateCursor);

        }

        private void setNearValue()
        {
            IWorkspaceFactory wsF = new FileGDBWorkspaceFactoryClass();
            IWorkspace mWorkSpace = wsF.OpenFromFile(gdbPath, 0);

            ITable mTable = OpenTable(gdbPath, "polygonTable");
            IFeatureLayer polyLayer = this.selectedLayer as IFeatureLayer;
            IFeatureClass fc = polyLayer.FeatureClass;
            string color_t = "color_t";
            int col_index = fc.FindField(color_t);
            if (col_index < 0)
            {
                IFieldEdit pCField = new FieldClass() as IFieldEdit;
                pCField.Type_2 = esriFieldType.esriFieldTypeSmallInteger;
                pCField.Name_2 = color_t;
                fc.AddField(pCField as IField);
            }

            col_index = fc.FindField(color_t);


            IFeatureCursor pCursor = fc.Search(null, true);
            IFeature pfea = pCursor.NextFeature();
            int[] colors = new int[] { 1, 2, 3, 4 };
            int index = 0;
            while (pfea != null)
            {
                if (index > 3)
                {
                    index = 0;
                }
                int ic = pfea.Fields.FindField("color_t");
                int cColorValue = int.Parse(pfea.get_Value(pfea.Fields.FindField("color_t")).ToString());
                if (cColorValue == 0)
                {
                    string sql = "update polygonTable set NODE_COUNT=" + colors[index] + " where src_Fid=" + pfea.OID;
                    mWorkSpace.ExecuteSQL(sql);
                    index++;
                }
                IQueryFilter pQFilter = new QueryFilterClass();
                pQFilter.WhereClause = "src_FID=" + pfea.OID;
                ICursor pCur = mTable.Search(pQFilter, false);
                IRow pRow = pCur.NextRow();
                int nbrInd = mTable.FindField("nbr_Fid");
                int nodeInd = mTable.FindField("NODE_COUNT");
                while (pRow != null)
                {
                    if (index > 3)
                    {
                        index = 0;
                    }

                    int nbrID = int.Parse(pRow.get_Value(nbrInd).ToString());
                    IQueryFilter nbrQFilter = new QueryFilterClass();
                    nbrQFilter.WhereClause = "FID=" + nbrID;
                    IFeatureCursor pUpdateCursor = fc.Update(nbrQFilter, false);
                    IFeature pNbrFeature = pUpdateCursor.NextFeature();
                    if (pNbrFeature != null)
                    {
                        int color = int.Parse(pNbrFeature.get_Value(ic).ToString());
                        if (color == 0)
                        {

                            pRow.set_Value(nodeInd, colors[index]);
                            pRow.Store();
                            index++;
                        }
                    }
                    if (System.Runtime.InteropServices.Marshal.IsComObject(pUpdateCursor)) System.Runtime.InteropServices.Marshal.ReleaseComObject(pUpdateCursor);
                    pRow = pCur.NextRow();
                }
                pfea = pCursor.NextFeature();
            }
            MessageBox.Show("hahah");

        }
        private void setColor(IFeatureClass pfeatClass, ITable mTable, int featID, int inputColor)
        {
            IFeature feature = pfeatClass.GetFeature(featID);
            object myObj = feature.get_Value(feature.Fields.FindField("color_t"));
            if (myObj == null)
            {
                feature.set_Value(feature.Fields.FindField("color_t"), 1);
                feature.Store();
            }
            else
            {
                int color_value = int.Parse(myObj.ToString());
                if (color_value == 0)
                {
                    int src_OID = feature.OID;
                    if (inputColor == 4)
                    {
                        inputColor = 1;
                        feature.set_Value(feature.Fields.FindField("color_t"), 1);
                        feature.Store();
                    }
                    else
                    {
                        inputColor = inputColor + 1;
                        feature.set_Value(feature.Fields.FindField("color_t"), inputColor);
                        feature.Store();
                    }
                    IQueryFilter mFilter = new QueryFilterClass();
                    mFilter.WhereClause = "src_FID=" + src_OID;
                    ICursor corsor = mTable.Search(mFilter, false);
                    IRow mRow = corsor.NextRow();
                    if (mRow != null)
                    {
                        int nbr_FID = (int)mRow.get_Value(mRow.Fields.FindField("nbr_FID"));

                        IFeature featNbr = pfeatClass.GetFeature(nbr_FID);
                        setColor(pfeatClass, mTable, featNbr.OID, inputColor);
                    }
                }
            }

        }
        /// <summary>
        /// Disables the button while the steps run so a second run cannot start, and enables it
        /// again whether or not a step failed. The steps must run in this order, since each one
        /// uses what the one before it produced.
        /// </summary>
        private void apply_btn_Click(object sender, EventArgs e)
        {
            this.apply_btn.Enabled = false;
            // A new GUID on each click names this run's geodatabase, so the outputs of earlier
            // runs are left untouched.
            UID mUID = new UIDClass();
            mUID.Generate();
            uid = mUID.Value.ToString();

            try
            {
                CreateFileGDB();
                createNearTable();

                this.ConfigColor();
                this.setLayerRen();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            apply_btn.Enabled = true;

        }

        private void Cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the setAllLayers dialog modally with the current view, contents view and selected
        /// layer, and disposes of it once it closes.
        /// </summary>
        private void ApplyTo_btn_Click(object sender, EventArgs e)
        {
            setAllLayers sa = new setAllLayers(pActiveView, pTocView, selectedLayer, 1);
            sa.ShowDialog();
            sa.Dispose();
        }
    }
}
