using System;
using System.Numerics;
using System.Security.Cryptography;

namespace TelvoTor
{
    /// <summary>
    /// Non-negative arbitrary-precision integer for TestRSAKeysForm, held in a BigInteger. It is
    /// seen as a row of 32-bit digits: GetIndex() is the index of the highest non-zero digit and
    /// MakeRandomOdd(Index) fills digits 0 to Index.
    /// </summary>
    internal class Integer
    {
        private BigInteger Value;
        private RandomNumberGenerator RandomGen;

        internal Integer()
        {
            Value = BigInteger.Zero;
            RandomGen = RandomNumberGenerator.Create();
        } //end of constructor


        internal BigInteger GetBigInteger()
        {
            return Value;
        } //end of GetBigInteger()


        internal void SetFromBigInteger(BigInteger ToSet)
        {
            if (ToSet.Sign < 0)
                throw new Exception("Integer.SetFromBigInteger(): the value can't be negative.");

            Value = ToSet;
        } //end of SetFromBigInteger()


        internal void SetFromULong(ulong ToSet)
        {
            Value = new BigInteger(ToSet);
        } //end of SetFromULong()


        internal void AddULong(ulong ToAdd)
        {
            Value += ToAdd;
        } //end of AddULong()


        internal void Copy(Integer CopyFrom)
        {
            Value = CopyFrom.Value;
        } //end of Copy()


        internal bool IsZero()
        {
            return Value.IsZero;
        } //end of IsZero()


        internal bool IsOne()
        {
            return Value.IsOne;
        } //end of IsOne()


        internal bool IsEqual(Integer ToCompare)
        {
            return Value == ToCompare.Value;
        } //end of IsEqual()


        /// <summary>
        /// Index of the highest non-zero 32-bit digit; 0 for values below 2^32 (and for zero).
        /// </summary>
        internal int GetIndex()
        {
            byte[] Bytes = Value.ToByteArray();   // Little endian, may end with a sign byte of 0.
            int Highest = Bytes.Length - 1;
            while ((Highest > 0) && (Bytes[Highest] == 0))
                Highest--;

            return Highest / 4;
        } //end of GetIndex()


        /// <summary>
        /// Random digits 0 to Index (Index + 1 digits of 32 bits), with the lowest bit set. The top
        /// digit may come out zero, so callers check GetIndex() afterwards.
        /// </summary>
        internal void MakeRandomOdd(int Index)
        {
            if (Index < 0)
                Index = 0;

            byte[] Bytes = new byte[((Index + 1) * 4) + 1];
            RandomGen.GetBytes(Bytes);
            Bytes[Bytes.Length - 1] = 0;   // Keeps the value positive.
            Bytes[0] |= 1;
            Value = new BigInteger(Bytes);
        } //end of MakeRandomOdd()

    } //end of class Integer
} //end of namespace
