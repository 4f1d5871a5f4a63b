namespace Agilent.MassSpectrometry.DataAnalysis
{
  public static class BaseUtilities
  {
    /// <summary>
    /// Returns true for scan header fields that carry no scan value.
    /// </summary>
    public static bool IsScanHdrFieldToIgnore( MsScanHdrField field )
    {
      return field == MsScanHdrField.Padding || field == MsScanHdrField.Unknown;
    }
  }
}
