/*
 * Declares Spine runtime types: attachment, blend, path-constraint and texture-wrap modes, and
 * bone transform inheritance flags. It also declares update and constraint contracts, a texture
 * loader, and Unity-side skeleton component interfaces with their bone-update events.
 */
using System;

namespace Spine
{
    public enum AttachmentType
    {
        Region = 0,
        Boundingbox = 1,
        Mesh = 2,
        Linkedmesh = 3,
        Path = 4,
    }

    public enum BlendMode
    {
        normal = 0,
        additive = 1,
        multiply = 2,
        screen = 3,
    }

    /// <summary>
    /// Constraints are updatables with an Order value, so they can be sorted and updated in
    /// sequence alongside other updatables.
    /// </summary>
    public interface IConstraint : IUpdatable
    {
        int Order { get; }
    }

    public interface IUpdatable
    {
        void Update();
    }

    public enum PositionMode
    {
        Fixed = 0,
        Percent = 1,
    }

    public enum RotateMode
    {
        Tangent = 0,
        Chain = 1,
        ChainScale = 2,
    }

    public enum SpacingMode
    {
        Length = 0,
        Fixed = 1,
        Percent = 2,
    }

    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);
        void Unload(object texture);
    }

    public enum TextureWrap
    {
        MirroredRepeat = 0,
        ClampToEdge = 1,
        Repeat = 2,
    }

    [Flags]
    public enum TransformMode
    {
        Normal = 0,
        /// <summary>
        /// OnlyTranslation is 7, NoRotationOrReflection 1 | NoScale 2 | 4, and NoScaleOrReflection
        /// is 6, NoScale 2 | 4, so bit 4 appears only inside combinations.
        /// </summary>
        OnlyTranslation = 7,
        NoRotationOrReflection = 1,
        NoScale = 2,
        NoScaleOrReflection = 6,
    }
}

namespace Spine.Unity
{
    public interface IAnimationStateComponent
    {
        AnimationState AnimationState { get; }
    }

    public interface ISkeletonAnimation
    {
        event UpdateBonesDelegate UpdateLocal;
        event UpdateBonesDelegate UpdateWorld;
        event UpdateBonesDelegate UpdateComplete;
        void LateUpdate();
        Skeleton Skeleton { get; }
    }

    public interface ISkeletonComponent
    {
        SkeletonDataAsset SkeletonDataAsset { get; }
        Skeleton Skeleton { get; }
    }

    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
}
