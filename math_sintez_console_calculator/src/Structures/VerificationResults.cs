using System;
using System.Collections;
using math_sintez_console_calculator.IntPtrs;

namespace math_sintez_console_calculator.Structures
{
  /// <summary>
  /// One criterion's results in one direction, indexed by signal: pass marks (boxed bools), the
  /// prefix shown before each value, and the values. A value of NotEvaluated with an empty prefix
  /// reads as "not evaluated".
  /// </summary>
  public class gcDirection
  {
    public const double NotEvaluated = 1111111;

    public ArrayList res = new ArrayList();
    public ArrayList valueName = new ArrayList();
    public ArrayList value = new ArrayList();
    public string standard;

    public unsafe void FromNative(CDirection* dir, string stndName, string valueName)
    {
      standard = stndName;
      res.Clear();
      this.valueName.Clear();
      value.Clear();
      for (int k = 0; k < dir->count; k++)
      {
        res.Add(dir->res[k] != 0);
        this.valueName.Add(dir->value[k] == NotEvaluated ? "" : valueName);
        value.Add(Math.Round(dir->value[k], 4));
      }
    }
  }

  /// <summary>
  /// One criterion of one document: whether it was checked, and its results per direction (for
  /// correlation: X-Y, Y-Z and Z-X pairs).
  /// </summary>
  public class gcResCheckCrit
  {
    public bool used;
    public gcDirection dirX = new gcDirection();
    public gcDirection dirY = new gcDirection();
    public gcDirection dirZ = new gcDirection();
  }

  /// <summary>
  /// The criteria of one document; field names are those of Criterion.
  /// </summary>
  public class DocumentResults
  {
    public gcResCheckCrit TimeStep = new gcResCheckCrit();
    public gcResCheckCrit ZPA = new gcResCheckCrit();
    public gcResCheckCrit Duration = new gcResCheckCrit();
    public gcResCheckCrit RSratio = new gcResCheckCrit();
    public gcResCheckCrit RSdiff = new gcResCheckCrit();
    public gcResCheckCrit Correlation = new gcResCheckCrit();
    public gcResCheckCrit RSdiff_LFW = new gcResCheckCrit();
    public gcResCheckCrit Centering = new gcResCheckCrit();
    public gcResCheckCrit PSD = new gcResCheckCrit();
  }

  public class VerificationResults
  {
    public DocumentResults RB = new DocumentResults();
    public DocumentResults MR = new DocumentResults();
    public DocumentResults ASCE = new DocumentResults();
    public DocumentResults SEI = new DocumentResults();
  }
}
