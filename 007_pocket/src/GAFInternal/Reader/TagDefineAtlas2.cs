/*
 * Parses an atlas tag into one GAFAtlasData appended to the current timeline. Its layout matches
 * TagDefineAtlas up to each element's ID, after which a flag byte says whether a rect follows.
 * Unlike TagDefineAtlas, it does not record the atlas scale or texture scales in the shared lists.
 */
using System.Collections.Generic;
using System.IO;
using GAFInternal.Data;
using UnityEngine;

namespace GAFInternal.Reader
{
	public class TagDefineAtlas2 : TagBase
	{
		public TagDefineAtlas2()
		{
			
		}
		
		public override void Read(TagRecord _Tag, BinaryReader _GAFFileReader, ref GAFAnimationData _SharedData, ref GAFTimelineData _CurrentTimeline)
		{
			float			_Scale = _GAFFileReader.ReadSingle();
			Dictionary<uint, GAFTexturesData>		_TextureInfos = new Dictionary<uint, GAFTexturesData>();
			Dictionary<uint, GAFAtlasElementData>	_AtlasElements = new Dictionary<uint, GAFAtlasElementData>();
			// The group count is one byte, so there are at most 255 groups, and each group's
			// texture count is also one byte.
			byte			_TextureInfoCount = _GAFFileReader.ReadByte();
			for(byte _TextureCsfInd = 0; _TextureCsfInd < _TextureInfoCount; _TextureCsfInd++)
			{
				uint	_TextureAtlasId = _GAFFileReader.ReadUInt32();
				byte	_TexturesCount = _GAFFileReader.ReadByte();
				Dictionary<float, string>			_Textures = new Dictionary<float, string>();
				for(byte _TextureInd = 0; _TextureInd < _TexturesCount; _TextureInd++)
				{
					string	_TextureSource = GAFReader.ReadString(_GAFFileReader);
					float	_TextureScale = _GAFFileReader.ReadSingle();
					// A repeated scale within one group throws ArgumentException from
					// Dictionary.Add.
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
				// Only the value 1 causes a rect to be read; any other byte leaves the default
				// empty Rect and reads nothing further.
				byte	_IsWithRect = _GAFFileReader.ReadByte();
				Rect	_Rect = new Rect();
				if(_IsWithRect == 1)
				{
					_Rect = GAFReader.ReadRect(_GAFFileReader);
				}
				// A repeated element ID throws ArgumentException and stops the read of this tag.
				_AtlasElements.Add((uint)_Id, new GAFAtlasElementData((uint)_Id, (float)_Pivot.x, (float)_Pivot.y, (float)_Scale9GridSize.x, (float)_Scale9GridSize.y, (float)_Width, (float)_Height, (uint)_Atlas, (float)_Rotation, _Rect));
			}
			// Added to the current timeline, so each timeline keeps its own atlases.
			_CurrentTimeline.atlases.Add(new GAFAtlasData(_Scale, _TextureInfos, _AtlasElements));
		}
	}
}
