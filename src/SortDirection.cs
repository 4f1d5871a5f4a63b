/*
 * Declares the ascending and descending sort orders, each tagged with a display-text resource key.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Enumeration that specifies the sort order.</summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SortDirection
    {
        /// <summary>
        /// With no explicit values, Ascending is 0 and so the default of an uninitialized
        /// SortDirection.
        /// </summary>
        [DisplayTextResourceAttribute("SortDirection_Ascending")]
        Ascending,

        [DisplayTextResourceAttribute("SortDirection_Descending")]
        Descending
    }
}
