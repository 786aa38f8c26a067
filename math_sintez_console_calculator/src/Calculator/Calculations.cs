/*
 * Drives a native calculation thread through a shared CDataExchange block and two events:
 * m_hEventIn is set by this side to wake the worker, and m_hEventOut is waited on for the worker's
 * replies. The int at offset 0 of the block is a word of flag bits that both sides change. The
 * control methods flip bits in that word and signal. CheckThreadState polls the word and copies
 * each flagged section into one kept DataExchange. It then clears those bits and signals back, so
 * each batch of data is acknowledged once.
 */
using math_sintez_console_calculator.IntPtrs;
using math_sintez_console_calculator.Structures;
using math_sintez_console_calculator.Verification;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace math_sintez_console_calculator.Calculator
{
  public class Calculations : IDisposable
  {
    private double[] m_envelope;

    /// <summary>
    /// Null means no thread. StopSintez, CheckThreadState and Delete all test it before touching
    /// the thread.
    /// </summary>
    private unsafe void* m_hThread;

    private uint m_dwThreadId;

    private unsafe void* m_hEventIn;

    private unsafe void* m_hEventOut;

    /// <summary>
    /// The int at offset 0 is the state word. In the shown code, bit 1 requests a stop, bit 4
    /// pauses, and bits 8, 16, 32 and 64 mark progress, spectra, run info and arrays waiting to be
    /// read.
    /// </summary>
    private unsafe CDataExchange* m_pDataExchange;

    /// <summary>
    /// Kept between polls, so sections whose bit is not set keep the values from an earlier
    /// exchange.
    /// </summary>
    private DataExchange m_gcDataExchange;

    ~Calculations()
    {
      Dispose(false);
    }

    private void ReleaseOnDispose()
    {
      Delete();
    }

    private void ReleaseOnFinalize()
    {
      Delete();
    }

    public void SetEnv(double[] env)
    {
      m_envelope = env;
    }

    public void SetIterationsCount(int nCount)
    {
      // CheckThreadState also reads the int at this same offset, 92, and adds it to m_nIterAll on
      // each array exchange.
      unsafe
      {
        *(int*)((byte*)m_pDataExchange + 92) = nCount;
      }
    }
    public void PauseSintez()
    {
      PauseSintez(1);
    }

    /// <summary>
    /// Returns without signaling when the pause bit already matches the request. Only 1 counts as a
    /// pause request for that comparison, while any nonzero value sets the bit. For example, bPause
    /// = 2 while paused gives dwState 1 and dwOption 0, so the bit is set again and the worker is
    /// signaled.
    /// </summary>
    public void PauseSintez(int bPause)
    {
      unsafe
      {
        int dwState;
        if (IsSintezPaused() == 1)
        {
          dwState = 1;
        }
        else
        {
          dwState = 0;
        }

        int dwOption;
        if (bPause == 1)
        {
          dwOption = 1;
        }
        else
        {
          dwOption = 0;
        }

        if (dwState == dwOption)
        {
          return;
        }

        if (bPause != 0)
        {
          *(int*)m_pDataExchange |= 4;
        }
        else
        {
          *(int*)m_pDataExchange &= ~4;
        }
        SetEvent();
      }
    }

    public void ResumeSintez()
    {
      PauseSintez(0);
    }

    public int IsSintezPaused()
    {
      unsafe
      {
        return *(int*)m_pDataExchange >> 2 & 1;
      }
    }

    /// <summary>
    /// Clearing the pause bit together with setting the stop bit means a stop is never posted while
    /// the pause bit is still set.
    /// </summary>
    public unsafe void StopSintez([MarshalAs(UnmanagedType.U1)] bool bWaitForFinish)
    {
      *(int*)m_pDataExchange |= 1;
      *(int*)m_pDataExchange &= ~4;
      SetEvent();

      // With no thread left, as after CheckThreadState has released it, there is nothing to wait for.
      if (bWaitForFinish && m_hThread != null)
      {
        // Polls the thread with a zero timeout. Between polls it waits up to 10 ms on the output
        // event and re-signals the input event whenever that event fires, taking the place of the
        // acknowledgement CheckThreadState would give.
        while (NativeMethods.WaitForSingleObject(m_hThread, 0) != 0)
        {
          if (WaitForSintez(10) != 0)
          {
            SetEvent();
          }
        }
        // Only the thread handle is closed here; the two events stay open.
        NativeMethods.CloseHandle(m_hThread);
        m_hThread = null;
        *(int*)m_pDataExchange = 0;
      }
    }

    public static string GetDate()
    {
      return "Feb  7 2018";
    }

    /// <summary>
    /// Returns NotSet when there is no thread, or when no stop is pending and the output event is
    /// not already signaled. With a stop pending, it loops until the worker posts or the thread
    /// exits, rereading the state word after a post.
    /// </summary>
    public unsafe CalculationThreadState CheckThreadState(ref DataExchange dataExchange)
    {
      if (this.m_hThread == null)
      {
        return CalculationThreadState.NotSet;
      }

      int dwCalcState = *(int*)this.m_pDataExchange;
      // Stays 1 unless the stop loop sees the thread exit, so the release at 209 can only happen
      // on that path.
      int nWait = 1;
      if ((dwCalcState & 1) != 0)
      {
        do
        {
          if (WaitForSintez(10) != 0)
          {
            dwCalcState = *(int*)this.m_pDataExchange;
            break;
          }
          nWait = (int)NativeMethods.WaitForSingleObject(this.m_hThread, 0);
        }
        while (nWait != 0);
      }
      else if (WaitForSintez(0) == 0)
      {
        return CalculationThreadState.NotSet;
      }
      int dataExchanged = 0;
      // A negative progress value is still copied, but it does not count as exchanged data, so no
      // acknowledgement is sent for it alone.
      if ((dwCalcState & 8) != 0)
      {
        this.m_gcDataExchange.progressBarValue = *(int*)((byte*)this.m_pDataExchange + 56);
        *(int*)this.m_pDataExchange &= ~8;
        dataExchanged = *(int*)((byte*)m_pDataExchange + 56) >= 0 ? 1 : 0;
      }
      if ((dwCalcState & 16) != 0)
      {
        SpectrumSet.FromNative(ref m_gcDataExchange.calcSet, (CSpectrumSet*)((byte*)m_pDataExchange + 120));
        Accel.FromNative(ref m_gcDataExchange.timeHist, (CAccel*)((byte*)m_pDataExchange + 60));
        *(int*)m_pDataExchange &= ~16;

        // Run info is read only inside the spectrum branch, so bit 32 without bit 16 stays set
        // until a later spectrum exchange.
        if ((dwCalcState & 32) != 0)
        {
          if (m_gcDataExchange.calcInfo == null)
          {
            m_gcDataExchange.calcInfo = new CalculationInfo();
          }
          CalculationInfo calcInfo = m_gcDataExchange.calcInfo;
          calcInfo.numIter = *(int*)((byte*)this.m_pDataExchange + 152);
          calcInfo.Goal = *(double*)((byte*)this.m_pDataExchange + 160);
          calcInfo.numSteps = *(int*)((byte*)this.m_pDataExchange + 168);
          calcInfo.iterTime = *(long*)((byte*)this.m_pDataExchange + 176);
          calcInfo.totalTime = *(long*)((byte*)this.m_pDataExchange + 184);
          calcInfo.Speed = *(float*)((byte*)this.m_pDataExchange + 192);
          calcInfo.nOver = *(int*)((byte*)this.m_pDataExchange + 196);
          calcInfo.bMultStep = *(int*)((byte*)this.m_pDataExchange + 200);
          calcInfo.numParam = *(int*)((byte*)this.m_pDataExchange + 204);
          calcInfo.Zpa = *(double*)((byte*)this.m_pDataExchange + 208);
          *(int*)this.m_pDataExchange &= ~32;
        }

        dataExchanged = 1;
      }
      if ((dwCalcState & 64) != 0)
      {
        NativeMethods.FromNative(ref m_gcDataExchange.arrIter, (CDoubleArray*)((byte*)m_pDataExchange + 236));
        NativeMethods.FromNative(ref m_gcDataExchange.arrSteps, (CDoubleArray*)((byte*)m_pDataExchange + 216));
        m_gcDataExchange.timeHist.m_nIterAll += *(int*)((byte*)m_pDataExchange + 92);
        *(int*)m_pDataExchange &= ~64;
        dataExchanged = 1;
      }
      // Requires the word to be exactly 1: stop requested and no data pending. The handles are
      // then released and NotSet is returned without writing dataExchange.
      if (dwCalcState == 1 && nWait == 0)
      {
        NativeMethods.CloseHandle(m_hThread);
        *(int*)m_pDataExchange = 0;
        NativeMethods.CloseHandle(m_hEventIn);
        NativeMethods.CloseHandle(m_hEventOut);
          m_hThread = null;
          m_hEventIn = null;
          m_hEventOut = null;
        return CalculationThreadState.NotSet;
      }
      if (dataExchanged != 0)
      {
        SetEvent();
      }
      dataExchange = m_gcDataExchange;
      // The raw state word, with the bits handled above now cleared in shared memory but still set
      // in this copy, is returned as the enum.
      return (CalculationThreadState)dwCalcState;
    }

    /// <summary>
    /// Ends the thread forcibly with TerminateThread, then frees the shared block's contents and
    /// the block itself. Every dispose and release path ends here.
    /// </summary>
    private unsafe void Delete()
    {
      if (m_hThread != null)
      {
        NativeMethods.TerminateThread(m_hThread, 0);
        NativeMethods.CloseHandle(m_hThread);
      }
      if (m_hEventIn != null)
      {
        NativeMethods.CloseHandle(m_hEventIn);
        NativeMethods.CloseHandle(m_hEventOut);
      }
      if (m_pDataExchange != null)
      {
        NativeMethods.FreeContents(m_pDataExchange);
        NativeMethods.delete(m_pDataExchange);
      }
    }

    private unsafe void SetEvent()
    {
      NativeMethods.SetEvent(m_hEventIn);
    }

    private unsafe int WaitForSintez(uint dwMilliseconds)
    {
      return NativeMethods.WaitForSingleObject(m_hEventOut, dwMilliseconds) == 0 ? 1 : 0;
    }

    private unsafe void SignalAndWait()
    {
      // uint.MaxValue is INFINITE, so this blocks until the worker signals the output event.
      NativeMethods.SignalObjectAndWait(m_hEventIn, m_hEventOut, uint.MaxValue, 0);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        Delete();
      }
      else
      {
        Delete();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
