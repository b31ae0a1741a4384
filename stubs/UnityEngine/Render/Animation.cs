// Stand-in for UnityEngine's Animator and AnimatorStateInfo (Unity is not on this machine).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string _name;

        public bool IsName(string name) { return _name != null && (name == _name || name.EndsWith("." + _name)); }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<int, float> _floats = new Dictionary<int, float>();
        internal Dictionary<int, string> _stateByLayer = new Dictionary<int, string>();
        internal Vector3 _lookAtPosition;
        internal float _lookAtWeight;

        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
                return (int)h;
            }
        }

        /// <summary>
        /// Stores any name, unlike Unity, which sets only parameters its controller defines and
        /// warns on the rest.
        /// </summary>
        public void SetFloat(string name, float value) { _floats[StringToHash(name)] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { float f; return _floats.TryGetValue(id, out f) ? f : 0f; }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        /// <summary>
        /// Records the state at once, with a layer below zero meaning layer 0; Unity switches on
        /// the next update, so the state info read right after Play still shows the earlier state
        /// there.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { _stateByLayer[layer < 0 ? 0 : layer] = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string s;
            _stateByLayer.TryGetValue(layerIndex, out s);
            return new AnimatorStateInfo { _name = s };
        }

        public void SetLookAtPosition(Vector3 lookAtPosition) { _lookAtPosition = lookAtPosition; }
        public void SetLookAtWeight(float weight) { _lookAtWeight = weight; }
        public Vector3 lookAtPositionInternal { get { return _lookAtPosition; } }
        public float lookAtWeightInternal { get { return _lookAtWeight; } }

        internal override void OnClonedInternal(Component source)
        {
            _floats = new Dictionary<int, float>(_floats);
            _stateByLayer = new Dictionary<int, string>(_stateByLayer);
        }
    }
}
