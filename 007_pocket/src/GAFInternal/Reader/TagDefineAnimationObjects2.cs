/*
 * Reads the typed object tag: a 32-bit count, then per object its ID, constructor ID and a 16-bit
 * type, appended to the current timeline's objects.
 */
using System.IO;
using GAFInternal.Data;

namespace GAFInternal.Reader
{
	public class TagDefineAnimationObjects2 : TagBase
	{
		public TagDefineAnimationObjects2()
		{
			
		}
		
		public override void Read(TagRecord _Tag, BinaryReader _GAFFileReader, ref GAFAnimationData _SharedData, ref GAFTimelineData _CurrentTimeline)
		{
			uint _ObjectsCount = _GAFFileReader.ReadUInt32();
			for(uint _ObjectInd = 0; _ObjectInd < _ObjectsCount; _ObjectInd++)
			{
				uint _ObjectId = _GAFFileReader.ReadUInt32();
				uint _ConstructorID = _GAFFileReader.ReadUInt32();
				// The raw 16-bit value is cast to GAFObjectType as is; read order makes each
				// record ten bytes.
				GAFObjectType _Type = (GAFObjectType)_GAFFileReader.ReadUInt16();
				_CurrentTimeline.objects.Add(new GAFObjectData(_ObjectId, _ConstructorID, _Type));
			}
		}
	}
}
