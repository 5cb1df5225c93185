using System;
using System.Security.Cryptography;
using System.Text;

namespace TelvoTor
{
    /// <summary>
    /// String cipher for the licence token, tab-less data-file lines and the older message headers.
    /// AES-256 in CFB mode (128-bit feedback, no padding) with a random 16-byte IV and a 16-byte
    /// HMAC-SHA256 check value. The text form is URL-safe Base64 without padding of
    /// IV + cipher bytes + check value, so it holds only A-Z a-z 0-9 - _ (no tab, line break,
    /// ':', ';' or '@'). DecryptString gives "" for text that is not in this form or that was
    /// made under another key.
    /// </summary>
    internal class CFBEncrypt
    {
        protected const int IVLength = 16;
        private const int CheckLength = 16;

        /// <summary>
        /// Goes into the key hashes, so another cipher class over this code (AESEncryption) can't
        /// read this one's text under the same key text.
        /// </summary>
        private string KeyLabel;
        private byte[] CipherKey;
        private byte[] CheckKey;
        protected RandomNumberGenerator RandomGen;

        internal CFBEncrypt() : this("CFBEncrypt")
        {
        } //end of constructor


        protected CFBEncrypt(string UseKeyLabel)
        {
            KeyLabel = UseKeyLabel;
            RandomGen = RandomNumberGenerator.Create();
            SetKey("");
        } //end of constructor


        /// <summary>
        /// The key text is hashed into the cipher key and the check key. Set it before any
        /// EncryptString or DecryptString call.
        /// </summary>
        internal void SetKey(string Key)
        {
            if (Key == null)
                Key = "";

            byte[] KeyBytes = Encoding.UTF8.GetBytes(Key);
            using (SHA256 Hasher = SHA256.Create())
            {
                CipherKey = Hasher.ComputeHash(JoinBytes(KeyLabel + " cipher\t", KeyBytes));
                CheckKey = Hasher.ComputeHash(JoinBytes(KeyLabel + " check\t", KeyBytes));
            }
        } //end of SetKey()


        /// <summary>
        /// A null string is encrypted as "". Each call uses a new IV, so the same text gives a
        /// different result every time.
        /// </summary>
        internal string EncryptString(string ToEncrypt)
        {
            if (ToEncrypt == null)
                ToEncrypt = "";

            byte[] PlainBytes = Encoding.UTF8.GetBytes(ToEncrypt);
            byte[] AllBytes = new byte[IVLength + PlainBytes.Length + CheckLength];

            byte[] IV = new byte[IVLength];
            RandomGen.GetBytes(IV);
            Buffer.BlockCopy(IV, 0, AllBytes, 0, IVLength);

            byte[] CipherBytes = CFBTransform(IV, PlainBytes, 0, PlainBytes.Length, true);
            Buffer.BlockCopy(CipherBytes, 0, AllBytes, IVLength, CipherBytes.Length);

            byte[] Check = MakeCheck(AllBytes, IVLength + CipherBytes.Length);
            Buffer.BlockCopy(Check, 0, AllBytes, IVLength + CipherBytes.Length, CheckLength);

            return ToBase64Url(AllBytes);
        } //end of EncryptString()


        /// <summary>
        /// Returns "" (never null) for null, plain or damaged text and for text encrypted under a
        /// different key. Callers then find no tab or no marker in the result.
        /// </summary>
        internal string DecryptString(string ToDecrypt)
        {
            if (ToDecrypt == null)
                return "";

            try
            {
                byte[] AllBytes = FromBase64Url(ToDecrypt.Trim());
                if (AllBytes == null)
                    return "";

                if (AllBytes.Length < (IVLength + CheckLength))
                    return "";

                int CipherLength = AllBytes.Length - IVLength - CheckLength;
                byte[] Check = MakeCheck(AllBytes, IVLength + CipherLength);
                int Difference = 0;
                for (int I = 0; I < CheckLength; I++)
                    Difference |= Check[I] ^ AllBytes[IVLength + CipherLength + I];

                if (Difference != 0)
                    return "";

                byte[] IV = new byte[IVLength];
                Buffer.BlockCopy(AllBytes, 0, IV, 0, IVLength);
                byte[] PlainBytes = CFBTransform(IV, AllBytes, IVLength, CipherLength, false);
                return Encoding.UTF8.GetString(PlainBytes);
            }
            catch (Exception)
            {
                return "";
            }
        } //end of DecryptString()


