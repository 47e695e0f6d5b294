using System;
using System.IO;

namespace WCTools
{
	public partial class Convert
	{
		/// <summary>
		/// The preview image that a document or a media file (.atl, .aof, .bb, .xsh) carries: the
		/// first JPEG stream in it, from its start marker to its end marker. Empty when the file
		/// holds none or can't be read.
		/// </summary>
		public static byte[] GetPreviewImage(string Path)
		{
			byte[] Content;
			try
			{
				Content = File.ReadAllBytes(Path);
			}
			catch (Exception E) when (E is IOException || E is UnauthorizedAccessException || E is ArgumentException)
			{
				return new byte[0];
			}
			for (int Start = 0; Start + 2 < Content.Length; Start++)
			{
				if (Content[Start] == 0xFF && Content[Start + 1] == 0xD8 && Content[Start + 2] == 0xFF)
				{
					for (int End = Start + 3; End + 1 < Content.Length; End++)
					{
						if (Content[End] == 0xFF && Content[End + 1] == 0xD9)
						{
							byte[] Image = new byte[End + 2 - Start];
							Array.Copy(Content, Start, Image, 0, Image.Length);
							return Image;
						}
					}
					break;
				}
			}
			return new byte[0];
		}

		/// <summary>
		/// The preview image that an archive (.atla) carries, found as in a document.
		/// </summary>
		public static byte[] GetArchivePreviewImage(string Path)
		{
			return GetPreviewImage(Path);
		}

		/// <summary>
		/// The preview image that a billboard (.bb) carries, found as in a document.
		/// </summary>
		public static byte[] GetBillboardPreviewImage(string Path)
		{
			return GetPreviewImage(Path);
		}

		/// <summary>
		/// The preview image that a shader (.xsh) carries, found as in a document.
		/// </summary>
		public static byte[] GetShaderPreviewImage(string Path)
		{
			return GetPreviewImage(Path);
		}
	}
}
