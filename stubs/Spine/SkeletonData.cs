// Stand-in for the Spine runtime: the setup data of a skeleton (bones, slots, skins, events and
// named animations). Nothing is read from skeleton JSON here; the data is built in code through
// AddBone/AddSlot/AddSkin/AddEvent/AddAnimation and found again by name.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class SkeletonData
    {
        public string name;
        public List<BoneData> bones = new List<BoneData>();
        public List<SlotData> slots = new List<SlotData>();
        public List<Skin> skins = new List<Skin>();
        public Skin defaultSkin;
        public List<EventData> events = new List<EventData>();
        public List<Animation> animations = new List<Animation>();

        public string Name { get { return name; } set { name = value; } }
        public List<BoneData> Bones { get { return bones; } }
        public List<SlotData> Slots { get { return slots; } }
        public List<Skin> Skins { get { return skins; } set { skins = value; } }
        public Skin DefaultSkin { get { return defaultSkin; } set { defaultSkin = value; } }
        public List<EventData> Events { get { return events; } set { events = value; } }
        public List<Animation> Animations { get { return animations; } set { animations = value; } }

        public void AddBone(BoneData bone)
        {
            if (bone == null) throw new ArgumentNullException("bone");
            bones.Add(bone);
        }

        public BoneData FindBone(string boneName)
        {
            int index = FindBoneIndex(boneName);
            return index < 0 ? null : bones[index];
        }

        public int FindBoneIndex(string boneName)
        {
            if (boneName == null) throw new ArgumentNullException("boneName");
            return bones.FindIndex(b => b.Name == boneName);
        }

        public void AddSlot(SlotData slot)
        {
            if (slot == null) throw new ArgumentNullException("slot");
            slots.Add(slot);
        }

        public SlotData FindSlot(string slotName)
        {
            int index = FindSlotIndex(slotName);
            return index < 0 ? null : slots[index];
        }

        public int FindSlotIndex(string slotName)
        {
            if (slotName == null) throw new ArgumentNullException("slotName");
            return slots.FindIndex(s => s.Name == slotName);
        }

        public void AddSkin(Skin skin)
        {
            if (skin == null) throw new ArgumentNullException("skin");
            skins.Add(skin);
        }

        public Skin FindSkin(string skinName)
        {
            if (skinName == null) throw new ArgumentNullException("skinName");
            return skins.Find(s => s.Name == skinName);
        }

        public void AddEvent(EventData eventData)
        {
            if (eventData == null) throw new ArgumentNullException("eventData");
            events.Add(eventData);
        }

        public EventData FindEvent(string eventDataName)
        {
            if (eventDataName == null) throw new ArgumentNullException("eventDataName");
            return events.Find(e => e.Name == eventDataName);
        }

        public void AddAnimation(Animation animation)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            animations.Add(animation);
        }

        /// <summary>The animation of that name, or null when the data has none.</summary>
        public Animation FindAnimation(string animationName)
        {
            int index = GetIndex(animationName);
            return index < 0 ? null : animations[index];
        }

        /// <summary>Index of the named animation in Animations, -1 when missing.</summary>
        public int GetIndex(string animationName)
        {
            if (animationName == null) throw new ArgumentNullException("animationName");
            return animations.FindIndex(a => a.Name == animationName);
        }

        public override string ToString()
        {
            return name ?? base.ToString();
        }
    }

    public class BoneData
    {
        public string name;
        public BoneData parent;
        public float length, x, y, rotation, scaleX = 1, scaleY = 1;
        public bool inheritScale = true, inheritRotation = true;

        public BoneData(string name, BoneData parent)
        {
            if (name == null) throw new ArgumentNullException("name");
            this.name = name;
            this.parent = parent;
        }

        public string Name { get { return name; } }

        public override string ToString()
        {
            return name;
        }
    }

    public class SlotData
    {
        public string name;
        public BoneData boneData;
        public float r = 1, g = 1, b = 1, a = 1;
        public string attachmentName;

        public SlotData(string name, BoneData boneData)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (boneData == null) throw new ArgumentNullException("boneData");
            this.name = name;
            this.boneData = boneData;
        }

        public string Name { get { return name; } }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>Attachments by slot index and name.</summary>
    public class Skin
    {
        public string name;
        private readonly Dictionary<KeyValuePair<int, string>, Attachment> attachments = new Dictionary<KeyValuePair<int, string>, Attachment>();

        public Skin(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            this.name = name;
        }

        public string Name { get { return name; } }

        /// <summary>
        /// A null attachment is stored here and later read back as null, while the Spine runtime
        /// throws ArgumentNullException for it.
        /// </summary>
        public void AddAttachment(int slotIndex, string name, Attachment attachment)
        {
            attachments[new KeyValuePair<int, string>(slotIndex, name)] = attachment;
        }

        public Attachment GetAttachment(int slotIndex, string name)
        {
            Attachment attachment;
            attachments.TryGetValue(new KeyValuePair<int, string>(slotIndex, name), out attachment);
            return attachment;
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Attachment can be created directly here, while in the Spine runtime it is abstract and only
    /// subclasses such as RegionAttachment are made.
    /// </summary>
    public class Attachment
    {
        public Attachment(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A page of a texture atlas, as handed to a TextureLoader.</summary>
    public class AtlasPage
    {
        public string name;
        public object rendererObject;
        public int width, height;
        public TextureWrap uWrap, vWrap;
    }

    public class EventData
    {
        public string name;

        public EventData(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            this.name = name;
        }

        public string Name { get { return name; } }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>An event fired by an animation.</summary>
    public class Event
    {
        public Event(EventData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            Data = data;
        }

        public EventData Data { get; private set; }

        public override string ToString()
        {
            return Data.Name;
        }
    }
}
