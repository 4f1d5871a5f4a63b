namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region Enums

    /// <summary>The type of text to use</summary>
    public enum StringType
    {
        /// <summary>uses the DisplayName (typically uses sentence case)</summary>
        DisplayName,

        /// <summary>uses the Abbreviation (typically shortened)</summary>
        Abbreviation,

        /// <summary>uses the Description (typically a complete sentence or paragraph)</summary>
        Description
    }

    /// <summary>
    /// How to modify the case of the text.</summary>
    public enum StringCasing
    {
        /// <summary>all characters are lower case letters</summary>
        LowerCase,

        /// <summary>use sentence case: the first letter upper case, the rest lower case</summary>
        SentenceCase,

        /// <summary>use title case: the first letter of each word is upper case</summary>
        TitleCase
    }

    #endregion Enums
}
