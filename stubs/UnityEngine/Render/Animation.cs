// Stand-in for UnityEngine's Animator, AnimatorStateInfo and AvatarIKGoal (Unity is not on this machine).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }

    public struct AnimatorStateInfo
    {
        internal string _name;
        internal float _length, _speed;

        public bool IsName(string name) { return _name != null && (name == _name || name.EndsWith("." + _name)); }
        public float length { get { return _length; } }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<int, float> _floats = new Dictionary<int, float>();
        internal Dictionary<int, bool> _bools = new Dictionary<int, bool>();
        internal Dictionary<int, int> _ints = new Dictionary<int, int>();
        internal HashSet<int> _triggers = new HashSet<int>();
        internal Dictionary<int, string> _stateByLayer = new Dictionary<int, string>();
        internal Dictionary<AvatarIKGoal, Vector3> _ikPos = new Dictionary<AvatarIKGoal, Vector3>();
        internal Dictionary<AvatarIKGoal, float> _ikWeight = new Dictionary<AvatarIKGoal, float>();
        internal Vector3 _lookAtPosition;
        internal float _lookAtWeight;
        internal float _speed = 1f;

        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
                return (int)h;
            }
        }

        public void SetFloat(string name, float value) { _floats[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { _floats[id] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { float f; return _floats.TryGetValue(id, out f) ? f : 0f; }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { _stateByLayer[layer < 0 ? 0 : layer] = stateName; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string s;
            _stateByLayer.TryGetValue(layerIndex, out s);
            return new AnimatorStateInfo { _name = s, _length = 1f, _speed = _speed };
        }

        public void SetLookAtPosition(Vector3 lookAtPosition) { _lookAtPosition = lookAtPosition; }
        public void SetLookAtWeight(float weight) { _lookAtWeight = weight; }
        public Vector3 lookAtPositionInternal { get { return _lookAtPosition; } }
        public float lookAtWeightInternal { get { return _lookAtWeight; } }

        internal override void OnClonedInternal(Component source)
        {
            _floats = new Dictionary<int, float>(_floats);
            _bools = new Dictionary<int, bool>(_bools);
            _ints = new Dictionary<int, int>(_ints);
            _triggers = new HashSet<int>(_triggers);
            _stateByLayer = new Dictionary<int, string>(_stateByLayer);
            _ikPos = new Dictionary<AvatarIKGoal, Vector3>(_ikPos);
            _ikWeight = new Dictionary<AvatarIKGoal, float>(_ikWeight);
        }
    }
}
