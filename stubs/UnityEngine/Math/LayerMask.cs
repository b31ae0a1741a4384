// Stand-in for UnityEngine's LayerMask (Unity is not on this machine).
namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;

        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        public int value { get => m_Mask; set => m_Mask = value; }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < s_Names.Length; i++) if (s_Names[i] != null && s_Names[i] == layerName) return i;
            return -1;
        }
        public static string LayerToName(int layer) => layer >= 0 && layer < s_Names.Length && s_Names[layer] != null ? s_Names[layer] : "";
        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null) throw new System.ArgumentNullException(nameof(layerNames));
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
