// Stands in for the GAF Unity runtime's data model and reader base (GAFInternal.Data,
// GAFInternal.Reader, GAFInternal.Objects) that the in-source GAFInternal/** files build on.
// The enums GAFObjectType and GAFWrapMode live in the client's own GAFInternal/Core/GAFInternalTypes.cs,
// which this assembly cannot see, so they are taken here as System.Enum.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using GAFInternal.Data;

namespace GAFInternal.Data
{
	public class GAFAnimationData
	{
		public GAFTimelineData rootTimeline = new GAFTimelineData();
		public List<float> scales = new List<float>();
		public List<float> csfs = new List<float>();
	}

	public class GAFTimelineData
	{
		public List<GAFAtlasData> atlases = new List<GAFAtlasData>();
		public List<GAFObjectData> objects = new List<GAFObjectData>();
		public List<GAFObjectData> masks = new List<GAFObjectData>();
	}

	public class GAFAtlasData
	{
		public GAFAtlasData(float scale, Dictionary<uint, GAFTexturesData> textures, Dictionary<uint, GAFAtlasElementData> elements)
		{
			this.scale = scale;
			this.textures = textures;
			this.elements = elements;
		}

		public float scale { get; private set; }
		public Dictionary<uint, GAFTexturesData> textures { get; private set; }
		public Dictionary<uint, GAFAtlasElementData> elements { get; private set; }
	}

	public class GAFTexturesData
	{
		public GAFTexturesData(uint id, Dictionary<float, string> files)
		{
			this.id = id;
			this.files = files;
		}

		public uint id { get; private set; }
		public Dictionary<float, string> files { get; private set; }
	}

	public class GAFAtlasElementData
	{
		public GAFAtlasElementData(uint id, float pivotX, float pivotY, float s9x, float s9y, float width, float height, uint atlasId, float rotation, Rect rect)
		{
			this.id = id;
			this.pivotX = pivotX;
			this.pivotY = pivotY;
			this.scale9GridLeft = s9x;
			this.scale9GridTop = s9y;
			this.width = width;
			this.height = height;
			this.atlasID = atlasId;
			this.rotation = rotation;
			this.rect = rect;
		}

		public uint id { get; private set; }
		public float pivotX { get; private set; }
		public float pivotY { get; private set; }
		public float scale9GridLeft { get; private set; }
		public float scale9GridTop { get; private set; }
		public float width { get; private set; }
		public float height { get; private set; }
		public uint atlasID { get; private set; }
		public float rotation { get; private set; }
		public Rect rect { get; private set; }
	}

	public class GAFObjectData
	{
		/// <param name="type">a GAFInternal.Data.GAFObjectType value</param>
		public GAFObjectData(uint id, uint atlasElementId, Enum type)
		{
			this.id = id;
			this.atlasElementID = atlasElementId;
			this.type = type;
		}

		public uint id { get; private set; }
		public uint atlasElementID { get; private set; }
		public Enum type { get; private set; }
	}

	/// <summary>One object's state in one frame; the client only names the type.</summary>
	public class GAFObjectStateData
	{
	}

	public class GAFSequenceData
	{
		public GAFSequenceData(string name, uint startFrame, uint endFrame)
		{
			this.name = name;
			this.startFrame = startFrame;
			this.endFrame = endFrame;
		}

		public string name { get; private set; }
		public uint startFrame { get; private set; }
		public uint endFrame { get; private set; }
	}
}

namespace GAFInternal.Objects
{
	/// <summary>The renderer side of a GAF object; the client only names the type.</summary>
	public interface IGAFObjectImpl
	{
	}

	/// <summary>An object drawn through a mask; the client only names the type.</summary>
	public interface IGAFMaskedInternal
	{
	}
}

namespace GAFInternal.Reader
{
	/// <summary>Header of one tag in a .gaf stream; the in-source readers only name the type.</summary>
	public class TagRecord
	{
	}

	public abstract class TagBase
	{
		public abstract void Read(TagRecord _Tag, BinaryReader _GAFFileReader, ref GAFAnimationData _SharedData, ref GAFTimelineData _CurrentTimeline);
	}

	public static class GAFReader
	{
		/// <summary>A UInt16 byte length, then that many UTF-8 bytes.</summary>
		public static string ReadString(BinaryReader reader)
		{
			ushort length = reader.ReadUInt16();
			return Encoding.UTF8.GetString(reader.ReadBytes(length));
		}

		public static Vector2 ReadVector2(BinaryReader reader)
		{
			float x = reader.ReadSingle();
			float y = reader.ReadSingle();
			return new Vector2(x, y);
		}

		public static Rect ReadRect(BinaryReader reader)
		{
			float x = reader.ReadSingle();
			float y = reader.ReadSingle();
			float width = reader.ReadSingle();
			float height = reader.ReadSingle();
			return new Rect(x, y, width, height);
		}
	}
}
