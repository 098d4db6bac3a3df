/*
 * Declares four trace verbosity levels, valued from Off (0) to Debug (3).
 */
using System.Diagnostics;

namespace clipmon32.SDK.Diagnostics
{
    public enum TraceLevel
    {
        Off,
        Errors,
        Warnings,
        Debug
    }
}
