using System;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The client program's start.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
		}
	}
}
