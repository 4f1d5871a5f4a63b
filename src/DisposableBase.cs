using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Base class of disposable objects: Dispose() runs Cleanup(), which derived classes override.
  /// </summary>
  public abstract class DisposableBase : IDisposable
  {
    public void Dispose()
    {
      Cleanup();
    }

    /// <summary>
    /// Releases the resources held by the object.
    /// </summary>
    protected virtual void Cleanup()
    {
    }
  }
}
