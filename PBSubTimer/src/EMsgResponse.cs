/*
 * Defines three COM-visible message-response values numbered 0, 1 and 2.
 */
using System.Runtime.InteropServices;

namespace PBSubTimer
{
    [Guid("A20A2668-B6A1-4275-B639-AB61B32C058E")]
    public enum EMsgResponse
    {
        emrConsume=0,
        emrPostProcess=1,
        emrPreprocess=2
    }
}
