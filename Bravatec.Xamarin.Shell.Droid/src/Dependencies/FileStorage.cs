using System.IO;
using Bravatec.Xamarin.Forms.Classes.Interfaces;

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

        /// <summary>
        /// Writes the text to a new file in the personal folder.
        /// </summary>
        /// <returns>The path of the new file.</returns>
        /// <param name="text">Text.</param>
        public string WriteFile(string text)
        {
            var path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), System.Guid.NewGuid() + ".txt");
            File.WriteAllText(path, text);
            return path;
        }
    }
}
