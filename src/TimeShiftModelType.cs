namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Backed by a byte, so every value must fit in 0 to 255.
    /// </summary>
    public enum TimeShiftModelType : byte
    {
        //WARNING!! Keep synchronized with the type of the same name in the MIDAC.idl
        //          Ask the same question in MID-AC's mtstructure.h

        Unspecified = 0,
        LegendrePolynomial = 1,
        CapillaryElectrophoresisSpecific = 2
    }
}
