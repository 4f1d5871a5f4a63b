/*
 * Holds the column names used in a scan record's DataTable as string constants, grouped into scan
 * fields, unknown-typed fields, spectrum location fields, data-dependent fields, X-specific
 * fields, and fields tagged v6, v7 and v9. Many constants share a name with a MsScanHdrField
 * member, but the stored string can differ from the identifier, so the constant, not the
 * identifier, gives the column name. Because they are const, their values are copied into each
 * referencing assembly at compile time, so changing a string requires rebuilding those callers.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// A defined set of strings for names of columns in the DataTable of a ScanRecord.
  /// </summary>
  public static class MSScanConstants
  {
    /// <summary>
    /// Static members only.
    /// </summary>
    /// <remarks>
    /// Defining these string constants as static, rather than local,
    /// allows them to be used as attributes in other method declarations.
    /// Not even enums can be used as attributes.
    /// </remarks>
    /// <summary>The ScanId should be unique across segments.</summary>
    public const string ScanId = "ScanID";
    /// <summary>Optional as ScanMethod are now supported.</summary>
    public const string ScanMethodNumber = "ScanMethodID";
    /// <summary>Optional as ScanMethod are now supported.</summary>
    public const string TimeSegmentMethodId = "TimeSegmentID";
    /// <summary>
    /// ScanTime through BasePeakValue store their own names as the column names, except that TIC is
    /// upper-case.
    /// </summary>
    public const string ScanTime = "ScanTime";
    public const string MSLevel = "MSLevel";
    public const string ScanType = "ScanType";
    public const string TIC = "TIC";
    public const string BasePeakMz = "BasePeakMZ";
    public const string BasePeakValue = "BasePeakValue";

    public const string ActualsOffset = "ActualsOffset";
    public const string AbundanceLimit = "AbundanceLimit";
    public const string CalibrationID = "CalibrationID";
    public const string ChargeState = "ChargeState";
    public const string CollisionEnergy = "CollisionEnergy";
    public const string CompensationField = "CompensationField";
    public const string ChromScaleFactor = "ChromScaleFactor";
    public const string CycleNumber = "CycleNumber";
    public const string DispersionField = "DispersionField";
    public const string DwellTime = "DwellTime";
    public const string FragmentationMode = "FragmentationMode";
    public const string Fragmentor = "Fragmentor";
    public const string IonMode = "IonMode";
    public const string IonPolarity = "IonPolarity";
    public const string IsCollisionEnergyDynamic = "IsCollisionEnergyDynamic";
    public const string IsFragmentorDynamic = "IsFragmentorDynamic";
    public const string MassCalOffset = "MassCalOffset";
    public const string MeasuredMassRangeMin = "MeasuredMassRangeMin";
    public const string MeasuredMassRangeMax = "MeasuredMassRangeMax";
    public const string MzOfInterest = "MzOfInterest";
    public const string MzIsolationWidth = "MzIsolationWidth";
    /// <summary>
    /// The string NumOfActualsPerScan differs in spelling from MsScanHdrField.NumActualsPerScan.
    /// </summary>
    public const string NumOfActualsPerScan = "NumOfActualsPerScan";
    public const string Padding = "Padding";
    public const string QuadDetectorGain = "QuadDetectorGain";
    public const string QuadEMV = "QuadEMV";
    /// <summary>
    /// SamplingPeriod has no X prefix, unlike MsScanHdrField.XSamplingPeriod.
    /// </summary>
    public const string SamplingPeriod = "SamplingPeriod";
    public const string Status = "Status";
    public const string Threshold = "Threshold";

    /// <summary>
    /// These Unknown columns line up by type name with the MsScanHdrField Unknown members: byte,
    /// double, float, int, long and short.
    /// </summary>
    public const string UnknownByte = "UnknownByte";
    public const string UnknownDouble = "UnknownDouble";
    public const string UnknownFloat = "UnknownFloat";
    public const string UnknownInt = "UnknownInt";
    public const string UnknownLong = "UnknownLong";
    public const string UnknownShort = "UnknownShort";

    /// <summary>
    /// The identifier SpectraFormatId stores the column name SpectrumFormatID, the same spelling as
    /// MsScanHdrField.SpectrumFormatID.
    /// </summary>
    public const string SpectraFormatId = "SpectrumFormatID";
    public const string SpectrumOffset = "SpectrumOffset";
    public const string ByteCount = "ByteCount";
    public const string PointCount = "PointCount";
    public const string MaxX = "MaxX";
    public const string MaxY = "MaxY";
    public const string MeasuredNoise = "MeasuredNoise";
    public const string MinX = "MinX";
    public const string MinY = "MinY";
    public const string OneDataRangeDeltaYOffset = "OneDataRangeDeltaYOffset";
    public const string UncompressedByteCount = "UncompressedByteCount";

    /// <summary>
    /// DDScanId maps to DDScanID with no 1 suffix, while the second and third ids carry 2 and 3.
    /// </summary>
    public const string DDScanId = "DDScanID";
    public const string DdScanId2 = "DDScanID2";
    public const string DdScanId3 = "DDScanID3";
    /// <summary>
    /// DDMzOfInterest stores the column name DDScanParamMz, not its own identifier.
    /// </summary>
    public const string DDMzOfInterest = "DDScanParamMz";

    public const string XSpecific_ParamType = "XSpecificParamType";
    /// <summary>
    /// XSpecific_Offset and XSpecific_ByteCount store the bare names Offset and ByteCount.
    /// XSpecific_ByteCount holds the same string as ByteCount above, so the two cannot be told
    /// apart by column name.
    /// </summary>
    public const string XSpecific_Offset = "Offset";
    public const string XSpecific_ByteCount = "ByteCount";

    /// <summary>
    /// New v6 fields.
    /// </summary>
    public const string ScanRecordType = "ScanRecordType";

    /// <summary>
    /// New v7 fields.
    /// </summary>
    public const string SpectrumParamsType = "SpectrumParamsType";
    public const string DDScanParamType = "DataDependentScanParamType";
    /// <summary>
    /// PadBytes is a different string from Padding, so the two constants name separate columns.
    /// </summary>
    public const string Padbytes = "PadBytes";

    /// <summary>
    /// New v9 fields
    /// </summary>
    public const string MzOfInterest_Org = "MzOfInterest_Org";
    public const string BaseAbund = "BaseAbund";
    public const string BaseMsBin = "BaseMsBin";
    public const string DetectorGain = "DetectorGain";
    public const string DriftBin = "DriftBin";
    public const string FirstNonzeroMsBin = "FirstNonzeroMsBin";
    public const string FrameId = "FrameID";
    public const string MsPeakByteCount = "MsPeakByteCount";
    public const string MsPeakOffset = "MsPeakOffset";
    public const string MsPeakPointCount = "MsPeakPointCount";
    public const string MsPeakSpecFmtId = "MsPeakSpecFmtId";
    public const string MsPeakMaxX = "MsPeakMaxX";
    public const string MsPeakMinX = "MsPeakMinX";
    public const string MsProfByteCount = "MsProfByteCount";
    public const string MsProfOffset = "MsProfOffset";
    public const string MsProfFullByteCount = "MsProfFullByteCount";
    public const string MsProfPointCount = "MsProfPointCount";
    public const string MsProfNzPointCount = "MsProfNzPointCount";
    public const string MsProfSpecFmtId = "MsProfSpecFmtId";
    public const string LastNonzeroMsBin = "LastNonzeroMsBin";
    public const string TfsBasePeakAbund = "TfsBasePeakAbund";
    /// <summary>
    /// Provided for backwards compatability.
    /// </summary>
    public const string TfsBasePeakAbund_Pre = "TmsBasePeakAbund";
    /// <summary>
    /// The Tfs names and the Tms-spelled _Pre strings are distinct, so a lookup by one spelling
    /// will not find a column stored under the other.
    /// </summary>
    public const string TfsBasePeakMz = "TfsBasePeakMz";
    /// <summary>
    /// Provided for backwards compatability.
    /// </summary>
    public const string TfsBasePeakMz_Pre = "TmsBasePeakMz";
    /// <summary>
    /// TotalYValue has no same-named MsScanHdrField member.
    /// </summary>
    public const string TotalYValue = "TotalYValue";
  }
}
