/*
 * Holds a peak's center and full width at half maximum in two doubles, with NaN meaning unset. The
 * interface members are implemented explicitly and delegate to the protected virtual VHasValue and
 * VClone, so a derived class can change what is reported as set and what a clone holds.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
  {
  /// <summary>
  ///   Practical implementation of a peak that holds its center and FWHM.
  /// </summary>
  /// <seealso cref="ILwPeak"/>
  public class LwPeak : ILwPeak
    {
    public LwPeak()
      {
      // Starting both at NaN makes HasValue report false for each until a value is assigned.
      m_centerX = Double.NaN;
      m_fwhm    = Double.NaN;
      }

    public LwPeak (LwPeak src)
      {
      // Copies both fields, NaN included, so a clone keeps the same set and unset state.
      m_centerX = src.m_centerX;
      m_fwhm    = src.m_fwhm;
      }

    /// <summary>
    ///   Returns whether the value is unset (no valid data).
    /// </summary>
    protected static bool IsNVD (double value)
      {
      return Double.IsNaN (value);
      }

    protected virtual Object VClone()
      {
      return new LwPeak (this);
      }

    protected virtual bool VHasValue (LwPeakAttribute attribute)
      {
      switch (attribute)
        {
        case LwPeakAttribute.CenterX:
          return !IsNVD (m_centerX);

        case LwPeakAttribute.Fwhm:
          return !IsNVD (m_fwhm);

        // Any attribute besides CenterX and Fwhm is reported as not set in this class.
        default:
          return false;
        }
      }

    private double m_centerX;
    private double m_fwhm;

    double ILwPeak.CenterX
      {
      get { return m_centerX; }
      set { m_centerX = value; }
      }

    double ILwPeak.Fwhm
      {
      get { return m_fwhm; }
      set { m_fwhm = value; }
      }

    bool ILwPeak.HasValue (LwPeakAttribute attribute)
      {
      return VHasValue (attribute);
      }


    #region ICloneable Members

    /// <summary>
    /// Goes through VClone so an override in a derived class decides what the copy is.
    /// </summary>
    Object ICloneable.Clone()
      {
      return VClone();
      }

    #endregion

    }
  }
