// Stand-in for the exception handling library (no registry serves it): the policy writes the
// exception to standard error, where a user who started the program can read it.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
	public static class ExceptionPolicy
	{
		public static void HandleException(Exception exception, string policyName)
		{
			Console.Error.WriteLine("{0}: {1}", policyName, exception);
		}
	}
}
