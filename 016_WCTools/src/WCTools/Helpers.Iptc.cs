using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WCTools
{
	public partial class Helpers
	{
		/// <summary>
		/// The name of a media in one language, from the IPTC data of its image (JPEG): the first
		/// text of the application record (2) that starts with Prefix ("en=", "fr=", ...), without
		/// the prefix; a text may hold several languages separated by ';'. Empty when there is none
		/// or the file can't be read.
		/// </summary>
		public static string GetIptcNameForLang(string Path, string Prefix)
		{
			byte[] Content;
			try
			{
				Content = File.ReadAllBytes(Path);
			}
			catch (Exception E) when (E is IOException || E is UnauthorizedAccessException || E is ArgumentException)
			{
				return string.Empty;
			}
			foreach (string Text in GetIptcTexts(Content))
			{
				foreach (string Part in Text.Split(';'))
				{
					string Name = Part.Trim();
					if (Name.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
					{
						return Name.Substring(Prefix.Length).Trim();
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// The texts of the IPTC application record that a JPEG carries in its Photoshop segment
		/// (APP13, resource 0x0404), in file order.
		/// </summary>
		private static List<string> GetIptcTexts(byte[] Jpeg)
		{
			List<string> Texts = new List<string>();
			if (Jpeg.Length < 4 || Jpeg[0] != 0xFF || Jpeg[1] != 0xD8) { return Texts; }
			int Position = 2;
			while (Position + 4 <= Jpeg.Length && Jpeg[Position] == 0xFF)
			{
				int Marker = Jpeg[Position + 1];
				int Length = (Jpeg[Position + 2] << 8) | Jpeg[Position + 3];
				if (Marker == 0xDA || Marker == 0xD9 || Length < 2) { break; }
				int Start = Position + 4;
				int End = Math.Min(Position + 2 + Length, Jpeg.Length);
				if (Marker == 0xED) { ReadPhotoshopResources(Jpeg, Start, End, Texts); }
				Position = Position + 2 + Length;
			}
			return Texts;
		}

		private static void ReadPhotoshopResources(byte[] Data, int Start, int End, List<string> Texts)
		{
			byte[] Signature = Encoding.ASCII.GetBytes("Photoshop 3.0\0");
			for (int i = 0; i < Signature.Length; i++)
			{
				if (Start + i >= End || Data[Start + i] != Signature[i]) { return; }
			}
			int Position = Start + Signature.Length;
			while (Position + 12 <= End && Encoding.ASCII.GetString(Data, Position, 4) == "8BIM")
			{
				int ID = (Data[Position + 4] << 8) | Data[Position + 5];
				int NameLength = Data[Position + 6];
				int SizeAt = Position + 6 + ((NameLength + 2) & ~1);
				if (SizeAt + 4 > End) { return; }
				int Size = (Data[SizeAt] << 24) | (Data[SizeAt + 1] << 16) | (Data[SizeAt + 2] << 8) | Data[SizeAt + 3];
				int DataAt = SizeAt + 4;
				if (Size < 0 || DataAt + Size > End) { return; }
				if (ID == 0x0404) { ReadIptcRecords(Data, DataAt, DataAt + Size, Texts); }
				Position = DataAt + ((Size + 1) & ~1);
			}
		}

		private static void ReadIptcRecords(byte[] Data, int Start, int End, List<string> Texts)
		{
			int Position = Start;
			while (Position + 5 <= End && Data[Position] == 0x1C)
			{
				int Record = Data[Position + 1];
				int Size = (Data[Position + 3] << 8) | Data[Position + 4];
				int DataAt = Position + 5;
				if ((Size & 0x8000) != 0 || DataAt + Size > End) { return; }
				if (Record == 2)
				{
					Texts.Add(Encoding.UTF8.GetString(Data, DataAt, Size));
				}
				Position = DataAt + Size;
			}
		}
	}
}
