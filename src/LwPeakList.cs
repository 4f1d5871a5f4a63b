using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
  {
  /// <summary>
  ///   List of peaks; a list made from another holds copies of its peaks.
  /// </summary>
  public abstract class LwPeakList<T> : List<T>, ILwPeakList
    where T : ICloneable
    {
    protected LwPeakList()
      { }

    protected LwPeakList (IEnumerable<T> src)
      {
      foreach (T peak in src)
        Add ((T)peak.Clone());
      }

    protected abstract ILwPeakList VClone();
    }
  }
