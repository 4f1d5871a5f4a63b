/*
 * Defines the value sets shared across the data-analysis model: measurement type, storage schemes,
 * ionization, polarity, MS level, sample categories, peak attributes and flags, and the fields of
 * a scan header record. Many enums carry a COM Guid with ComVisible(true) so COM clients see them
 * under fixed GUIDs, and many carry DisplayTextResource keys that a display layer can resolve
 * through the named Properties.Resources table. Four enums are [Flags] bit sets whose members
 * combine with bitwise OR. The rest are plain value lists, and several of them rely on implicit
 * numbering, so reordering or inserting members changes their numbers.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// The measurement type of a method.
  /// </summary>
  [Guid( "AE81D678-36C6-46e1-A3CE-D3774CCB261E" )]
  [ComVisible( true )]
  public enum MeasurementType
  {
    /// <summary>
    /// Unknown is 0, so a default-initialized MeasurementType field reads as Unknown.
    /// </summary>
    Unknown = 0,
    Infusion = 1,
    Chromatographic = 2
  }

  /// <summary>
  /// Storage format of spectrum data.
  /// </summary>
  [Guid( "015A5525-1875-42d0-AEE8-C235402C0D87" )]
  [ComVisible( true )]
  public enum PointValueStorageScheme
  {
    /// <summary>
    /// Values are explicit from 0 to 3, and Unspecified is the default(PointValueStorageScheme)
    /// value.
    /// </summary>
    Unspecified = 0,
    Mixed = 1,
    Series = 2,
    StartAndDelta = 3,
  }

  /// <summary>
  /// The types of measurement data stored in a data file.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  [Guid( "D2F49EDC-F354-42a0-968B-1FE08CF805EC" )]
  [ComVisible( true )]
  public enum MSStorageMode
  {
    /// <summary>
    /// Members here are numbered implicitly: Unspecified 0, Mixed 1, ProfileSpectrum 2,
    /// PeakDetectedSpectrum 3. Inserting a member before the end renumbers every member after it.
    /// </summary>
    [DisplayTextResourceAttribute( "" )]
    Unspecified,
    [DisplayTextResourceAttribute( "" )]
    Mixed,
    [DisplayTextResourceAttribute( "MSStorageMode_ProfileSpectrum" )]
    ProfileSpectrum, //Profile spectrum
    [DisplayTextResourceAttribute( "MSStorageMode_PeakDetectedSpectrum" )]
    PeakDetectedSpectrum, //Peak-detected (centroided) spectrum
  }

  /// <summary>
  /// Mixed takes bit 0, EI through NanoEsi take bits 1 to 7, bit 8 is skipped, and MsChip, ICP and
  /// JetStream take bits 9 to 11. A combined value such as Esi | JetStream is 64 + 2048 = 2112.
  /// Unspecified is 0, so HasFlag(Unspecified) is true for every value.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  [Guid( "0E90566E-BEBB-4528-9FDB-22CCA9B7D85E" )]
  [ComVisible( true )]
  [Flags]
  public enum IonizationMode
  {
    [DisplayTextResourceAttribute( "IonizationMode_Unspecified" )]
    Unspecified = 0,
    [DisplayTextResourceAttribute( "IonizationMode_Mixed" )]
    Mixed = 1,
    [DisplayTextResourceAttribute( "IonizationMode_EI" )]
    EI = 1 << 1,
    [DisplayTextResourceAttribute( "IonizationMode_CI" )]
    CI = 1 << 2,
    [DisplayTextResourceAttribute( "IonizationMode_Maldi" )]
    Maldi = 1 << 3,
    [DisplayTextResourceAttribute( "IonizationMode_Appi" )]
    Appi = 1 << 4,
    [DisplayTextResourceAttribute( "IonizationMode_Apci" )]
    Apci = 1 << 5,
    [DisplayTextResourceAttribute( "IonizationMode_Esi" )]
    Esi = 1 << 6,
    [DisplayTextResourceAttribute( "IonizationMode_NanoEsi" )]
    NanoEsi = 1 << 7,
    [DisplayTextResourceAttribute( "IonizationMode_MsChip" )]
    MsChip = 1 << 9,
    [DisplayTextResourceAttribute( "IonizationMode_ICP" )]
    ICP = 1 << 10,
    [DisplayTextResourceAttribute( "IonizationMode_JetStream" )]
    JetStream = 1 << 11
  }

  /// <summary>
  /// Ion polarity.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  [Guid( "7A3DE1EA-E589-4212-B7E6-C146EBEC9D02" )]
  [ComVisible( true )]
  public enum IonPolarity
  {
    /// <summary>
    /// Implicit numbering makes Positive 0, so default(IonPolarity) is Positive rather than
    /// Unassigned (2). Negative is 1 and Mixed is 3.
    /// </summary>
    [DisplayTextResourceAttribute( "IonPolarity_Positive" )]
    Positive,
    [DisplayTextResourceAttribute( "IonPolarity_Negative" )]
    Negative,
    [DisplayTextResourceAttribute( "IonPolarity_Unassigned" )]
    Unassigned,
    [DisplayTextResourceAttribute( "IonPolarity_Mixed" )]
    Mixed
  }

  /// <summary>
  /// A bit set of sample parameter groups, with bits 3 to 7 left unused between CompoundParams and
  /// MassParams.
  /// </summary>
  [Guid( "9027B38C-124E-45b4-BEB8-79443430275E" )]
  [ComVisible( true )]
  [Flags]
  public enum SampleCategory
  {
    Unspecified = 0,
    /// <summary>
    /// All can name later members because enum members may reference each other in any order. It
    /// evaluates to 1 + 2 + 4 + 256 + 512 + 1024 = 1799.
    /// </summary>
    All = General | OptimizationParams | CompoundParams | MassParams | CustomParams | UserParams,
    General = 1 << 0,
    OptimizationParams = 1 << 1,
    CompoundParams = 1 << 2,
    MassParams = 1 << 8,
    CustomParams = 1 << 9,
    UserParams = 1 << 10,
  }

  /// <summary>
  /// Members are numbered implicitly in alphabetical order from ApexY = 0 to Z = 23, so adding a
  /// member anywhere but the end shifts the value of every member after it. The resource keys use
  /// the LwPeakAttributes_ prefix.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  public enum LwPeakAttribute
  {
    [DisplayTextResourceAttribute( "LwPeakAttributes_ApexY" )]
    ApexY,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Area" )]
    Area,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Base1EndX" )]
    Base1EndX,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Base1StartX" )]
    Base1StartX,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Base2EndX" )]
    Base2EndX,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Base2StartX" )]
    Base2StartX,
    [DisplayTextResourceAttribute( "LwPeakAttributes_BaseEndFlag" )]
    BaseEndFlag,
    [DisplayTextResourceAttribute( "LwPeakAttributes_BaseEndY" )]
    BaseEndY,
    [DisplayTextResourceAttribute( "LwPeakAttributes_BaseStartFlag" )]
    BaseStartFlag, //Flag to indicate the method used to determine base start. 0 = not computed, >0 means computed.
    [DisplayTextResourceAttribute( "LwPeakAttributes_BaseStartY" )]
    BaseStartY,
    [DisplayTextResourceAttribute( "LwPeakAttributes_CenterX" )]
    CenterX,
    [DisplayTextResourceAttribute( "LwPeakAttributes_ClusterId" )]
    ClusterId,
    [DisplayTextResourceAttribute( "LwPeakAttributes_EndIndex" )]
    EndIndex,
    [DisplayTextResourceAttribute( "LwPeakAttributes_EndX" )]
    EndX,
    [DisplayTextResourceAttribute( "LwPeakAttributes_EndY" )]
    EndY,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Fwhm" )]
    Fwhm,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Height" )]
    Height,
    [DisplayTextResourceAttribute( "LwPeakAttributes_IonSpecies" )]
    IonSpecies,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Resolution" )]
    Resolution,
    [DisplayTextResourceAttribute( "LwPeakAttributes_StartIndex" )]
    StartIndex,
    [DisplayTextResourceAttribute( "LwPeakAttributes_StartX" )]
    StartX,
    [DisplayTextResourceAttribute( "LwPeakAttributes_StartY" )]
    StartY,
    [DisplayTextResourceAttribute( "LwPeakAttributes_WarningFlag" )]
    WarningFlag,
    [DisplayTextResourceAttribute( "LwPeakAttributes_Z" )]
    Z
  }

  /// <summary>
  /// A peak that is both saturated and manually set holds Saturated | Manual = 3, and NoFlags (0)
  /// means neither bit is set.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  [Flags]
  public enum LwPeakWarning
  {
    [DisplayTextResourceAttribute( "LwPeakWarning_NoFlags" )]
    NoFlags = 0,
    [DisplayTextResourceAttribute( "LwPeakWarning_Saturated" )]
    Saturated = 0x0001,
    [DisplayTextResourceAttribute( "LwPeakWarning_Manual" )]
    Manual = 0x0002
  }

  /// <summary>
  /// Bits describing a peak end combine freely, for example Valley | ForcedPeak = 0x04 + 0x10 =
  /// 0x14 (20).
  /// </summary>
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  [Flags]
  public enum LwPeakEndFlags
  {
    [DisplayTextResourceAttribute( "LwPeakEndFlags_NoFlags" )]
    NoFlags = 0,
    [DisplayTextResourceAttribute( "LwPeakEndFlags_Baseline" )]
    Baseline = 0x0001,
    [DisplayTextResourceAttribute( "LwPeakEndFlags_Penetration" )]
    Penetration = 0x0002,
    [DisplayTextResourceAttribute( "LwPeakEndFlags_Valley" )]
    Valley = 0x0004,
    [DisplayTextResourceAttribute( "LwPeakEndFlags_Horizontal" )]
    Horizontal = 0x0008,
    [DisplayTextResourceAttribute( "LwPeakEndFlags_ForcedPeak" )]
    ForcedPeak = 0x0010,
    [DisplayTextResourceAttribute( "LwPeakEndFlags_ManualPeak" )]
    ManualPeak = 0x0020
  }

  /// <summary>
  /// Levels of MS analysis order.
  /// </summary>
  [Guid( "99D46C43-5FA6-4cae-BE8D-CD37E4323D65" )]
  [ComVisible( true )]
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  public enum MSLevel
  {
    /// <summary>
    /// All is 0, so a default-initialized MSLevel means all levels. MS is 1 and MSMS is 2.
    /// </summary>
    [DisplayTextResourceAttribute( "MSLevel_All" )]
    All = 0, //MSLevel_All
    [DisplayTextResourceAttribute( "MSLevel_MS" )]
    MS = 1, //MSLevel_MS
    [DisplayTextResourceAttribute( "MSLevel_MSMS" )]
    MSMS = 2, //MSLevel_MSMS
  }

  /// <summary>
  /// Lists the fields of a scan header and carries no Flags, Guid or display-text attributes. Only
  /// Unknown has an explicit value, so ScanRecordStart is 1, SpectrumParamsStart 2, DdParamsStart
  /// 3, XSpecificStart 4 and ActualsOffset 5, and each later member is one higher. Inserting a
  /// member renumbers all that follow.
  /// </summary>
  public enum MsScanHdrField
  {
    /// <summary>Not to be used in actual content.</summary>
    Unknown = 0,
    ScanRecordStart,
    SpectrumParamsStart,
    DdParamsStart,
    XSpecificStart,

    ActualsOffset,
    AbundanceLimit,
    BasePeakMz,
    BasePeakValue,
    // Internal use. Don't add BaseAbund, BaseMsBin to any FieldList in the Data Read or Write API (Agilent.MassSpectrometry.DA_FileIO.dll).
    // This information gets used in the Read and Write API assemblies, but they are not part of the Data Model.
    BaseAbund,
    BaseMsBin,
    ByteCount,
    ChargeState,
    CollisionEnergy,
    CompensationField,
    ChromScaleFactor,
    CycleNumber,
    DdScanId1,
    DdScanId2,
    DdScanId3,
    DDMzOfInterest,
    DefaultCalId,
    DetectorGain,
    DispersionField,
    DriftBin,
    DwellTime,
    FirstNonzeroMsBin,
    FragmentationMode,
    Fragmentor,
    FrameId,
    IonMode,
    IonPolarity,
    IsCollisionEnergyDynamic,
    IsFragmentorDynamic,
    LastNonzeroMsBin,
    MaxX,
    MaxY,
    MassCalOffset,
    MeasuredMassRangeMin,
    MeasuredMassRangeMax,
    MeasuredNoise,
    MinX,
    MinY,
    MsLevel,
    MzOfInterest,
    MsPeakByteCount,
    MsPeakOffset,
    MsPeakPointCount,
    MsPeakSpecFmtId,
    MsPeakMaxX,
    MsPeakMinX,
    MsProfByteCount,
    MsProfOffset,
    MsProfPointCount,
    MsProfNzPointCount,
    MsProfFullByteCount,
    MsProfSpecFmtId,
    MzIsolationWidth,
    NumActualsPerScan,
    OneDataRangeDeltaYOffset,
    Padding,
    PointCount,
    QuadDetectorGain,
    QuadEMV,
    ScanId,
    ScanMethodNumber,
    ScanTime,
    ScanType,
    SpectrumFormatID,
    SpectrumOffset,
    Status,
    Threshold,
    Tic,
    TimeSegmentId,
    TfsBasePeakAbund,
    TfsBasePeakMz,
    UncompressedByteCount,
    XSamplingPeriod,
    XSpecificOffset,
    XSpecificByteCount,
    /// <summary>
    /// These Unknown members name fields by primitive type only: byte, short, int, long, float and
    /// double.
    /// </summary>
    UnknownByte,
    UnknownShort,
    UnknownInt,
    UnknownLong,
    UnknownFloat,
    UnknownDouble,
  }
}
