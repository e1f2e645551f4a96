// Stand-in for the Spine runtime: a posed instance of SkeletonData. Bones keep their local
// transform (x, y, rotation, scale) and compute their world transform from the parent chain;
// slots hold colour and attachment; the skeleton keeps flip, tint colour and skin.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Skeleton
    {
        public SkeletonData data;
        public List<Bone> bones;
        public List<Slot> slots;
        public Skin skin;
        public float r = 1, g = 1, b = 1, a = 1;
        public bool flipX, flipY;
        public float x, y;

        public Skeleton(SkeletonData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;

            bones = new List<Bone>(data.bones.Count);
            foreach (BoneData boneData in data.bones)
            {
                Bone parent = boneData.parent == null ? null : bones[data.bones.IndexOf(boneData.parent)];
                bones.Add(new Bone(boneData, this, parent));
            }

            slots = new List<Slot>(data.slots.Count);
            foreach (SlotData slotData in data.slots)
                slots.Add(new Slot(slotData, bones[data.bones.IndexOf(slotData.boneData)]));

            UpdateWorldTransform();
        }

        public SkeletonData Data { get { return data; } }
        public List<Bone> Bones { get { return bones; } }
        public List<Slot> Slots { get { return slots; } }
        public Skin Skin { get { return skin; } set { skin = value; } }
        public float R { get { return r; } set { r = value; } }
        public float G { get { return g; } set { g = value; } }
        public float B { get { return b; } set { b = value; } }
        public float A { get { return a; } set { a = value; } }
        public bool FlipX { get { return flipX; } set { flipX = value; } }
        public bool FlipY { get { return flipY; } set { flipY = value; } }

        /// <summary>Bones are listed parents first, so one pass updates every world transform.</summary>
        public void UpdateWorldTransform()
        {
            for (int i = 0; i < bones.Count; i++)
                bones[i].UpdateWorldTransform(flipX, flipY);
        }

        public void SetToSetupPose()
        {
            SetBonesToSetupPose();
            SetSlotsToSetupPose();
        }

        public void SetBonesToSetupPose()
        {
            for (int i = 0; i < bones.Count; i++)
                bones[i].SetToSetupPose();
        }

        public void SetSlotsToSetupPose()
        {
            // Resets only each slot's colour and attachment; the Spine runtime's version also
            // restores the draw order to the slot order, and this stub keeps no draw order.
            for (int i = 0; i < slots.Count; i++)
                slots[i].SetToSetupPose(i);
        }

        public Bone FindBone(string boneName)
        {
            if (boneName == null) throw new ArgumentNullException("boneName");
            return bones.Find(bone => bone.data.name == boneName);
        }

        /// <summary>Throws ArgumentException when the data has no skin of that name.</summary>
        public void SetSkin(string skinName)
        {
            Skin found = data.FindSkin(skinName);
            if (found == null) throw new ArgumentException("Skin not found: " + skinName);
            SetSkin(found);
        }

        /// <summary>
        /// Only stores the skin, so slot attachments stay as they were until SetSlotsToSetupPose
        /// looks them up again; the Spine runtime's SetSkin also swaps in the new skin's
        /// attachments for slots holding the old skin's.
        /// </summary>
        public void SetSkin(Skin newSkin)
        {
            skin = newSkin;
        }

        /// <summary>Looks in the current skin, then in the data's default skin.</summary>
        public Attachment GetAttachment(int slotIndex, string attachmentName)
        {
            if (attachmentName == null) return null;
            Attachment attachment = skin == null ? null : skin.GetAttachment(slotIndex, attachmentName);
            if (attachment == null && data.defaultSkin != null)
                attachment = data.defaultSkin.GetAttachment(slotIndex, attachmentName);
            return attachment;
        }
    }

    public class Bone
    {
        public BoneData data;
        public Skeleton skeleton;
        public Bone parent;
        public float x, y, rotation, scaleX, scaleY;
        public float m00, m01, m10, m11;
        public float worldX, worldY, worldRotation, worldScaleX, worldScaleY;

        public Bone(BoneData data, Skeleton skeleton, Bone parent)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;
            this.skeleton = skeleton;
            this.parent = parent;
            ApplyAnimation = true;
            SetToSetupPose();
        }

        public BoneData Data { get { return data; } }
        /// <summary>When false, animation timelines leave this bone's pose to the code.</summary>
        public bool ApplyAnimation { get; set; }
        public float Rotation { get { return rotation; } set { rotation = value; } }
        public float WorldX { get { return worldX; } }
        public float WorldY { get { return worldY; } }
        public float WorldRotation { get { return worldRotation; } }

        /// <summary>World transform from the parent's (or the skeleton's position and flip for the root).</summary>
        public void UpdateWorldTransform(bool flipX, bool flipY)
        {
            if (parent != null)
            {
                worldX = x * parent.m00 + y * parent.m01 + parent.worldX;
                worldY = x * parent.m10 + y * parent.m11 + parent.worldY;
                worldScaleX = data.inheritScale ? parent.worldScaleX * scaleX : scaleX;
                worldScaleY = data.inheritScale ? parent.worldScaleY * scaleY : scaleY;
                worldRotation = data.inheritRotation ? parent.worldRotation + rotation : rotation;
            }
            else
            {
                float sx = skeleton == null ? 0 : skeleton.x, sy = skeleton == null ? 0 : skeleton.y;
                worldX = (flipX ? -x : x) + sx;
                worldY = (flipY ? -y : y) + sy;
                worldScaleX = scaleX;
                worldScaleY = scaleY;
                worldRotation = rotation;
            }
            double radians = worldRotation * Math.PI / 180;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            m00 = cos * worldScaleX;
            m10 = sin * worldScaleX;
            m01 = -sin * worldScaleY;
            m11 = cos * worldScaleY;
            if (flipX)
            {
                m00 = -m00;
                m01 = -m01;
            }
            if (flipY)
            {
                m10 = -m10;
                m11 = -m11;
            }
        }

        public void SetToSetupPose()
        {
            x = data.x;
            y = data.y;
            rotation = data.rotation;
            scaleX = data.scaleX;
            scaleY = data.scaleY;
        }

        public override string ToString()
        {
            return data.name;
        }
    }

    public class Slot
    {
        public SlotData data;
        public Bone bone;
        public float r, g, b, a;
        public Attachment attachment;

        public Slot(SlotData data, Bone bone)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (bone == null) throw new ArgumentNullException("bone");
            this.data = data;
            this.bone = bone;
            r = data.r; g = data.g; b = data.b; a = data.a;
        }

        public void SetToSetupPose(int slotIndex)
        {
            r = data.r; g = data.g; b = data.b; a = data.a;
            attachment = bone.skeleton == null ? null : bone.skeleton.GetAttachment(slotIndex, data.attachmentName);
        }

        public override string ToString()
        {
            return data.name;
        }
    }
}
