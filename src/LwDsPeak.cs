/*
 * Extends the base peak with start and end X positions and a resolution derived from its width and
 * center, exposed only through explicit ILwDsPeak members. Both clone paths go through VClone,
 * which copies through the copy constructor, so either one yields an LwDsPeak.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
  {
  /// <summary>
  ///   Practical implementation of a peak that adds resolution and interfaces
  ///   that reveal start and end point.
  /// </summary>
  /// <seealso cref="ILwDsPeak"/>
  public class LwDsPeak : LwPeak, ILwDsPeak
    {
    public LwDsPeak()
      {
      // Start and end begin as NaN, so VHasValue reports them absent until they are set through
      // the interface.
      m_startX = Double.NaN;
      m_endX   = Double.NaN;
      }

    public LwDsPeak (LwDsPeak src)
      : base (src)
      {
      m_endX   = src.m_endX;
      m_startX = src.m_startX;
      }

    protected override  /* ILwPeak */ Object VClone()
      {
      return new LwDsPeak (this);
      }

    protected override  /* ILwPeak */ bool VHasValue (LwPeakAttribute attribute)
      {
      switch (attribute)
        {
        case LwPeakAttribute.Resolution:
          // Resolution is computed, so it counts as present only when both of its inputs are.
          return base.VHasValue (LwPeakAttribute.Fwhm) && base.VHasValue (LwPeakAttribute.CenterX);

        case LwPeakAttribute.StartX:
          return !IsNVD (m_startX);

        case LwPeakAttribute.EndX:
          return !IsNVD (m_endX);

        default:
          return base.VHasValue (attribute);
        }
      }

    private double m_startX;
    private double m_endX;

    double ILwDsPeak.Resolution
      {
      get
        {
        double fwhm = ((ILwPeak)this).Fwhm;
        double ctr  = ((ILwPeak)this).CenterX;
        // Example: CenterX 500 and Fwhm 0.25 give 2000, while a zero width returns 0 instead of
        // dividing.
        if (fwhm != 0)
          return ctr / fwhm;
        else
          return 0.0;
        }
      }

    double ILwDsPeak.EndX
      {
      get { return m_endX; }
      set { m_endX = value; }
      }

    double ILwDsPeak.StartX
      {
      get { return m_startX; }
      set { m_startX = value; }
      }

    ILwDsPeak ILwDsPeak.Clone()
      {
      return VClone() as ILwDsPeak;
      }


    #region ICloneable Members

    Object ICloneable.Clone()
      {
      return VClone();
      }

    #endregion

    }
  }
