// Stands in for the GIF reader plugin that the client's in-source Gif/GifTypes.cs belongs to:
// GifHelper.GifToTexture and the image descriptor struct Gif.ImageDesc. As with the engine's
// own image loading, the texture gets the picture's size (the GIF's logical screen) but its
// pixels are not decoded.
using System.IO;
using UnityEngine;

namespace Gif
{
	/// <summary>The image descriptor block in front of each frame; the client only names the type.</summary>
	public struct ImageDesc
	{
	}
}

public static class GifHelper
{
	/// <summary>The frame 'frameIndex' (from 0) of the GIF in 'stream', or null when the data is no
	/// GIF or has no such frame.</summary>
	public static Texture2D GifToTexture(Stream stream, int frameIndex)
	{
		BinaryReader reader = new BinaryReader(stream);
		try
		{
			string signature = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(6));
			if (signature != "GIF87a" && signature != "GIF89a")
			{
				return null;
			}
			int width = reader.ReadUInt16();
			int height = reader.ReadUInt16();
			byte flags = reader.ReadByte();
			reader.ReadBytes(2);
			SkipColorTable(reader, flags);
			int frame = 0;
			while (true)
			{
				int block = reader.ReadByte();
				if (block == 0x2C)
				{
					if (frame == frameIndex)
					{
						return new Texture2D(width, height, TextureFormat.RGBA32, false);
					}
					frame++;
					reader.ReadBytes(8);
					SkipColorTable(reader, reader.ReadByte());
					reader.ReadByte();
					SkipSubBlocks(reader);
				}
				else if (block == 0x21)
				{
					reader.ReadByte();
					SkipSubBlocks(reader);
				}
				else
				{
					return null;
				}
			}
		}
		catch (EndOfStreamException)
		{
			return null;
		}
	}

	static void SkipColorTable(BinaryReader reader, byte flags)
	{
		if ((flags & 0x80) != 0)
		{
			reader.ReadBytes(3 * (2 << (flags & 7)));
		}
	}

	static void SkipSubBlocks(BinaryReader reader)
	{
		for (int size = reader.ReadByte(); size != 0; size = reader.ReadByte())
		{
			reader.ReadBytes(size);
		}
	}
}
