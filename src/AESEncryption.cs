using System;
using System.Security.Cryptography;
using System.Text;

namespace TelvoTor
{
    /// <summary>
    /// Cipher of the newer message senders: the string cipher of CFBEncrypt (AES-256 in CFB mode)
    /// under its own key hashes, so text made by one class can't be read by the other, plus a
    /// byte form. CFBEncrypt(In, Out, Length) writes a random 16-byte IV followed by Length
    /// cipher bytes, which is why the callers size Out as Length + 16; the receiver takes the
    /// first 16 bytes as the IV.
    /// </summary>
    internal class AESEncryption : CFBEncrypt
    {
        internal AESEncryption() : base("AESEncryption")
        {
        } //end of constructor


        /// <summary>
        /// Encrypts the first Length bytes of InBuffer into OutBuffer as IV (16 bytes) + cipher
        /// bytes. OutBuffer must hold at least Length + 16 bytes. Returns false on bad arguments
        /// or a cipher error.
        /// </summary>
        internal bool CFBEncrypt(byte[] InBuffer, byte[] OutBuffer, int Length)
        {
            if ((InBuffer == null) || (OutBuffer == null))
                return false;

            if ((Length < 0) || (Length > InBuffer.Length))
                return false;

            if (OutBuffer.Length < (Length + IVLength))
                return false;

            try
            {
                byte[] IV = new byte[IVLength];
                RandomGen.GetBytes(IV);
                byte[] CipherBytes = CFBTransform(IV, InBuffer, 0, Length, true);
                Buffer.BlockCopy(IV, 0, OutBuffer, 0, IVLength);
                Buffer.BlockCopy(CipherBytes, 0, OutBuffer, IVLength, Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        } //end of CFBEncrypt()


        /// <summary>
        /// SHA-256 of the first Length bytes as 64 lowercase hex digits ("" on bad arguments).
        /// It does not depend on the key.
        /// </summary>
        internal string GetHash(byte[] Buffer, int Length)
        {
            if ((Buffer == null) || (Length < 0) || (Length > Buffer.Length))
                return "";

            using (SHA256 Hasher = SHA256.Create())
            {
                byte[] Hash = Hasher.ComputeHash(Buffer, 0, Length);
                StringBuilder SBuilder = new StringBuilder(Hash.Length * 2);
                for (int I = 0; I < Hash.Length; I++)
                    SBuilder.Append(Hash[I].ToString("x2"));

                return SBuilder.ToString();
            }
        } //end of GetHash()


    } //end of class AESEncryption
} //end of namespace
