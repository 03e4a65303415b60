using System;

namespace QuaveRa.App.Member.Droid
{
    // This class preserves Akavache.Sqlite3 from being stripped away by the Linker

    [Preserve]
    public static class LinkerPreserve
    {
        /// <summary>
        /// Referencing SQLitePersistentBlobCache here keeps the linker from stripping it. The
        /// constructor throws if ever run, so this class must never be touched at runtime.
        /// </summary>
        static LinkerPreserve()
        {
            throw new Exception(typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
        }
    }

    /// <summary>
    /// Do not reference this class. It informs the Xamarin Linker to always include types or members todo with Akavache.Sqlite3 
    /// </summary>
    public class PreserveAttribute : Attribute
    {
        public PreserveAttribute() { }
    }
}
