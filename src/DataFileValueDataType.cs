namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Data type in which a value is persisted in a data file.
  /// </summary>
  public enum DataFileValueDataType
  {
    Unspecified = 0,
    Byte,
    Int16,
    Int32,
    Int64,
    Float32,
    Float64
  }
}
