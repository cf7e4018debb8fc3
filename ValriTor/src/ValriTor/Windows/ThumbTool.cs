using System.Drawing;

namespace ValriTor.Windows
{
	/// <summary>
	/// Makes a thumbnail of a file from the large icon that the shell shows for it. Where the system
	/// has no shell32 (Linux), reading the icon throws.
	/// </summary>
	internal class ThumbTool
	{
		public Size DesiredSize { get; set; }

		public Image GetThumbNail(string FileName)
		{
			using (Icon FileIcon = IconTool.GetLargeFileIcon(FileName))
			using (Bitmap IconBitmap = FileIcon.ToBitmap())
			{
				return new Bitmap(IconBitmap, DesiredSize);
			}
		}
	}
}
