/*
 * Evaluates a scaled Legendre polynomial of degree n at x, using closed forms for degrees 0 to 5
 * and, above that, a recursion on the two previous degrees.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
  {
  internal static class MathFunctions
    {

    public static double LegendrePolynomial (int n, double x)
      {
      // A negative degree or an x outside [-1, 1] throws, but a NaN x passes this check and yields
      // NaN.
      if (n<0 || x < -1 || x>1)
        {
        ApplicationException ex = new ApplicationException ("illegal argument");
        ex.Source = "Math.SpecialFunction";
        throw ex;
        }

      switch (n)
        {
        case 0:
          return 0.7071068;

        case 1:
          return 1.2247449*x;

        case 2:
          return 0.7905694*(3*x*x-1);

        case 3:
          return 0.9354143*x*(5*x*x-3);

        case 4:
          return 0.265165*(x*x*(35*x*x-30)+3);

        case 5:
          return 0.293151*x*(x*x*(63*x*x-70)+15);
        }

      double double_n = n;

      return Math.Sqrt(2*double_n+1)/double_n*
             (Math.Sqrt(2*double_n-1)*
                 x*LegendrePolynomial(n-1,x)-
                 ((double_n-1)/Math.Sqrt(2*double_n-3))*
                 LegendrePolynomial(n-2,x));
      }
    }
  }
