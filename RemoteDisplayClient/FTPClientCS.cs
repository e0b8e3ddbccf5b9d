/*
 * Declares FTP operation states, where each action has in-progress, complete and failed values,
 * and kernel32 imports for loading a native DLL at run time.
 */
using System;
using System.Runtime.InteropServices;

namespace RemoteDisplayClient
{
    public enum FtpOperationState
    {
        Idle,
        Uploading,
        UploadComplete,
        UploadFailed,
        Deleting,
        DeleteComplete,
        DeleteFailed,
        Renaming,
        RenameComplete,
        RenameFailed,
        RetrievingDirListing,
        RetrievedDirListing,
        RetrieveDirListingFailed
    }

    internal static class NativeMethods
    {
        /// <summary>
        /// Pass the returned handle to GetProcAddress, and to FreeLibrary once its function
        /// pointers are no longer used.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
    }
}
