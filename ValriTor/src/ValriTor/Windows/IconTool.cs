using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ValriTor.Windows
{
	/// <summary>
	/// Provides static methods to read system icons for both folders and files.
	/// </summary>
	internal class IconTool
	{
		// The CharSet must match the CharSet of the corresponding PInvoke signature
		/// <summary>
		/// Contains information about a file object.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct SHFILEINFO
		{
			/// <summary>
			/// Handle to the icon that represents the file.
			/// </summary>
			public IntPtr hIcon;
			/// <summary>
			/// Index of the icon that represents the file.
			/// </summary>
			public IntPtr iIcon;
			/// <summary>
			/// Array that receives the attributes of the file.
			/// </summary>
			public uint dwAttributes;
			/// <summary>
			/// String that contains the display name of the file as it appears to the shell.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 150)]
			public string szDisplayName;
			/// <summary>
			/// String that contains the file type description.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string szTypeName;

			/// <summary>
			/// Creates a blank SHFILEINFO.
			/// </summary>
			/// <param name="b">Doesn't really matter.</param>
			public SHFILEINFO(bool b)
			{
				hIcon = IntPtr.Zero;
				iIcon = IntPtr.Zero;
				dwAttributes = 0;
				szDisplayName = "";
				szTypeName = "";
			}
		};

		#region P/Invoke stuff
		/// <summary>
		/// Signature of unmanaged "SHGetFileInfo" function.
		/// </summary>
		/// <param name="pszPath">File name.</param>
		/// <param name="dwFileAttributes">Attributes to read.</param>
		/// <param name="psfi">Structure that receives the file information.</param>
		/// <param name="cbSizeFileInfo">Count of bytes to fill in the structure.</param>
		/// <param name="uFlags">Flags that specify the file information to retrieve.</param>
		/// <returns>True on success, false on failure.</returns>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
                                         ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
		private const uint SHGFI_ICON = 0x000000100;     // get icon
        private const uint SHGFI_LARGEICON = 0x000000000;    // get large icon //unused
        private const uint SHGFI_SMALLICON = 0x000000001;    // get small icon
        private const uint SHGFI_DISPLAYNAME = 0x00000200;    // get display name
        private const uint SHGFI_TYPENAME = 0x000000400;    // get type name
        /// <summary>
        /// Frees an icon handle that the shell handed out.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

		#endregion

        public static Icon GetSmallFileIcon(FileInfo file)
        {
			if (file.Exists)
			{
			    SHFILEINFO shinfo = new SHFILEINFO();
				SHGetFileInfo(file.FullName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), SHGFI_ICON | SHGFI_SMALLICON);
				// The copy owns its own handle, so the shell's one is freed here.
				Icon FileIcon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
				DestroyIcon(shinfo.hIcon);
				return FileIcon;
			}
			else
			{
                return SystemIcons.WinLogo;
			}
        }

        public static Icon GetSmallFileIcon(string fileName)
        {
            return GetSmallFileIcon(new FileInfo(fileName));
        }

        public static Icon GetLargeFileIcon(FileInfo file)
        {
			if (file.Exists)
			{
				SHFILEINFO shinfo = new SHFILEINFO();
				SHGetFileInfo(file.FullName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), SHGFI_ICON);
				// The copy owns its own handle, so the shell's one is freed here.
				Icon FileIcon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
				DestroyIcon(shinfo.hIcon);
				return FileIcon;
			}
			else
			{
				return SystemIcons.WinLogo;
			}
        }

        public static Icon GetLargeFileIcon(string fileName)
        {
            return GetLargeFileIcon(new FileInfo(fileName));
        }
	}
}
