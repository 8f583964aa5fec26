/*
 * Debug-only output helper: because of the Conditional attribute, calls to Print and the
 * evaluation of their argument are removed from builds that don't define DEBUG.
 */
using System.Diagnostics;

namespace Pelretec.SpecTransaction
{
    public static class OperationTimerPrinter
    {
        [Conditional("DEBUG")]
        public static void Print(double dMinSeconds)
        {
            double dSeconds = 0;
            if (dSeconds >= dMinSeconds)
            {
                string strReport = string.Empty;
                ApplicationService.WriteMessage(WriteType.eOutputForm, InfoType.eException, strReport);
            }
        }
    }
}
