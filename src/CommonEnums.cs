using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Values are explicit because this enum is visible to COM, where callers see the numbers. Keep
  /// existing numbers when adding members.
  /// </summary>
  [Guid( "03E0B65C-38AF-49EA-B2A7-EEE45612E803" )]
  [ComVisible( true )]
  [DisplayTextResourceAssemblyAttribute( "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources" )]
  public enum IonDetectorGain
  {
    [DisplayTextResourceAttribute( "IonDetectorGain_Unspecified" )]
    Unspecified = 0,
    [DisplayTextResourceAttribute( "IonDetectorGain_LowGain" )]
    LowGain = 1,
    [DisplayTextResourceAttribute( "IonDetectorGain_HighGain" )]
    HighGain = 2,
    [DisplayTextResourceAttribute( "IonDetectorGain_StitchedGain" )]
    StitchedGain = 3,
    /// <summary>
    /// Mixed sits apart at 999, so new single gain values can follow StitchedGain without colliding
    /// with it.
    /// </summary>
    [DisplayTextResourceAttribute( "IonDetectorGain_Mixed" )]
    Mixed = 999,
  }

  /// <summary>
  /// Handler for progress notifications.
  /// </summary>
  public delegate void ProgressEventHandler( object sender, ProgressEventArgs args );

  /// <summary>
  /// This denotes how much progress is currently going on.
  /// </summary>
  public enum ProgressStage
  {
    /// <summary>
    /// This means that the task is just starting and thus the percentComplete presented will well be zero.
    /// </summary>
    Starting = 0,
    /// <summary>
    /// This means that some progress is going on and thus the percentComplete presented will well be between zero and a hundred non inclusive.
    /// </summary>
    Progressing = 1,
    /// <summary>
    /// This means that the task is just finishing and thus the percentComplete presented will well be hundred.
    /// </summary>
    Finished = 2
  }
}
