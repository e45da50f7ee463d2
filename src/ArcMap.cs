using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;

namespace QuickMapping
{
	/// <summary>
	/// Helper class to initialize ArcMap variables.
	/// </summary>
	internal static class ArcMap
	{
		#region Class member variables
		private static IApplication s_app = null;
		private static IDocumentEvents_Event s_docEvent;
		#endregion

		#region Class properties
		/// <summary>
		/// Retrieve the running ArcMap Application object.
		/// </summary>
		public static IApplication Application
		{
			get
			{
				// The hook is fetched once and cached; if the startup object has not been
				// initialised yet, null is returned and the lookup is retried on the next access.
				if (s_app == null)
					s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;
				return s_app;
			}
		}

		/// <summary>
		/// Retrieve the running ArcMap MxDocument object.
		/// </summary>
		public static IMxDocument Document
		{
			get
			{
				// Test that application is not null, since Application may be null and accessing MxDocument could cause an exception.
				return Application != null ? Application.Document as IMxDocument : null;
			}
		}

		/// <summary>
		/// Retrieve the casted ArcMap IMxApplication object.
		/// </summary>
		/// <remarks>More specific than Application.</remarks>
		public static IMxApplication ThisApplication
		{
			get
			{
				return Application as IMxApplication;
			}
		}

		/// <summary>
		/// Retrieve the casted ArcMap IDockableWindowManager object.
		/// </summary>
		public static IDockableWindowManager DockableWindowManager
		{
			get
			{
				// The cast gives null when the application object does not implement the window
				// manager interface.
				return Application as IDockableWindowManager;
			}
		}

		/// <summary>
		/// Retrieve the IDocumentEvents_Event interface.
		/// </summary>
		public static IDocumentEvents_Event Events
		{
			get
			{
				// Read again on every access, because the active document can change while the
				// host is running.
				s_docEvent = Document as IDocumentEvents_Event;
				return s_docEvent;
			}
		}
		#endregion
	}
}
