namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Used to specify the filter algorithm that should be applied to smooth chromatograms.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SmoothingFunctionType
    {
        /// <summary>
        /// Gaussian is explicitly 0 and so the default. The SG entries take 1 and 2 implicitly, so
        /// add new members only at the end.
        /// </summary>
        [DisplayTextResourceAttribute("SmoothingFunctionType_Gaussian")]
        Gaussian = 0,

        [DisplayTextResourceAttribute("SmoothingFunctionType_QuadraticCubicSG")]
        QuadraticCubicSG,

        [DisplayTextResourceAttribute("SmoothingFunctionType_QuarticQuinticSG")]
        QuarticQuinticSG
    }

}