        /// <summary>
        /// CFB with full-block feedback: each 16-byte key stream block is AES(previous cipher
        /// block), starting from the IV. A short last block uses only part of its key stream.
        /// </summary>
        protected byte[] CFBTransform(byte[] IV, byte[] Input, int Offset, int Length, bool Encrypting)
        {
            byte[] Output = new byte[Length];
            using (Aes AesAlg = Aes.Create())
            {
                AesAlg.Mode = CipherMode.ECB;
                AesAlg.Padding = PaddingMode.None;
                AesAlg.Key = CipherKey;
                using (ICryptoTransform BlockCipher = AesAlg.CreateEncryptor())
                {
                    byte[] Register = (byte[])IV.Clone();
                    byte[] KeyStream = new byte[16];
                    for (int Start = 0; Start < Length; Start += 16)
                    {
                        BlockCipher.TransformBlock(Register, 0, 16, KeyStream, 0);
                        int Count = Math.Min(16, Length - Start);
                        for (int I = 0; I < Count; I++)
                        {
                            byte InByte = Input[Offset + Start + I];
                            byte OutByte = (byte)(InByte ^ KeyStream[I]);
                            Output[Start + I] = OutByte;
                            // The feedback is always the cipher byte.
                            Register[I] = Encrypting ? OutByte : InByte;
                        } //end for I
                    } //end for Start
                }
            }
            return Output;
        } //end of CFBTransform()


        private byte[] MakeCheck(byte[] Data, int Length)
        {
            using (HMACSHA256 Mac = new HMACSHA256(CheckKey))
            {
                byte[] Full = Mac.ComputeHash(Data, 0, Length);
                byte[] Check = new byte[CheckLength];
                Buffer.BlockCopy(Full, 0, Check, 0, CheckLength);
                return Check;
            }
        } //end of MakeCheck()


        private static byte[] JoinBytes(string Label, byte[] KeyBytes)
        {
            byte[] LabelBytes = Encoding.UTF8.GetBytes(Label);
            byte[] Joined = new byte[LabelBytes.Length + KeyBytes.Length];
            Buffer.BlockCopy(LabelBytes, 0, Joined, 0, LabelBytes.Length);
            Buffer.BlockCopy(KeyBytes, 0, Joined, LabelBytes.Length, KeyBytes.Length);
            return Joined;
        } //end of JoinBytes()


        private static string ToBase64Url(byte[] Data)
        {
            return Convert.ToBase64String(Data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        } //end of ToBase64Url()


        /// <summary>
        /// Returns null when the text holds anything but the URL-safe Base64 characters.
        /// </summary>
        private static byte[] FromBase64Url(string Text)
        {
            if (Text.Length == 0)
                return null;

            for (int I = 0; I < Text.Length; I++)
            {
                char C = Text[I];
                bool Good = ((C >= 'A') && (C <= 'Z')) || ((C >= 'a') && (C <= 'z')) ||
                    ((C >= '0') && (C <= '9')) || (C == '-') || (C == '_');
                if (!Good)
                    return null;
            } //end for I

            // A length of 1 more than a multiple of 4 can't come from Base64.
            if ((Text.Length % 4) == 1)
                return null;

            string Std = Text.Replace('-', '+').Replace('_', '/');
            Std = Std.PadRight(Std.Length + ((4 - (Std.Length % 4)) % 4), '=');
            return Convert.FromBase64String(Std);
        } //end of FromBase64Url()

    } //end of class CFBEncrypt
} //end of namespace
