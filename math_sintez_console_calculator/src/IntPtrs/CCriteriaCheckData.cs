using System;
using System.Runtime.InteropServices;

namespace math_sintez_console_calculator.IntPtrs
{
  /// <summary>
  /// One direction's results in unmanaged memory: count values and pass marks (0 or 1).
  /// </summary>
  public unsafe struct CDirection
  {
    public int count;
    public double* value;
    public int* res;
  }

  public struct CCriterionCheckResult
  {
    public int used;
    public CDirection dirX;
    public CDirection dirY;
    public CDirection dirZ;
  }

  /// <summary>
  /// The results of the last check, one per criterion bit.
  /// </summary>
  public unsafe struct CCriteriaCheckData
  {
    public int count;
    public CCriterionCheckResult* results;
  }

  public static unsafe class NativeMethods
  {
    /// <summary>
    /// Allocates zeroed unmanaged memory; delete frees it.
    /// </summary>
    public static void* alloc(int size)
    {
      IntPtr ptr = Marshal.AllocHGlobal(Math.Max(size, 1));
      for (int i = 0; i < size; i++)
        ((byte*)ptr)[i] = 0;
      return (void*)ptr;
    }

    public static void delete(void* ptr)
    {
      Marshal.FreeHGlobal((IntPtr)ptr);
    }

    /// <summary>
    /// Frees everything the data points at, not the data itself.
    /// </summary>
    public static void FreeContents(CCriteriaCheckData* data)
    {
      for (int i = 0; i < data->count; i++)
      {
        CDirection*[] dirs = { &data->results[i].dirX, &data->results[i].dirY, &data->results[i].dirZ };
        foreach (CDirection* dir in dirs)
        {
          delete(dir->value);
          delete(dir->res);
        }
      }
      delete(data->results);
    }
  }
}
