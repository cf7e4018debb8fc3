using System;

namespace Aras.Utils
{
	/// <summary>
	/// Uniformly distributed numbers in [0, 1), shared by all threads.
	/// </summary>
	internal static class LinearGenerator
	{
		private static readonly Random Generator = new Random();

		internal static double GetUniform()
		{
			lock (Generator)
			{
				return Generator.NextDouble();
			}
		}
	}
}
