using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// A peak: its center and full width at half maximum.
  /// </summary>
  public interface ILwPeak : ICloneable
  {
    double CenterX
    {
      get;
      set;
    }

    double Fwhm
    {
      get;
      set;
    }

    /// <summary>
    /// Returns whether the attribute of the peak is set.
    /// </summary>
    bool HasValue( LwPeakAttribute attribute );
  }

  /// <summary>
  /// A peak that adds resolution, start and end point.
  /// </summary>
  public interface ILwDsPeak : ILwPeak
  {
    double Resolution
    {
      get;
    }

    double StartX
    {
      get;
      set;
    }

    double EndX
    {
      get;
      set;
    }

    new ILwDsPeak Clone();
  }

  /// <summary>
  /// A list of peaks.
  /// </summary>
  public interface ILwPeakList
  {
  }

  /// <summary>
  /// A list of ILwDsPeak.
  /// </summary>
  public interface ILwDsPeakList : ILwPeakList, IList<ILwDsPeak>, ICloneable
  {
    new ILwDsPeakList Clone();
  }
}
