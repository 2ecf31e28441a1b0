/*
 * Reads the typed mask tag: a 32-bit count, then per mask two 32-bit IDs and a 16-bit type, added
 * to the current timeline rather than the root one.
 */
using System.IO;
using GAFInternal.Data;

namespace GAFInternal.Reader
{
	public class TagDefineAnimationMasks2 : TagBase
	{
		public TagDefineAnimationMasks2()
		{

		}
		
		public override void Read(TagRecord _Tag, BinaryReader _GAFFileReader, ref GAFAnimationData _SharedData, ref GAFTimelineData _CurrentTimeline)
		{
			uint _MasksCount = _GAFFileReader.ReadUInt32();
			for(uint _MaskInd = 0; _MaskInd < _MasksCount; _MaskInd++)
			{
				uint		 _MaskID = _GAFFileReader.ReadUInt32();
				uint		 _MaskedID = _GAFFileReader.ReadUInt32();
				// The type comes after both IDs, so each record is 4 + 4 + 2 = 10 bytes.
				GAFObjectType _Type = (GAFObjectType)_GAFFileReader.ReadUInt16();
				_CurrentTimeline.masks.Add(new GAFObjectData(_MaskID, _MaskedID, _Type));
			}
		}
	}
}
