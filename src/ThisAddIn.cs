/*
 * Holds the add-in's fixed identity data: the nested IDs class returns one identifier string per
 * add-in component, further properties return the add-in's name, GUID and descriptive metadata,
 * and ToUID wraps any such string in an ArcObjects UID. Every getter returns a constant literal,
 * so nothing here keeps state.
 */
using System;
using System.Linq;

using ESRI.ArcGIS.Desktop.AddIns;


namespace QuickMapping
{
	/// <summary>
	/// Internal C# class that defines properties, methods, and ArcGIS ADF control bindings for this add-in.
	/// </summary>
	/// <remarks>Do not make any structural changes to this class.</remarks>
	internal static class ThisAddIn
	{
		#region AddInIDs
		/// <summary>
		/// Each property returns a literal made of a common prefix, the namespace name and the
		/// component name exactly as spelled in the property name, so renaming a property alone
		/// does not change the string it returns.
		/// </summary>
		internal class IDs
		{
			// 获得
			internal static string ApplyToSameNameLayer { get { return "velrenor_QuickMapping_ApplyToSameNameLayer"; } }
			// 获得
			internal static string GroupLayers { get { return "velrenor_QuickMapping_GroupLayers"; } }
			// 获得
			internal static string Rotation { get { return "velrenor_QuickMapping_Rotation"; } }
			// 获得
			internal static string setLineLabelBtn { get { return "velrenor_QuickMapping_setLineLabelBtn"; } }
			// 获得
			internal static string pumpPoint { get { return "velrenor_QuickMapping_pumpPoint"; } }
			// 获得
			internal static string PolygonToLineAddIn { get { return "velrenor_QuickMapping_PolygonToLineAddIn"; } }
			// 获得
			internal static string LabelStackIns { get { return "velrenor_QuickMapping_LabelStackIns"; } }
			// 获得
			internal static string fourColorsBtn { get { return "velrenor_QuickMapping_fourColorsBtn"; } }
			// 获得
			internal static string riverAddIn { get { return "velrenor_QuickMapping_riverAddIn"; } }
			// 获得
			internal static string riverTools { get { return "velrenor_QuickMapping_riverTools"; } }
			// 获得
			internal static string RamdomFillAddIns { get { return "velrenor_QuickMapping_RamdomFillAddIns"; } }
			// 获得
			internal static string ContourDisplayAddins { get { return "velrenor_QuickMapping_ContourDisplayAddins"; } }
			// 获得
			internal static string BuilddingsAddins { get { return "velrenor_QuickMapping_BuilddingsAddins"; } }
			// 获得
			internal static string exportNewMap { get { return "velrenor_QuickMapping_exportNewMap"; } }
			// 获得
			internal static string optimizePointsDisplay { get { return "velrenor_QuickMapping_optimizePointsDisplay"; } }
			// 获得
			internal static string exportImgs { get { return "velrenor_QuickMapping_exportImgs"; } }
			// 获得
			internal static string RasterAddins { get { return "velrenor_QuickMapping_RasterAddins"; } }
			// 获得
			internal static string regeditAddIn { get { return "velrenor_QuickMapping_regeditAddIn"; } }
			// 获得
			internal static string setLineLayerLabels { get { return "velrenor_QuickMapping_setLineLayerLabels"; } }
			// 获得
			internal static string riverset { get { return "velrenor_QuickMapping_riverset"; } }
		}
		#endregion
		internal static string Name { get { return "QuickMapping"; } }
		/// <summary>
		/// AddInID returns the GUID in braces, the form a UID Value accepts; the neighbouring
		/// metadata getters return plain text.
		/// </summary>
		internal static string AddInID { get { return "{0bb7bb96-3ea0-43e9-8edb-b3edc453e1a7}"; } }
		internal static string Company { get { return "ellania"; } }
		internal static string Version { get { return "1.5"; } }
		internal static string Description { get { return "用于快速制图，提高制图效率"; } }
		internal static string Author { get { return "ellania"; } }
		internal static string Date { get { return "2016/2/23"; } }

		#region ArcGISMETA
		#region Converting from ESRI.ArcGIS.esriSystem.UID to ESRI.ArcGIS.Desktop.AddIns.AddInID
		/// <summary>
		/// Extension method on string: for example, ThisAddIn.IDs.Rotation.ToUID() creates a new
		/// UIDClass on each call and sets its Value to that identifier, ready for calls that take a
		/// UID.
		/// </summary>
		internal static ESRI.ArcGIS.esriSystem.UID ToUID(this string id)
		{
			ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UIDClass() { Value = id };
			return uid;
		}
		#endregion
		#endregion
	}
}
