/*
 * Evaluates chosen verification criteria and returns them as managed results. Check lays out one
 * native result slot per criterion across four documents, fills the slots that are selected by
 * flag bits with per-direction values and pass marks, and converts every slot into the matching
 * field of a new VerificationResults. The native buffer built by a call is freed at the start of
 * the next call or on dispose.
 */
using math_sintez_console_calculator.Structures;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using math_sintez_console_calculator.IntPtrs;

namespace math_sintez_console_calculator.Verification
{
  public class Verification : IDisposable
  {
    private VerificationResults m_pRes;

    /// <summary>
    /// Owned by this object and rebuilt on each Check.
    /// </summary>
    private unsafe CCriteriaCheckData* m_pData;

    private CriteriaCheckData m_data = new CriteriaCheckData();

    public unsafe Verification()
    {
      m_pData = null;
      m_pRes = null;
    }

    ~Verification()
    {
      Dispose(false);
    }

    private unsafe void ReleaseOnDispose()
    {
      if (m_pData != null)
      {
        NativeMethods.FreeContents(m_pData);
        NativeMethods.delete(m_pData);
      }
    }

    private unsafe void ReleaseOnFinalize()
    {
      if (m_pData != null)
      {
        NativeMethods.FreeContents(m_pData);
        NativeMethods.delete(m_pData);
      }
    }

    /// <summary>
    /// The records and spectra that Check works on.
    /// </summary>
    public void SetData(CriteriaCheckData data)
    {
      m_data = data;
    }

    /// <summary>
    /// Evaluates each criterion whose bit is set in flags (Criteria.Documents gives the bits) into
    /// the native results of m_pData, and hands every criterion on through GetCritRes; those not
    /// chosen stay unused.
    /// </summary>
    public unsafe VerificationResults Check(long flags)
    {
      // Frees the buffer left by the previous Check before a new one is allocated.
      ReleaseOnDispose();
      m_pRes = new VerificationResults();
      DocumentResults[] docs = { m_pRes.RB, m_pRes.MR, m_pRes.ASCE, m_pRes.SEI };
      // Flattens the documents in the order RB, MR, ASCE, SEI, and each slot's index is its flag
      // bit. For example, if the first document lists three criteria, bit 3 selects the first
      // criterion of MR.
      var slots = docs.SelectMany((doc, d) => Criteria.Documents[d].Select(crit => new { doc, crit })).ToArray();
      m_pData = (CCriteriaCheckData*)NativeMethods.alloc(sizeof(CCriteriaCheckData));
      m_pData->count = slots.Length;
      m_pData->results = (CCriterionCheckResult*)NativeMethods.alloc(slots.Length * sizeof(CCriterionCheckResult));
      for (int bit = 0; bit < slots.Length; bit++)
      {
        CCriterionCheckResult* crit = m_pData->results + bit;
        // Unselected slots get null values, keep an empty standard name and are still passed to
        // GetCritRes.
        double[][] values = (flags >> bit & 1) != 0 ? Criteria.Values(slots[bit].crit, m_data) : null;
        string standard = "";
        if (values != null)
        {
          var limit = Criteria.Limits[slots[bit].crit];
          standard = limit.Item1;
          crit->used = 1;
          // values[0], values[1] and values[2] are taken as the X, Y and Z directions. limit.Item2
          // decides whether each value passes.
          crit->dirX = ToNative(values[0], limit.Item2);
          crit->dirY = ToNative(values[1], limit.Item2);
          crit->dirZ = ToNative(values[2], limit.Item2);
        }
        // Looks up the DocumentResults field by the criterion's name, so every criterion name must
        // match a public field of DocumentResults.
        var gcCrit = (gcResCheckCrit)typeof(DocumentResults).GetField(slots[bit].crit.ToString()).GetValue(slots[bit].doc);
        GetCritRes(gcCrit, crit, standard, "");
      }
      return m_pRes;
    }

    /// <summary>
    /// A value that cannot be computed becomes gcDirection.NotEvaluated and does not pass.
    /// </summary>
    private static unsafe CDirection ToNative(double[] values, Func<double, bool> passes)
    {
      CDirection dir;
      dir.count = values.Length;
      dir.value = (double*)NativeMethods.alloc(values.Length * sizeof(double));
      dir.res = (int*)NativeMethods.alloc(values.Length * sizeof(int));
      for (int k = 0; k < values.Length; k++)
      {
        // Because of the short-circuit, passes is never called on NaN or infinity. For example,
        // values {1.2, NaN} give value {1.2, NotEvaluated} and res {passes(1.2) ? 1 : 0, 0}.
        bool evaluated = !double.IsNaN(values[k]) && !double.IsInfinity(values[k]);
        dir.value[k] = evaluated ? values[k] : gcDirection.NotEvaluated;
        dir.res[k] = evaluated && passes(values[k]) ? 1 : 0;
      }
      return dir;
    }

    /// <summary>
    /// Copies all three directions and the used flag from the native slot into the managed
    /// criterion.
    /// </summary>
    private unsafe void GetCritRes(gcResCheckCrit gcCrit, CCriterionCheckResult* Crit, string stndName, string valueName)
    {
      gcCrit.dirX.FromNative(&Crit->dirX, stndName, valueName);
      gcCrit.dirY.FromNative(&Crit->dirY, stndName, valueName);
      gcCrit.dirZ.FromNative(&Crit->dirZ, stndName, valueName);
      gcCrit.used = Crit->used != 0;
    }

    /// <summary>
    /// Both paths free the same native buffer.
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
