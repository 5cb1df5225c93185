/*
 * Binds a registration to the current machine. SetNewCopyProtectKey encrypts a tick value plus a
 * machine string with a CFB cipher keyed by the stored registration and saves the result as the
 * registration key. CopyProtectKeyIsGood decrypts that key with the same registration and compares
 * its machine part. Both build the machine string the same way, so any change must be made in
 * both.
 */
using System;

namespace TelvoTor
{
    internal class RegisterRN
    {
        MainForm MForm;

        private RegisterRN() { ; }
        internal RegisterRN(MainForm UseForm)
        {
            this.MForm = UseForm;
        }

        internal bool SetNewCopyProtectKey()
        {
            CFBEncrypt CFBEnc = new CFBEncrypt();
            string EncryptKey = MForm.GlobalProps.GetRegistration();
            CFBEnc.SetKey(EncryptKey);
            string UQMachineMsg = Environment.MachineName + Environment.ProcessorCount.ToString();
            UQMachineMsg = Utility.GetCleanUnicodeString(UQMachineMsg, 100);

            ulong TickX = ECTime.GetRandomishTickCount();
            // Keeps the low 24 bits, so the prefix is 0 to 16777215. It varies the stored text,
            // but the check never reads it.
            TickX = TickX & 0xFFFFFF;

            string NewMachineMsgString = TickX.ToString() + "\t" + UQMachineMsg;
            NewMachineMsgString = CFBEnc.EncryptString(NewMachineMsgString);
            MForm.GlobalProps.SetRegistrationKey(NewMachineMsgString);
            return true;
        }

        internal bool CopyProtectKeyIsGood()
        {
            CFBEncrypt CFBEnc = new CFBEncrypt();
            string EncryptKey = MForm.GlobalProps.GetRegistration();
            // Registrations under 20 characters fail here, but SetNewCopyProtectKey does not
            // enforce this length.
            if (EncryptKey.Length < 20) { return false; }
            CFBEnc.SetKey(EncryptKey);
            string UQMachineMsg = Environment.MachineName + Environment.ProcessorCount.ToString();
            UQMachineMsg = Utility.GetCleanUnicodeString(UQMachineMsg, 100);

            string KeyUserMsg = MForm.GlobalProps.GetRegistrationKey();
            if ( KeyUserMsg.Length <2) {return false;}
            KeyUserMsg = CFBEnc.DecryptString(KeyUserMsg);
            // A wrong registration or a damaged key normally decrypts to text with no tab, so it
            // fails here.
            if (!KeyUserMsg.Contains("\t")) { return false; }
            string[] KeyUserMsgArray = KeyUserMsg.Split('\t');
            if (KeyUserMsgArray.Length < 2) { return false; }
            // Only the second field is compared, after trimming. Any further tab-separated fields
            // are ignored.
            string MachineMessageInKey = KeyUserMsgArray[1].Trim();
            if ( MachineMessageInKey != UQMachineMsg ) { return false;}
            return true;
        }
    }
}
