/*
 * Lets a path string call System.IO.File's read, write, exists and delete methods as extensions,
 * each forwarding its arguments unchanged, so path.Exists() returns File.Exists(path).
 */
using System.IO;

namespace Steamworks
{
	// File operations on a path string.
	public static class SteamExtensions
	{
		public static string[] ReadAllLines( this string path )
		{
			return File.ReadAllLines( path );
		}

		public static string ReadAllText( this string path )
		{
			return File.ReadAllText( path );
		}

		public static void WriteAllText( this string path, string contents )
		{
			File.WriteAllText( path, contents );
		}

		public static bool Exists( this string path )
		{
			return File.Exists( path );
		}

		public static void Delete( this string path )
		{
			File.Delete( path );
		}
	}
}
