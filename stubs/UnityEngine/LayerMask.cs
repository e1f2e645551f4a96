// Stand-in for the Unity engine: LayerMask, a 32-bit mask of layers, and the project's layer names.
// The project's layer settings are not in the checkout, so the table holds the engine's built-in
// layers and the user layers the scripts ask for by name, from layer 8 up. Unknown names give -1
// as in the engine.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] s_names = new string[32];

        static LayerMask()
        {
            s_names[0] = "Default";
            s_names[1] = "TransparentFX";
            s_names[2] = "Ignore Raycast";
            s_names[4] = "Water";
            s_names[5] = "UI";
            string[] user = { "Player", "Enemy", "Slug", "Floor", "SectorBlock", "UserBlock", "SkillObject",
                "DetectRayGround", "DetectRayTarget", "DetectRayAttackLine", "DetectRayTouch" };
            for (int i = 0; i < user.Length; i++)
                s_names[8 + i] = user[i];
        }

        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask mask;
            mask.m_Mask = intVal;
            return mask;
        }

        public static string LayerToName(int layer)
        {
            if (layer < 0 || layer >= 32) return "";
            return s_names[layer] ?? "";
        }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            for (int i = 0; i < 32; i++)
                if (s_names[i] == layerName) return i;
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
