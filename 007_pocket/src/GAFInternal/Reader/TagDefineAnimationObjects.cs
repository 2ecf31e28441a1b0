/*
 * Reads an object-definition tag: a 32-bit count, then per object its ID and constructor ID, each
 * stored in the root timeline's objects.
 */
using System.IO;
using GAFInternal.Data;

namespace GAFInternal.Reader
{
	public class TagDefineAnimationObjects : TagBase
	{
		public TagDefineAnimationObjects()
		{
			
		}
		
		public override void Read(TagRecord _Tag, BinaryReader _GAFFileReader, ref GAFAnimationData _SharedData, ref GAFTimelineData _CurrentTimeline)
		{
			uint _ObjectsCount = _GAFFileReader.ReadUInt32();
			for(uint _ObjectInd = 0; _ObjectInd < _ObjectsCount; _ObjectInd++)
			{
				uint	_ObjectId = _GAFFileReader.ReadUInt32();
				uint	_ConstructorID = _GAFFileReader.ReadUInt32();
				// This layout carries no type field, so every object is recorded as Texture.
				_SharedData.rootTimeline.objects.Add(new GAFObjectData(_ObjectId, _ConstructorID, GAFObjectType.Texture));
			}
		}
	}
}
