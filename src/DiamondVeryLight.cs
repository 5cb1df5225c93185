using System;

namespace TelvoTor
{
    /// <summary>
    /// Word substitution applied by HexFileReader to every firmware word and row address before
    /// the Wi-Gi bootloader gets them. The device's own substitution table is not in this code,
    /// so this is a plain stand-in: a keyed 32-bit bijection (four rounds of add key, multiply by
    /// an odd constant, xor-shift; each step can be undone, so no two words map to the same
    /// value). A real Wi-Gi bootloader will not accept firmware sent through it.
    /// </summary>
    internal class DiamondVeryLight
    {
        private uint[] RoundKeys;
        private uint[] Multipliers;

        internal DiamondVeryLight()
        {
            RoundKeys = new uint[] { 0x3C6EF372u, 0xA54FF53Au, 0x510E527Fu, 0x9B05688Cu };
            // Odd multipliers are invertible modulo 2^32.
            Multipliers = new uint[] { 0x85EBCA6Bu, 0xC2B2AE35u, 0x27D4EB2Fu, 0x165667B1u };
        } //end of constructor


        internal uint Substitute(uint Word)
        {
            uint Value = Word;
            for (int Round = 0; Round < RoundKeys.Length; Round++)
            {
                Value = unchecked(Value + RoundKeys[Round]);
                Value = unchecked(Value * Multipliers[Round]);
                Value ^= Value >> 16;
            } //end for Round

            return Value;
        } //end of Substitute()

    } //end of class DiamondVeryLight
} //end of namespace
