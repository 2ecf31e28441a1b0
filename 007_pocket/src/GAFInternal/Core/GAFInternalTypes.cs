/*
 * Defines enums and interfaces for GAF animation playback: wrap mode, color-channel indexes,
 * filter and object kinds, and the contracts that objects and masks implement. Masks keep a
 * stencil id and a register/unregister pair for masked objects.
 */
using System;
using System.Collections.Generic;

namespace GAFInternal.Core
{
    public enum GAFWrapMode
    {
        Once = 0,
        Loop = 1,
    }
}

namespace GAFInternal.Data
{
    public enum GAFColorTransformIndex
    {
        GAFCTI_R = 0,
        GAFCTI_G = 1,
        GAFCTI_B = 2,
        GAFCTI_A = 3,
        /// <summary>
        /// COUNT is 4, the number of channels from R 0 to A 3, so it can size a per-channel array.
        /// </summary>
        COUNT = 4,
    }

    public enum GAFFilterType
    {
        GFT_None = -1,
        GFT_DropShadow = 0,
        GFT_Blur = 1,
        GFT_Glow = 2,
        GFT_ColorMatrix = 6,
    }

    public enum GAFObjectType
    {
        None = -1,
        Texture = 0,
        TextField = 1,
        Timeline = 2,
    }
}

namespace GAFInternal.Objects
{
    internal interface IGAFMaskInternal
    {
        int stencilID { get; }
        Dictionary<string, UnityEngine.Material> materials { get; }
        void update();
        void registerMaskedObject(IGAFMaskedInternal _Masked);
        void unregisterMaskedObject(IGAFMaskedInternal _Masked);
    }

    public interface IGAFObject : IEquatable<IGAFObject>
    {
        uint objectID { get; }
        string name { get; }
        GAFInternal.Data.GAFObjectType type { get; }
        IGAFObjectImpl impl { get; }
        void reload();
        void updateToState(GAFInternal.Data.GAFObjectStateData _State, bool _Refresh);
        void cleanUp();
    }

    [Flags]
    public enum ObjectBehaviourType
    {
        Simple = 0,
        Mask = 1,
        Masked = 2,
        Filtered = 4,
        Colored = 8,
        /// <summary>
        /// Complex is 6, Masked 2 | Filtered 4, a combination rather than a separate bit.
        /// </summary>
        Complex = 6,
    }
}
