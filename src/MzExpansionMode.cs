/*
 * Lists three m/z expansion modes, numbered implicitly from 0 to 2, each tagged with a
 * display-text resource key. ComVisible(false) hides the enum from COM clients.
 */
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  [ComVisible( false )]
  public enum MzExpansionMode
  {
    [DisplayTextResourceAttribute( "MzExpansionMode_SymmetricMz" )]
    SymmetricMz,
    [DisplayTextResourceAttribute( "MzExpansionMode_SymmetricPpm" )]
    SymmetricPpm,
    [DisplayTextResourceAttribute( "MzExpansionMode_AsymmetricMz" )]
    AsymmetricMz
  }
}
