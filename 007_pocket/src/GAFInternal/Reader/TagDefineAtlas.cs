/*
 * Parses an atlas tag into one GAFAtlasData added to the root timeline. It reads the atlas scale,
 * then a one-byte count of texture groups, each holding source strings keyed by content scale.
 * After that come a 32-bit count of element records with pivot, scale-9 grid size, rotation,
 * width, height, atlas ID and element ID. Along the way, the atlas scale and each texture scale
 * are collected, without duplicates, into the shared data's scales and csfs lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GAFInternal.Data;
using UnityEngine;

namespace GAFInternal.Reader
{
	public class TagDefineAtlas : TagBase
	{
		public TagDefineAtlas()
		{

		}
		
		public override void Read(TagRecord _Tag, BinaryReader _GAFFileReader, ref GAFAnimationData _SharedData, ref GAFTimelineData _CurrentTimeline)
		{
			float				_Scale = _GAFFileReader.ReadSingle();
			// Only unseen values are added, so two atlases at scale 1 leave one entry.
			if(!_SharedData.scales.Contains(_Scale))
			{
				_SharedData.scales.Add(_Scale);
			}
			Dictionary<uint, GAFTexturesData>		_TextureInfos = new Dictionary<uint, GAFTexturesData>();
			Dictionary<uint, GAFAtlasElementData>	_AtlasElements = new Dictionary<uint, GAFAtlasElementData>();
			// Both texture loops use byte counts, so each holds at most 255 entries.
			byte		_TextureInfoCount = _GAFFileReader.ReadByte();
			for(byte _TextureCsfInd = 0; _TextureCsfInd < _TextureInfoCount; _TextureCsfInd++)
			{
				uint	_TextureAtlasId = _GAFFileReader.ReadUInt32();
				byte	_TexturesCount = _GAFFileReader.ReadByte();
				Dictionary<float, string>			_Textures = new Dictionary<float, string>();
				for(byte _TextureInd = 0; _TextureInd < _TexturesCount; _TextureInd++)
				{
					string	_TextureSource = GAFReader.ReadString(_GAFFileReader);
					float	_TextureScale = _GAFFileReader.ReadSingle();
					if(!_SharedData.csfs.Contains(_TextureScale))
					{
						_SharedData.csfs.Add(_TextureScale);
					}
					// Keyed by scale, so two sources with the same scale in one group throw
					// ArgumentException.
					_Textures.Add(_TextureScale, _TextureSource);
				}
				_TextureInfos.Add((uint)_TextureAtlasId, new GAFTexturesData((uint)_TextureAtlasId, _Textures));
			}
			
			uint		_ElementsCount = _GAFFileReader.ReadUInt32();
			for(uint _ElementInd = 0; _ElementInd < _ElementsCount; _ElementInd++)
			{
				Vector2	_Pivot = GAFReader.ReadVector2(_GAFFileReader);
				Vector2	_Scale9GridSize = GAFReader.ReadVector2(_GAFFileReader);
				float	_Rotation = _GAFFileReader.ReadSingle();
				float	_Width = _GAFFileReader.ReadSingle();
				float	_Height = _GAFFileReader.ReadSingle();
				uint	_Atlas = _GAFFileReader.ReadUInt32();
				uint	_Id = _GAFFileReader.ReadUInt32();
				// This layout has no rect field, so each element gets an empty Rect; a repeated
				// element ID throws ArgumentException.
				_AtlasElements.Add((uint)_Id, new GAFAtlasElementData((uint)_Id, (float)_Pivot.x, (float)_Pivot.y, (float)_Scale9GridSize.x, (float)_Scale9GridSize.y, (float)_Width, (float)_Height, (uint)_Atlas, (float)_Rotation, new Rect()));
			}
			_SharedData.rootTimeline.atlases.Add(new GAFAtlasData(_Scale, _TextureInfos, _AtlasElements));
		}
	}
}
