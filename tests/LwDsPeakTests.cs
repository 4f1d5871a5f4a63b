using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests
{
  public class LwDsPeakTests
  {
    private static ILwDsPeak Peak( double centerX, double fwhm, double startX, double endX )
    {
      ILwDsPeak peak = new LwDsPeak();
      peak.CenterX = centerX;
      peak.Fwhm = fwhm;
      peak.StartX = startX;
      peak.EndX = endX;
      return peak;
    }

    [Fact]
    public void PeakHoldsItsValuesAndClonesApart()
    {
      ILwDsPeak peak = Peak( 500, 0.05, 499.9, 500.1 );

      Assert.Equal( 10000, peak.Resolution, 6 );
      Assert.Equal( 499.9, peak.StartX );
      Assert.Equal( 500.1, peak.EndX );

      ILwDsPeak clone = peak.Clone();
      Assert.IsType<LwDsPeak>( clone );
      Assert.IsType<LwDsPeak>( ( (ICloneable)peak ).Clone() );
      Assert.Equal( 500, clone.CenterX );
      Assert.Equal( 0.05, clone.Fwhm );
      Assert.Equal( 499.9, clone.StartX );
      Assert.Equal( 500.1, clone.EndX );
      clone.CenterX = 600;
      clone.EndX = 600.1;
      Assert.Equal( 500, peak.CenterX );
      Assert.Equal( 500.1, peak.EndX );
    }

    [Fact]
    public void HasValueTellsWhichAttributesAreSet()
    {
      ILwDsPeak peak = new LwDsPeak();
      LwPeakAttribute[] attributes = { LwPeakAttribute.StartX, LwPeakAttribute.EndX, LwPeakAttribute.CenterX, LwPeakAttribute.Fwhm, LwPeakAttribute.Resolution };
      foreach (LwPeakAttribute attribute in attributes)
        Assert.False( peak.HasValue( attribute ) );

      peak.CenterX = 500;
      Assert.True( peak.HasValue( LwPeakAttribute.CenterX ) );
      Assert.False( peak.HasValue( LwPeakAttribute.Resolution ) );

      peak = Peak( 500, 0.05, 499.9, 500.1 );
      foreach (LwPeakAttribute attribute in attributes)
        Assert.True( peak.HasValue( attribute ) );
      Assert.False( peak.HasValue( LwPeakAttribute.Area ) );
    }

    [Fact]
    public void ResolutionIsZeroForZeroFwhm()
    {
      Assert.Equal( 0, Peak( 500, 0, 499.9, 500.1 ).Resolution );
    }

    [Fact]
    public void PeakListCopiesAndClonesHoldCopiesOfThePeaks()
    {
      var list = new LwDsPeakList();
      list.Add( Peak( 100, 0.1, 99.9, 100.1 ) );
      list.Add( Peak( 200, 0.2, 199.8, 200.2 ) );

      var copy = new LwDsPeakList( list );
      ILwDsPeakList clone = ( (ILwDsPeakList)list ).Clone();
      Assert.IsType<LwDsPeakList>( clone );
      Assert.IsType<LwDsPeakList>( ( (ICloneable)list ).Clone() );

      foreach (ILwDsPeakList other in new ILwDsPeakList[] { copy, clone })
      {
        Assert.Equal( 2, other.Count );
        int i = 0;
        foreach (ILwDsPeak peak in other)
        {
          Assert.NotSame( list[i], peak );
          Assert.Equal( list[i].CenterX, peak.CenterX );
          Assert.Equal( list[i].Fwhm, peak.Fwhm );
          Assert.Equal( list[i].StartX, peak.StartX );
          Assert.Equal( list[i].EndX, peak.EndX );
          ++i;
        }
        other[0].CenterX = 150;
      }
      Assert.Equal( 100, list[0].CenterX );
    }
  }
}
