using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.DataAnalysis;

#region Common enum types which turned into COM types after migrating to MIDAC

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The specification type might describe an absolute uncertainty, or it could be
    /// expressed in terms of an uncertainty that is proportional to the magnitude of the
    /// target value of the calibrant.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum UncertaintyType
    {
        /// <summary>Absolute unit (e.g., the uncertainty might be expressed in m/z)</summary>
        [DisplayTextResourceAttribute("UncertaintyType_Absolute")]
        Absolute = 0,

        /// <summary>
        /// Parts Per Million. The uncertainty is given in ppm, so the actual uncertainty
        /// varies with the target value.
        /// </summary>
        [DisplayTextResourceAttribute("UncertaintyType_PartsPerMillion")]
        PartsPerMillion = 1
    }

    #region Mass Spec data scan definition type

    // WARNING! This type existed in MIDAC as the CompoundDatabaseMassSpecDataDefinitionType and
    // must have exactly the same values as CommonChemLib. The contents of this
    // type flows from CommonChemLib into Midac.dll.

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("A50A05EA-5BF9-4a38-B29D-AB0FD25B1B85")]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SpecType
    {
        [DisplayTextResourceAttribute("SpecType_Unspecified")]
        Unspecified = 0,

        [DisplayTextResourceAttribute("SpecType_UVSpectrum")]
        UVSpectrum = 1,

        [DisplayTextResourceAttribute("SpecType_MassSpectrum")]
        MassSpectrum = 2,

        [DisplayTextResourceAttribute("SpecType_TofMassSpectrum")]
        TofMassSpectrum = 3,

        [DisplayTextResourceAttribute("SpecType_MassAndUVSpectra")]
        MassAndUVSpectra = 4,

        [DisplayTextResourceAttribute("SpecType_DeconvolutedMassSpectrum")]
        DeconvolutedMassSpectrum = 5,

        [DisplayTextResourceAttribute("SpecType_MFEMassSpectrum")]
        MFEMassSpectrum = 6,

        [DisplayTextResourceAttribute("SpecType_AMDISDeconvSpectrum")]
        AMDISDeconvSpectrum = 7,

        [DisplayTextResourceAttribute("SpecType_FindByFormulaMassSpectrum")]
        FindByFormulaMassSpectrum = 8,

        [DisplayTextResourceAttribute("SpecType_LibraryMassSpectrum")]
        LibraryMassSpectrum = 9,

        [DisplayTextResourceAttribute("SpecType_AllIonsQualifiedIonMassSpectrum")]
        AllIonsQualifiedIonMassSpectrum = 10
    }

    #endregion

    #region Separation Techniques type

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("FA49A30C-6AD5-4b54-AA02-9F86E64F8EB0")]
    public enum SeparationTechnique
    {
        Unspecified = 0,
        None,
        GC,
        LC,
        CE
    }

    #endregion
}

namespace Agilent.MassSpectrometry.MIDAC
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("90EECDE9-A34A-4698-8EB4-64E021C8F817")]
    [System.Flags()]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FragmentationOpMode
    {
        [DisplayTextResourceAttribute("FragmentationOpMode_Unspecified")]
        Unspecified = 0,

        [DisplayTextResourceAttribute("FragmentationOpMode_None")]
        None = 1,

        [DisplayTextResourceAttribute("FragmentationOpMode_Selective")]
        Selective = 2,

        [DisplayTextResourceAttribute("FragmentationOpMode_NonSelective")]
        NonSelective = 4,

        /// <summary>e.g. for APCI</summary>
        [DisplayTextResourceAttribute("FragmentationOpMode_HiLowFrag")]
        HiLoFrag = 8
    }

    /// <summary>USed to define the level of fragmentation corresponding to a specific spectrum number, or scan record.</summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.Guid("19061FCF-8466-401F-83E4-E113838E34B9")]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FragmentationClass
    {
        [DisplayTextResourceAttribute("FragmentationClass_Unspecified")]
        Unspecified = 0,

        /// <summary>MS1 (precursor) scans</summary>
        [DisplayTextResourceAttribute("FragmentationClass_LowEnergy")]
        LowEnergy = 1,

        /// <summary>MS2 (fragment) scans</summary>
        [DisplayTextResourceAttribute("FragmentationClass_HighEnergy")]
        HighEnergy = 2,

        [DisplayTextResourceAttribute("FragmentationClass_Mixed")]
        Mixed = 999
    }
}
#endregion

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Provides a way to specify the calibration technique (internal reference,
    /// external reference, etc.)
    /// </summary>
    /// <remarks>
    /// Not all acquisitions of mass spectral data are calibrated the same
    /// way. Some instruments don't even maintain mass accuracy as a performance
    /// specification--don't commit these sins in an instrument if you are willing
    /// to write software with this part of the interface. Others use an
    /// external reference, in which a solution with known compounds is introduced
    /// into the instrument and the m/z scale derived from those compounds is
    /// applied globally to the full acquisition. (Presumably, the regression
    /// against m/z has been tuned so that you can achieve the required mass accuracy
    /// over the full range of m/z's that you need to report.) In other cases, an
    /// internal reference is also used, in which a few compounds of known m/z are
    /// introduced into the system with the sample. In cases where this is done, the
    /// mass scale can be further refined by using these reference peaks.
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("6DE55ACF-56E2-439c-BCDD-0FD421D296F6")]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TofCalibrationTechnique
    {
        //WARNING!!	Keep synchronized with the type of the same name in the MIDAC.idl
        //	Ask the same question in MID-AC's mtstructure.h

        [DisplayTextResourceAttribute("TofCalibrationTechnique_Unspecified")]
        Unspecified = 0,

        [DisplayTextResourceAttribute("TofCalibrationTechnique_Mixed")]
        Mixed = 1,

        [DisplayTextResourceAttribute("TofCalibrationTechnique_ExternalReference")]
        ExternalReference = 2,

        [DisplayTextResourceAttribute("TofCalibrationTechnique_InternalReference")]
        InternalReference = 3,
    }

    /// <summary>
    /// Provides a way to specify the calibration formula (traditional, 4-term, etc.)
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("D3E9632A-7DCB-4aac-BD7B-7D4576E5A525")]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum TofCalibrationFormula
    {
        //WARNING!!	Keep synchronized with the type of the same name in the MIDAC.idl
        //	Ask the same question in MID-AC's mtstructure.h

        [DisplayTextResourceAttribute("TofCalibrationFormula_Unspecified")]
        Unspecified = 0,

        [DisplayTextResourceAttribute("TofCalibrationFormula_Mixed")]
        Mixed = 1,

        [DisplayTextResourceAttribute("TofCalibrationFormula_Traditional")]
        Traditional = 2,

        [DisplayTextResourceAttribute("TofCalibrationFormula_FourTerm")]
        FourTerm = 3,

        [DisplayTextResourceAttribute("TofCalibrationFormula_Polynomial")]
        Polynomial = 4,
    }
}
