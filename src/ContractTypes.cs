namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Logical interpretation of values (used by IUnitsAndPrecision and IMsValueFmt).
  /// </summary>
  public enum DataValueType
  {
    Unspecified = 0
  }

  /// <summary>
  /// Unit of values (used by IUnitsAndPrecision).
  /// </summary>
  public enum DataUnit
  {
    Unspecified = 0
  }

  /// <summary>
  /// How the precision of values is displayed (used by IUnitsAndPrecision).
  /// </summary>
  public enum DisplayPrecisionType
  {
    Unspecified = 0
  }

  /// <summary>
  /// Semantic meaning of a spectrum's X values (used by IMsSpectrumFmt).
  /// </summary>
  public enum XSamplingType
  {
    Unspecified = 0
  }

  /// <summary>
  /// State of compression of stored values (used by IMsSpectrumFmt).
  /// </summary>
  public enum CompressionScheme
  {
    Unspecified = 0
  }

  /// <summary>
  /// Kind of instrument device (used by IXYMath).
  /// </summary>
  public enum DeviceType
  {
    Unspecified = 0
  }

  /// <summary>
  /// Base interface of objects that can be checked for consistency (used by IRange).
  /// </summary>
  public interface IConsistency
  {
  }

  /// <summary>
  /// A matrix (used by IQrDecomposition).
  /// </summary>
  public interface IMatrix
  {
  }
}
