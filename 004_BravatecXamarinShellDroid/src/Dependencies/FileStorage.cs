using System.IO;
using Bravatec.Xamarin.Shell.Classes.Interfaces;

namespace Bravatec.Xamarin.Shell.Droid.Dependencies
{
    /// <summary>
    /// File storage dependency.
    /// </summary>
    public class FileStorage : IFileStorage
    {
        /// <summary>
        /// Reads all bytes.
        /// </summary>
        /// <returns>The all bytes.</returns>
        /// <param name="filepath">Filepath.</param>
        public byte[] ReadAllBytes(string filepath)
        {
            // Loads the whole file into memory; a missing path throws to the caller.
            return File.ReadAllBytes(filepath);
        }
    }
}
