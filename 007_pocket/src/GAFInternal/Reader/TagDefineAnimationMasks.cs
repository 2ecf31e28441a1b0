/*
 * Reads a mask-definition tag from the binary stream: a 32-bit count, then that many pairs of mask
 * ID and masked ID, each added to the root timeline's masks.
 */
using System.IO;
using GAFInternal.Data;

namespace GAFInternal.Reader
{
	public class TagDefineAnimationMasks : TagBase
	{
		public TagDefineAnimationMasks()
		{

		}
		
		public override void Read(TagRecord _Tag, BinaryReader _GAFFileReader, ref GAFAnimationData _SharedData, ref GAFTimelineData _CurrentTimeline)
		{
			uint _MasksCount = _GAFFileReader.ReadUInt32();
			for(uint _MaskInd = 0; _MaskInd < _MasksCount; _MaskInd++)
			{
				uint	_MaskID = _GAFFileReader.ReadUInt32();
				uint	_MaskedID = _GAFFileReader.ReadUInt32();
				// This layout has no type field, so each mask is recorded as Texture.
				_SharedData.rootTimeline.masks.Add(new GAFObjectData(_MaskID, _MaskedID, GAFObjectType.Texture));
			}
		}
	}
}
