// Stand-in for Microsoft Enterprise Library (Exception Handling Application Block): every policy logs to Trace and asks to rethrow.
namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Applies an exception policy to an exception.
    /// </summary>
    public static class ExceptionPolicy
    {
        /// <summary>
        /// Writes the exception, under the policy's name, to <see cref="Trace"/>.
        /// </summary>
        /// <param name="exceptionToHandle">The exception.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns><c>true</c>: the caller rethrows.</returns>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            Trace.TraceError("{0}: {1}", policyName, exceptionToHandle);
            return true;
        }
    }
}
