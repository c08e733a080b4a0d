/*
 * Declares an exception with no message or data beyond what the parameterless Exception
 * constructor gives.
 */
using System;

namespace eClient.Infrastructure
{
	public class AttempsException : Exception
	{
		public AttempsException(): base()
		{ }
	}
}
