/*
 * Carries a progress stage and percent complete; the constructor sets both, and private setters
 * keep them unchanged afterwards.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Arguments of a progress notification (see ProgressEventHandler).
  /// </summary>
  public class ProgressEventArgs : EventArgs
  {
    public ProgressEventArgs( ProgressStage stage, double percentComplete )
    {
      ProgressStage = stage;
      PercentComplete = percentComplete;
    }

    public ProgressStage ProgressStage
    {
      get;
      private set;
    }

    public double PercentComplete
    {
      get;
      private set;
    }
  }
}
