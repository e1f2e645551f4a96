/*
 * Extension points for a skeletal animation runtime: creating attachments per skin, loading and
 * unloading textures, and applying timelines to a skeleton.
 */
using System.Collections.Generic;

namespace Spine
{
    public interface AttachmentLoader
    {
        Attachment NewAttachment(Skin skin, AttachmentType type, string name);
    }

    public enum AttachmentType
    {
        region = 0,
        regionsequence = 1,
        boundingbox = 2,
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

    public interface Timeline
    {
        /// <summary>
        /// Apply takes the previous and current time, a list of events and an alpha value.
        /// </summary>
        void Apply(Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha);
    }
}
