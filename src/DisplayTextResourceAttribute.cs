using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Names the resources that hold the display texts of an enum's members.
  /// </summary>
  [AttributeUsage( AttributeTargets.Enum )]
  public sealed class DisplayTextResourceAssemblyAttribute : Attribute
  {
    public DisplayTextResourceAssemblyAttribute( string resourceBaseName )
    {
      ResourceBaseName = resourceBaseName;
    }

    /// <summary>
    /// The base name of the resources, e.g. Agilent.MassSpectrometry.DataAnalysis.Properties.Resources.
    /// </summary>
    public string ResourceBaseName
    {
      get;
      private set;
    }
  }

  /// <summary>
  /// Names the resource key of an enum member's display text.
  /// </summary>
  [AttributeUsage( AttributeTargets.Field )]
  public sealed class DisplayTextResourceAttribute : Attribute
  {
    public DisplayTextResourceAttribute( string resourceKey )
    {
      ResourceKey = resourceKey;
    }

    /// <summary>
    /// The key of the display text in the enum's resources.
    /// </summary>
    public string ResourceKey
    {
      get;
      private set;
    }
  }
}
