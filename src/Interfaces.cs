using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Dual interface exposed to COM. It inherits ICloneable, so implementers supply both object
  /// Clone() and the IRange Clone() below, one of them explicitly.
  /// </summary>
  [ComVisible( true )]
  [Guid( "869D8D23-687C-4dc6-83CA-EB05F24D193D" )]
  [InterfaceType( ComInterfaceType.InterfaceIsDual )]
  public interface IRange : IConsistency, ICloneable, IUnitsAndPrecision, IReadOnlyObject
  {
    double Start
    {
      get;
    }

    double End
    {
      get;
    }

    /// <summary>
    /// Returns whether the interval is empty. (The start and end are equal.)
    /// </summary>
    /// <returns>True if the range is empty.</returns>
    bool IsEmpty();

    /// <summary>
    /// Makes range empty. (The start and end are equal.)
    /// </summary>
    void SetEmpty();

    /// <summary>
    /// The abbreviated value of the range.
    /// </summary>
    /// <param name="withUnits">If true, also show units.</param>
    /// <param name="nValues">The number of values for the range, or N/A if the range is continuous.</param>
    /// <returns>The interval string.</returns>
    string ValueString( bool withUnits, out int nValues );

    /// <summary>
    /// The full value of the range.
    /// </summary>
    /// <param name="withUnits">If true, also show units.</param>
    /// <param name="nValues">The number of values for the range, or N/A if the range is continuous.</param>
    /// <returns>The full value string.</returns>
    string ExtendedValueString( bool withUnits, out int nValues );

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns>True if the current object is equal to the other parameter; otherwise, false.</returns>
    bool Equals( IRange other );

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    IRange Clone();

    /// <summary>
    /// Writes the range object values
    /// </summary>
    /// <param name="writer">A serializable vocabulary to which data are saved.</param>
    void WriteXml( XmlWriter writer );

    /// <summary>
    /// Determines whether a value lays with a range
    /// </summary>
    /// <param name="valToCheck">The value to check for within a range.</param>
    /// <returns>True if the value is within the range returned from range.Start() to range.End(), inclusive.</returns>
    bool IsValueWithinRange( double valToCheck );
  }

  /// <summary>
  /// Base interface for any expandable mass spec data vocabulary.
  /// All properties are read-only.
  /// </summary>
  public interface IReadOnlyObject
  {
    /// <summary>
    /// ReadOnly() is typed as IReadOnlyObject, so callers cast the result back to the type they
    /// need.
    /// </summary>
    bool IsReadOnly
    {
      get;
    }
    IReadOnlyObject ReadOnly();
  }

  /// <summary>
  /// Equals(IUnitsAndPrecision) is an overload, not an override of object.Equals, so code that
  /// calls object.Equals does not reach it.
  /// </summary>
  public interface IUnitsAndPrecision
  {
    DataValueType DataValueType
    {
      get;
      set;
    }

    DataUnit DataUnit
    {
      get;
      set;
    }

    DisplayPrecisionType PrecisionType
    {
      get;
      set;
    }

    long PrecisionDigits
    {
      get;
      set;
    }

    /// <summary>
    /// Copy another interface to the current interface
    /// </summary>
    /// <param name="source"> Interface to be copied.</param>
    void CopyFrom( IUnitsAndPrecision source );

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns>True if the current object is equal to the other parameter; otherwise, false.</returns>
    bool Equals( IUnitsAndPrecision other );
  }

  /// <summary>
  /// The two PointValueFmt overloads differ only by int or short. An int argument, including a
  /// plain literal, picks the index overload; a short variable picks the format id one.
  /// </summary>
  public interface IMsSpectrumFmt
  {
    short ID
    {
      get;
    }

    /// <summary>
    /// Semantic meaning of X values.
    /// </summary>
    XSamplingType XSamplingType
    {
      get;
    }

    /// <summary>
    /// Ignorable field that stores the number of values stored per point in the spectrum.
    /// </summary>
    int NumValuesPerPoint
    {
      get;
    }

    /// <summary>
    /// Semantic meaning of data.
    /// </summary>
    MSStorageMode MsStorageMode
    {
      get;
    }

    IMsValueFmt XValueFmt
    {
      get;
    }

    IMsValueFmt YValueFmt
    {
      get;
    }

    /// <summary>
    /// Indicator for what state of compression the stored y values are in.
    /// </summary>
    CompressionScheme CompressionScheme
    {
      get;
    }

    IMsValueFmt PointValueFmt( int fmtIdx );

    IMsValueFmt PointValueFmt( short pointFmtId );

#region "Support for Cloning"

    /// <summary>
    /// This interface does not extend ICloneable; cloning goes only through this typed member.
    /// </summary>
    IMsSpectrumFmt Clone();
#endregion

  }

  /// <summary>
  /// Specific formats for different data groups of the spectrum signal
  /// </summary>
  public interface IMsValueFmt
  {
    #region Properties

    short ID // Sequentially Id item
    {
      get;
    }

    /// <summary>
    /// Logical interpretation of the values e.g. Mass, MassError, Intensity...
    /// </summary>
    DataValueType DataValueType
    {
      get;
    }

    /// <summary>
    /// Label to be displayed with values
    /// </summary>
    string Label
    {
      get;
    }

    /// <summary>
    /// Scale value for values
    /// </summary>
    double ScaleFactor
    {
      get;
    }

    /// <summary>
    /// Data type for file persistance
    /// </summary>
    DataFileValueDataType FileValueDataType
    {
      get;
    }

    /// <summary>
    /// Uses PointValueStorageScheme, whose default value 0 is Unspecified.
    /// </summary>
    PointValueStorageScheme StorageScheme
    {
      get;
    }

    #endregion

    #region "Cloning support"

    IMsValueFmt Clone();
#endregion

  }

  /// <summary>
  /// Mathematically defined timeshift model ax^3 + bx^2 + cx + d where x = x1*x2 and x2 is the original time.
  /// </summary>
  public interface ITimeShiftModel
  {
    /// <returns>The new time after the shift. Returns New_Time - originalTime where the units are in minutes.</returns>
    double GetShift( double originalTime );

    ITimeShiftModelParameters ModelParameters
    {
      get;
    }
  }
  /// <summary>
  /// Coefficients is an IList, so a caller holding it can change the values in place.
  /// </summary>
  public interface ITimeShiftModelParameters
  {

    TimeShiftModelType ModelType
    {
      get;
      set;
    }

    IList<double> Coefficients
    {
      get;
      set;
    }

    /// <summary>
    /// Set modeled time range
    /// </summary>
    void SetModeledTimeRange( double min, double max );

    /// <summary>
    /// Returns the bounds through out parameters, in the same min, max order as
    /// SetModeledTimeRange.
    /// </summary>
    void GetModeledTimeRange( out double min, out double max );

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns>True if the current object is equal to the other parameter; otherwise, false.</returns>
    bool Equals( ITimeShiftModelParameters other );
  }

  /// <summary>
  /// Results come back through out parameters. The ref methods take the caller's array by ref, so
  /// the implementation may replace that array, not only its contents.
  /// </summary>
  public interface IXYMath
  {
    void AddStepped( double xStart1, double xStart2, double step, float[] yArray1, float[] yArray2, float defaultVal1, float defaultVal2, out double xStartSum, out float[] ySumArray );
    /// <summary>
    /// Same as the overload above plus a tolerance, placed between step and the y arrays.
    /// </summary>
    void AddStepped( double xStart1, double xStart2, double step, double tolerance, float[] yArray1, float[] yArray2, float defaultVal1, float defaultVal2, out double xStartSum, out float[] ySumArray );
    void AddSparseStepped( double[] xArray1, double[] xArray2, float[] yArray1, float[] yArray2, float defaultVal1, float defaultVal2, out double[] xSumArray, out float[] ySumArray );
    void AddY( float[] yArray1, float[] yArray2, out float[] ySumArray );
    /// <summary>
    /// Has a useFirstAsAnchor flag that the AddInterpolated overload at the end of this interface
    /// lacks.
    /// </summary>
    void AddInterpolated( double[] xAnchorArray, float[] yAnchorArray, double[] xNonAnchorArray, float[] yNonAnchorArray, double minAcqX, double maxAcqX, bool useFirstAsAnchor, out double[] xSumArray, out float[] ySumArray );
    void AddIrregular( double[] xArray1, float[] yArray1, double[] xArray2, float[] yArray2, double xUncertainty, UncertaintyType uncertaintyType, out double[] xSumArray, out float[] ySumArray );

    /// <summary>
    /// Unlike AddStepped, step comes after the two y arrays here, so positional arguments do not
    /// carry over between the two.
    /// </summary>
    void SubtractStepped( double xStart1, double xStart2, float[] yArray1, float[] yArray2, double step, float defaultVal1, float defaultVal2, out double xStartSubtract, out float[] ySubtractArray );

    void SubtractY( float[] yArray1, float[] yArray2, out float[] yDiffArray );

    void SubtractInterpolated( double[] xAnchorArray, float[] yAnchorArray, double[] xNonAnchorArray, float[] yNonAnchorArray, double minAcqX, double maxAcqX, bool useFirstAsAnchor, out double[] xDiffArray, out float[] yDiffArray );

    void SubtractIrregular( double[] xArray1, float[] yArray1, double[] xArray2, float[] yArray2, double xUncertainty, UncertaintyType uncertaintyType, out double[] xDiffArray, out float[] yDiffArray );

    void SubtractSparseStepped( double[] xArray1, double[] xArray2, float[] yArray1, float[] yArray2, float defaultVal1, float defaultVal2, out double[] xDiffArray, out float[] yDiffArray );

    void AddScalar( ref float[] yArray1, float scalar );
    void SubtractScalar( ref float[] yArray1, float scalar );
    void MultiplyByScalar( ref float[] yArray1, float scalar );
    void DivideByScalar( ref float[] yArray1, float scalar );

    /// <summary>
    /// Takes only an x array; a matching y array is not trimmed by this call.
    /// </summary>
    void Trim( ref double[] xArray1, double xmin, double xmax );

    void Threshold( ref float[] yArray1, float threshold );

    // The range of acceptable values for each instrument type is Q1:250-6000, TOF:3000-200000.
    double MinimumExpectedMsPointSpacing( DeviceType devType );
    double NaturalPointSpacing( double[] xArray, double minSpacingAllowed );

    /// <summary>
    /// Add points before first and after last in a profile spectrum.
    /// </summary>
    void AddBoundingPoints( ref double[] xArray, ref float[] yArray, double minPointSpacing, double minMeasured, double maxMeasured );

    /// <summary>
    /// Compute the peak-to-peak noise of the specified signals.
    /// </summary>
    /// <param name="yArray">Signals intensities.</param>
    /// <param name="span">Peak-to-peak noise (as a positive number) of the signal intensities.</param>
    /// <remarks>
    /// For the rms noise, use <see cref="RootMeanSquareNoise"/>.
    /// </remarks>
    void PeakToPeakNoise( float[] yArray, out float span );

    /// <summary>
    /// Compute the root-mean-square noise (standard error of the mean) of the specified signals.
    /// </summary>
    /// <param name="yArray">Signals intensities.</param>
    /// <param name="standardDeviation">Root-mean-square (standard error of the mean) of the signal intensities.</param>
    /// <remarks>
    /// For the peak-to-peak noise, use <see cref="PeakToPeakNoise"/>.
    /// </remarks>
    void RootMeanSquareNoise( float[] yArray, out float standardDeviation );

    /// <summary>
    /// Compute the drift-corrected peak-to-peak noise. In this case, peak-to-peak indicates that
    /// the span of the noise is computed, not that each output point is the maximum of positive
    /// and negative peak values, as is the case for most LCMS noise algorithms.
    /// The output y values correspond to the x values in the middle of the input x array.
    /// </summary>
    /// <param name="xArray">Abscissa intensities.</param>
    /// <param name="yArray">Signals intensities.</param>
    /// <param name="driftCorrectedSpan">Drift-corrected peak-to-peak noise.</param>
    void PeakToPeakDriftNoise( double[] xArray, float[] yArray, out float driftCorrectedSpan );

    /// <summary>
    /// Compute the interpolated y values of the non-anchor X array based on the anchor points array.
    /// Given anchor points: 
    /// [750, 0]
    /// [1000, 300]
    /// [2000, 800]
    /// [4000, 600],
    /// and nonanchorPoint 
    /// [1250, 20000] 
    /// the interpolation will be
    /// y = 300 + (20000-300)*((1250-1000)/(2000-1000)) = 5225
    /// </summary>
    void AddInterpolated( double[] xAnchorArray, float[] yAnchorArray, double[] xNonAnchorArray, float[] yNonAnchorArray, double minAcqX, double maxAcqX, out double[] xSumArray, out float[] ySumArray );
  }

  // Those algorithms that create a new set of points based on the desire point spacing
  public interface IXYMath2 : IXYMath
  {
    /// <summary>
    /// Add points before first and after last in a profile spectrum.
    /// </summary>
    void AddBoundingPoints( ref double[] xArray, ref float[] yArray, double minPointSpacing, double minMeasured, double maxMeasured, bool canAddAtEnd );
  }

  /// <summary>
  /// GaussianSmooth works on y values alone, with the window counted in points; SGSmooth also takes
  /// the x array.
  /// </summary>
  public interface IXYSmooth
  {
    #region Interface
    void GaussianSmooth( float[] yarray, int windowWidthInPoints, double FWHM, out float[] smoothArray );
    void SGSmooth( double[] xarray, float[] yarray, int windowWidthInPoints, int polynomialDegree, int orderOfDerivative, out float[] smoothArray );
    #endregion
  }

  /// <summary>
  /// Standard QR decomposition: the input matrix equals OrthogonalFactor times
  /// UpperTriangularFactor.
  /// </summary>
  public interface IQrDecomposition
  {
    #region Properties
    bool IsFullRank
    {
      get;
    }

    IMatrix UpperTriangularFactor
    {
      get;
    }

    IMatrix OrthogonalFactor
    {
      get;
    }
    #endregion

    #region Methods
    /// <summary>
    /// rhs must have as many rows as the decomposed matrix, as in any QR solve.
    /// </summary>
    IMatrix Solve( IMatrix rhs );
    #endregion
  }
}
