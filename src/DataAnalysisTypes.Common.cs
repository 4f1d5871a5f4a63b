namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Indicates which types of data you want to save.</summary>
    [System.Flags, System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("F3AD6455-A0C8-4912-BF37-7679BAF3BAFC")]
    public enum StoredDataType
    {
        /// <summary>Not specified - an invalid type. </summary>
        Unspecified = 0,
        /// <summary>Chromatogram data (retention time vs. response data).</summary>
        Chromatograms = 1,
        /// <summary>Instrument curve objects, including timesegment, event sequence, bubble cleanup (pick heights), and timing tables, etc.</summary>
        InstrumentCurves = 2,
        /// <summary>Spectra and spectrum time segment data</summary>
        Spectra = 4,
        /// <summary>Mass spectra and mass spectrum time segment data</summary>
        MassSpectra = 8, // only applicable to Full scan & MSD - no UV or TOF
        /// <summary>Save all types of known data. This includes chromatograms, instrument curves, spectra and mass spectra.</summary>
        All = 1 | 2 | 4 | 8
    }
}
