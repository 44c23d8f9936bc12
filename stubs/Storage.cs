// Stand-in for the Xbox storage device (Microsoft.Xna.Framework.Storage), which MonoGame does not have.
// Only the members the game calls. The device is this machine's disk: a container is a real folder for
// the title under the user's data folder, created on open.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
	public sealed class StorageDevice
	{
		public bool IsConnected { get { return true; } }

		public StorageContainer OpenContainer(string titleName)
		{
			string path = System.IO.Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create),
				titleName, "AllPlayers");
			Directory.CreateDirectory(path);
			return new StorageContainer(path);
		}
	}

	public sealed class StorageContainer : IDisposable
	{
		readonly string path;

		internal StorageContainer(string path) { this.path = path; }

		public string Path { get { return path; } }

		/// <summary>The folder of the executable, without a trailing separator.</summary>
		public static string TitleLocation
		{
			get { return AppContext.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar); }
		}

		public void Dispose() { }
	}
}
