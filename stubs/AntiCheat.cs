// Stand-in for the Anti-Cheat Toolkit's obscured types: the value is kept XOR-ed with a random key
// in memory. Nothing reads them back, so there is no way back.
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        int key, hiddenValue;

        public static implicit operator ObscuredInt(int value)
        {
            int key = UnityEngine.Random.Range(1, int.MaxValue);
            return new ObscuredInt { key = key, hiddenValue = value ^ key };
        }
    }

    public struct ObscuredString
    {
        char key;
        char[] hiddenValue;

        public static implicit operator ObscuredString(string value)
        {
            char key = (char)UnityEngine.Random.Range(1, char.MaxValue);
            return new ObscuredString { key = key, hiddenValue = value.Select(c => (char)(c ^ key)).ToArray() };
        }
    }
}
