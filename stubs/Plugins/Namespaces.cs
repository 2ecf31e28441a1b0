// Stands in for outside namespaces that the client names only in `using` lines (Unity UI, Events and
// Assertions modules, DragonBones, Tencent Pandora, an old Facebook plugin); nothing in
// them is used. A namespace exists in C# only with a type in it, hence one internal placeholder each.
namespace UnityEngine.UI { class Placeholder { } }
namespace UnityEngine.Events { class Placeholder { } }
namespace UnityEngine.Assertions { class Placeholder { } }
namespace DragonBones { class Placeholder { } }
namespace com.tencent.pandora { class Placeholder { } }
namespace com.facebook.FacebookUnity { class Placeholder { } }
