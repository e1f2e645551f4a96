// Stand-in for Anti-Cheat Toolkit (Code Stage's obscured types): ObscuredInt and ObscuredFloat keep their
// value XOR-encoded in memory and convert to and from int/float implicitly, so callers use them as numbers.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Decoding here is only an XOR with a fixed key, with no check on the result; in Anti-Cheat
    /// Toolkit the obscured types can also keep a plain fake copy, so that its cheating detector
    /// reports when that copy is changed in memory, which this stub never does.
    /// </summary>
    [Serializable]
    public struct ObscuredInt : IEquatable<ObscuredInt>
    {
        private const int CryptoKey = 0x2F6A9D3;

        private int hiddenValue;
        private bool inited;

        private ObscuredInt(int value)
        {
            hiddenValue = value ^ CryptoKey;
            inited = true;
        }

        // A default (never set) value decodes as 0.
        private int Decrypt()
        {
            return inited ? hiddenValue ^ CryptoKey : 0;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.Decrypt();
        }

        public static ObscuredInt operator ++(ObscuredInt value)
        {
            return value.Decrypt() + 1;
        }

        public static ObscuredInt operator --(ObscuredInt value)
        {
            return value.Decrypt() - 1;
        }

        public bool Equals(ObscuredInt other)
        {
            return Decrypt() == other.Decrypt();
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredInt && Equals((ObscuredInt)obj);
        }

        public override int GetHashCode()
        {
            return Decrypt().GetHashCode();
        }

        public override string ToString()
        {
            return Decrypt().ToString();
        }
    }

    [Serializable]
    public struct ObscuredFloat : IEquatable<ObscuredFloat>
    {
        private const int CryptoKey = 0x1B4E7C25;

        private int hiddenValue;
        private bool inited;

        private ObscuredFloat(float value)
        {
            hiddenValue = BitConverter.SingleToInt32Bits(value) ^ CryptoKey;
            inited = true;
        }

        // A default (never set) value decodes as 0.
        private float Decrypt()
        {
            return inited ? BitConverter.Int32BitsToSingle(hiddenValue ^ CryptoKey) : 0f;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return value.Decrypt();
        }

        public bool Equals(ObscuredFloat other)
        {
            return Decrypt().Equals(other.Decrypt());
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredFloat && Equals((ObscuredFloat)obj);
        }

        public override int GetHashCode()
        {
            return Decrypt().GetHashCode();
        }

        public override string ToString()
        {
            return Decrypt().ToString();
        }
    }
}
