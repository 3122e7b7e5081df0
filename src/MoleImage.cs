using System;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// A photo as the database knows it: its key, comments and date.
    /// </summary>
    public class MoleImage
    {
        public string Comments = "";
        /// <summary>
        /// The key of the photo's row, from Module.GetRelativePath.
        /// </summary>
        public string Path = "";
        public string Filepath = "";
        public DateTime DateTaken;
    }
}
