/*
 * Peak list typed to ILwDsPeak items, where both explicit Clone methods delegate to VClone, which
 * builds a new list from this one through the copy constructor.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
  {
  public class LwDsPeakList : LwPeakList<ILwDsPeak>, ILwDsPeakList
    {
    public LwDsPeakList()
      { }

    public LwDsPeakList (ILwDsPeakList src)
      : base (src)
      { }

    protected override ILwPeakList VClone()
      {
      return new LwDsPeakList(this);
      }

    ILwDsPeakList ILwDsPeakList.Clone()
      {
      return VClone() as ILwDsPeakList;
      }


    #region ICloneable Members

    Object ICloneable.Clone()
      {
      return VClone();
      }

    #endregion
    }
  }
