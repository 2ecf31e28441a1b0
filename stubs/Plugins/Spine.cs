// Stands in for the Spine runtime types (spine-csharp, spine-unity) that the client's in-source
// Spine/SpineTypes.cs names in its interfaces; nothing uses their members.
namespace Spine
{
	public class AtlasPage
	{
	}

	public class Skeleton
	{
	}

	public class AnimationState
	{
	}
}

namespace Spine.Unity
{
	public class SkeletonDataAsset
	{
	}
}
