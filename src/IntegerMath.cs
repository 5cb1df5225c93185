using System;
using System.Collections.Generic;
using System.Numerics;

namespace TelvoTor
{
    /// <summary>
    /// Arithmetic on Integer for TestRSAKeysForm. Each operation puts its result into the Integer
    /// named as the result (the first argument, or the GCD, Quotient and Remainder arguments) and
    /// leaves the other arguments as they were.
    /// </summary>
    internal class IntegerMath
    {
        private List<uint> SmallPrimes;

        internal IntegerMath()
        {
            // The primes below 1000, from a sieve.
            SmallPrimes = new List<uint>();
            bool[] Composite = new bool[1000];
            for (uint I = 2; I < 1000; I++)
            {
                if (Composite[I])
                    continue;

                SmallPrimes.Add(I);
                for (uint J = I * I; J < 1000; J += I)
                    Composite[J] = true;
            } //end for I
        } //end of constructor


        internal void Multiply(Integer Result, Integer ToMul)
        {
            Result.SetFromBigInteger(Result.GetBigInteger() * ToMul.GetBigInteger());
        } //end of Multiply()


        internal void MultiplyULong(Integer Result, ulong ToMul)
        {
            Result.SetFromBigInteger(Result.GetBigInteger() * ToMul);
        } //end of MultiplyULong()


        internal void DoSquare(Integer Result)
        {
            BigInteger X = Result.GetBigInteger();
            Result.SetFromBigInteger(X * X);
        } //end of DoSquare()


        /// <summary>
        /// Integer values can't be negative, so subtracting more than the value throws.
        /// </summary>
        internal void SubtractULong(Integer Result, ulong ToSub)
        {
            BigInteger X = Result.GetBigInteger() - ToSub;
            if (X.Sign < 0)
                throw new Exception("IntegerMath.SubtractULong(): the result would be negative.");

            Result.SetFromBigInteger(X);
        } //end of SubtractULong()


        /// <summary>
        /// Quotient = ToDivide / DivideBy and Remainder = ToDivide mod DivideBy. ToDivide and
        /// DivideBy are not changed. Dividing by zero throws.
        /// </summary>
        internal void Divide(Integer ToDivide, Integer DivideBy, Integer Quotient, Integer Remainder)
        {
            if (DivideBy.IsZero())
                throw new Exception("IntegerMath.Divide(): DivideBy is zero.");

            BigInteger Rem;
            BigInteger Quot = BigInteger.DivRem(ToDivide.GetBigInteger(), DivideBy.GetBigInteger(), out Rem);
            Quotient.SetFromBigInteger(Quot);
            Remainder.SetFromBigInteger(Rem);
        } //end of Divide()


        /// <summary>
        /// ToDivide mod Divisor, for a divisor that fits in 32 bits.
        /// </summary>
        internal ulong GetMod32(Integer ToDivide, ulong Divisor)
        {
            if (Divisor == 0)
                throw new Exception("IntegerMath.GetMod32(): Divisor is zero.");

            if ((Divisor >> 32) != 0)
                throw new Exception("IntegerMath.GetMod32(): Divisor is more than 32 bits.");

            return (ulong)(ToDivide.GetBigInteger() % Divisor);
        } //end of GetMod32()


        internal void GreatestCommonDivisor(Integer X, Integer Y, Integer GCD)
        {
            GCD.SetFromBigInteger(BigInteger.GreatestCommonDivisor(X.GetBigInteger(), Y.GetBigInteger()));
        } //end of GreatestCommonDivisor()


        /// <summary>
        /// Result = Result ^ Exponent mod Modulus, with the framework's ModPow.
        /// </summary>
        internal void ModularPower1(Integer Result, Integer Exponent, Integer Modulus)
        {
            if (Modulus.IsZero())
                throw new Exception("IntegerMath.ModularPower1(): Modulus is zero.");

            Result.SetFromBigInteger(BigInteger.ModPow(Result.GetBigInteger(), Exponent.GetBigInteger(), Modulus.GetBigInteger()));
        } //end of ModularPower1()


        /// <summary>
        /// Result = Result ^ Exponent mod Modulus by square and multiply over the exponent bits,
        /// lowest bit first. It must agree with ModularPower1 (TestModPowers checks that).
        /// </summary>
        internal void ModularPower2(Integer Result, Integer Exponent, Integer Modulus)
        {
            if (Modulus.IsZero())
                throw new Exception("IntegerMath.ModularPower2(): Modulus is zero.");

            BigInteger Mod = Modulus.GetBigInteger();
            BigInteger Base = Result.GetBigInteger() % Mod;
            BigInteger Exp = Exponent.GetBigInteger();
            BigInteger Answer = BigInteger.One % Mod;

            while (!Exp.IsZero)
            {
                if (!Exp.IsEven)
                    Answer = (Answer * Base) % Mod;

                Base = (Base * Base) % Mod;
                Exp >>= 1;
            } //end while

            Result.SetFromBigInteger(Answer);
        } //end of ModularPower2()


        /// <summary>
        /// Returns the first prime below 1000 that divides ToTest, or 0 if there is none. A value
        /// that is itself one of those primes returns 0. The form argument is not used.
        /// </summary>
        internal uint IsDivisibleBySmallPrime(Integer ToTest, TestRSAKeysForm ShowForm)
        {
            BigInteger X = ToTest.GetBigInteger();
            for (int I = 0; I < SmallPrimes.Count; I++)
            {
                uint Prime = SmallPrimes[I];
                if (X == Prime)
                    return 0;

                if ((X % Prime).IsZero)
                    return Prime;
            } //end for I

            return 0;
        } //end of IsDivisibleBySmallPrime()


        /// <summary>
        /// Fermat test with the first HowMany primes as bases: true when Base ^ (X - 1) mod X is 1
        /// for each of them (a base that X divides is skipped). Values below 2 are not prime.
        /// </summary>
        internal bool IsFermatPrime(Integer ToTest, int HowMany)
        {
            BigInteger X = ToTest.GetBigInteger();
            if (X < 2)
                return false;

            if (X == 2)
                return true;

            BigInteger XMinus1 = X - 1;
            for (int I = 0; (I < HowMany) && (I < SmallPrimes.Count); I++)
            {
                BigInteger Base = SmallPrimes[I];
                if ((Base % X).IsZero)
                    continue;

                if (!BigInteger.ModPow(Base, XMinus1, X).IsOne)
                    return false;
            } //end for I

            return true;
        } //end of IsFermatPrime()


        internal string ToString10(Integer ToShow)
        {
            return ToShow.GetBigInteger().ToString();
        } //end of ToString10()

    } //end of class IntegerMath
} //end of namespace
