/*
 * Gives typed access to three embedded strings, each looked up by key through one shared
 * ResourceManager in the current UI culture.
 */
using System.Globalization;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// The strings of Properties/Resources.resx, embedded as Agilent.MassSpectrometry.DataAnalysis.Properties.Resources.
  /// </summary>
  internal static class Resources
  {
    /// <summary>
    /// The base name must match the embedded resource's name, or lookups fail.
    /// </summary>
    private static readonly ResourceManager s_resourceManager =
      new ResourceManager( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources", typeof( Resources ).Assembly );

    internal static string SchemaComplexTypeNotImplemented
    {
      get { return GetString( "SchemaComplexTypeNotImplemented" ); }
    }

    internal static string Err_NotImplemented
    {
      get { return GetString( "Err_NotImplemented" ); }
    }

    internal static string InvalidSchemaFileVersion
    {
      get { return GetString( "InvalidSchemaFileVersion" ); }
    }

    private static string GetString( string name )
    {
      // CurrentUICulture selects the user's display-language strings, falling back to the neutral
      // resources.
      return s_resourceManager.GetString( name, CultureInfo.CurrentUICulture );
    }
  }
}
