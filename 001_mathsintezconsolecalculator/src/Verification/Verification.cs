using math_sintez_console_calculator.Structures;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using math_sintez_console_calculator.IntPtrs;

namespace math_sintez_console_calculator.Verification
{
  /// <summary>
  /// Owns native criteria-check data, which is freed on both dispose and finalize.
  /// </summary>
  public class Verification : IDisposable
  {
    private VerificationResults m_pRes;

    private unsafe CCriteriaCheckData* m_pData;

    public unsafe Verification()
    {
      m_pData = (CCriteriaCheckData*)0;
      m_pRes = null;
    }

    ~Verification()
    {
      Dispose(false);
    }

    private unsafe void ReleaseOnDispose()
    {
      CCriteriaCheckData* ptr = m_pData;
      if (ptr != null)
      {
        CCriteriaCheckData* pTarget = ptr;
        Module1.air(pTarget);
        Module1.delete(pTarget);
      }
    }

    private unsafe void ReleaseOnFinalize()
    {
      CCriteriaCheckData* ptr = m_pData;
      if (ptr != null)
      {
        CCriteriaCheckData* pTarget = ptr;
        Module1.air(pTarget);
        Module1.delete(pTarget);
      }
    }

    /// <summary>
    /// Copies the X, Y and Z results, passing the same standard and value names to each. Any
    /// nonzero native used flag becomes true.
    /// </summary>
    private unsafe void GetCritRes(gcResCheckCrit gcCrit, CCriterionCheckResult* Crit, string stndName, string valueName)
    {
      gcCrit.dirX.FromNative(&Crit->dirX, stndName, valueName);
      gcCrit.dirY.FromNative(&Crit->dirY, stndName, valueName);
      gcCrit.dirZ.FromNative(&Crit->dirZ, stndName, valueName);
      int isUsed;
      if (Crit->used != 0)
      {
        isUsed = 1;
      }
      else
      {
        isUsed = 0;
      }
      gcCrit.used = (isUsed != 0);
    }

    /// <summary>
    /// Both branches free only native memory, so the finalizer path can do the same work as
    /// Dispose.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseOnDispose();
      }
      else
      {
        ReleaseOnFinalize();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
