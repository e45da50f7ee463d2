using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Desktop.AddIns;

namespace QuickMapping.Internal
{
  /// <summary>
  /// This is the start-up class for ArcMap to initialize the ADF framework components.
  /// </summary>
  /// <remarks>ThisApplication provides access to the ArcMap application's initialization state.</remarks>
  [ESRI.ArcGIS.Desktop.AddIns.StartupObject()]
  [System.Diagnostics.DebuggerNonUserCode]
  public sealed class AddInStartupObject : ESRI.ArcGIS.Desktop.AddIns.AddInEntryPoint
  {
    #region class members
    private static AddInStartupObject _sAddInHostManager;
    /// <summary>
    /// Private member to store the list of host hooks (e.g. IApplication, IMxApplication, Office.IApplication)
    /// </summary>
    private List<object> m_addinHooks = null;
    #endregion
    /// <summary>
    /// A constructor for the AddinStartupObject.
    /// </summary>
    /// <remarks>Hook helper should not be used within a constructor since it may not be initialized until Initialize().
    /// Your add-in constructor must not re-throw any exceptions.  Any exceptions raised within
    /// the constructor code will be ignored and the add-in start-up object will not be registered.</remarks>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public AddInStartupObject()
    {
    }

    #region Overriden Class Methods

    /// <summary>
    /// Intitializes the add-in.
    /// </summary>
    /// <param name="hook">The ArcMap, ArcCatalog, Office, or other application plugin hook object.</param>
    /// <remarks>This is the start-up class for ArcMap to initialize the ADF framework components.
    /// ThisApplication provides access to the ArcMap application's initialization state.
    /// The add-in framework checks that the hook reference passed in implements one of the valid host interfaces and Initialize returns
    /// a <see cref="T:System.Boolean"/> value indicating whether initialization was successful.</remarks>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    protected override bool Initialize(object hook)
    {
      // Only the first instance to initialise becomes the shared host manager and returns true.
      // Later calls return false and just add their hook to the first instance's list.
      bool isInitialized = _sAddInHostManager == null;
      if (isInitialized)
      {
        //add-in has never been initialized before so continue...
        _sAddInHostManager = this;
        m_addinHooks = new List<object>();
        //Set hook into the list(or collection)
        m_addinHooks.Add(hook);
      }
      else 
        if (!_sAddInHostManager.m_addinHooks.Contains(hook)) _sAddInHostManager.m_addinHooks.Add(hook);
      // Returning false tells the framework that this instance is not the registered start-up
      // object.
      return isInitialized;
    }

    /// <summary>
    /// Performs add-in shutdown operations.
    /// </summary>
    /// <remarks>A return value of false indicates the add-in was not shutdown successfully or the shutdown was canceled by the user.</remarks>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    protected override void Shutdown()
    {
      // Clearing the static reference makes GetHook return null from now on, and lets a later
      // Initialize register again.
      _sAddInHostManager = null;
      m_addinHooks = null;
    }

    #endregion

    #region Static Class Members

    /// <summary>
    /// Gets the hook reference passed to the add-in by the host during initialization.
    /// </summary>
    /// <typeparam name="T">Type of the host to return, for example IApplication, IMxApplication, or Office.Application objects</typeparam>
    /// <returns>The host application hook of type T passed into the Initialize method by the host at run-time.
    /// If the type does not match any of the objects passed in Initialize then the first hook is returned.</returns>
    /// <remarks>Returns null if running out-of-process or the AddIn Host could not be initialized.</remarks>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Diagnostics.DebuggerNonUserCode]
    internal static T GetHook<T>() where T : class
    {
      if (_sAddInHostManager != null)
      {
        // Hooks are checked in the order they were added, and the first one assignable to T wins.
        // When none match, null is returned, not the first hook.
        foreach (object o in _sAddInHostManager.m_addinHooks) 
        {
          if (o is T) return o as T; 
        }
      }
      return default(T);
    }

    public static AddInStartupObject GetThis()
    {
        return _sAddInHostManager;
    }

    #endregion
  }
}
