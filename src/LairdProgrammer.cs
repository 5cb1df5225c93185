// 10/17/2014  Made the size of the CommandsArray 2048, instead of 1024.

using System;
using System.Windows.Forms;

namespace TelvoTor
{
/// <summary>
/// Holds one ordered script of text commands in a fixed array and plays it back one entry per call
/// to SendNextCommand, through the form passed to the constructor. The constructor loads a fixed
/// preamble. The caller must then append one payload list (AddCommandsForCA0D1DA6 or
/// AddCommandsFor608BA97C) before playback reaches the end of the preamble; otherwise the next slot
/// is null and playback stops with a "command is null" status. Two entry strings are markers that
/// are never sent: "Do Nothing" and "Done with the Laird programming.".
/// </summary>
class LairdProgrammer
{
  /// <summary>
  /// Form that receives every sent command and every status message. It is set only by the internal
  /// constructor, and SendNextCommand does nothing while it is null or disposed.
  /// </summary>
  WiGiMessageForm WiGiForm;
  /// <summary>
  /// Script storage, filled from index 0 upward by AddCommandString. Slots at LastCommand and
  /// beyond stay null, and a null slot reached during playback ends the run.
  /// </summary>
  string[] CommandsArray;
  /// <summary>
  /// Index of the next entry SendNextCommand will read, starting at 0. It only ever increases, by
  /// one per call that gets past the guard checks, so each entry is used at most once.
  /// </summary>
  int CommandIndex;
  /// <summary>
  /// Count of filled slots and also the index where the next added string goes. After the
  /// constructor it is 53 (indices 0 to 52); after one payload list of 224 entries it is 277.
  /// </summary>
  int LastCommand;
  /// <summary>
  /// Set when playback reaches either the end marker or a null slot. Nothing in this class clears
  /// it, so one instance runs its script only once.
  /// </summary>
  bool ItIsFinished;
  /// <summary>
  /// True after a command ending in a carriage return has been handed to the form. Within this
  /// class it is cleared only by a "Do Nothing" step or by sending a string without a trailing
  /// carriage return. GetWaitingForResponse exposes it so the caller can hold back the next
  /// SendNextCommand.
  /// </summary>
  bool WaitingForResponse;

  LairdProgrammer ()  // Prevent default constructor.
  {
  }

  /// <summary>
  /// The form must be supplied here because this is the only constructor that sets WiGiForm. The
  /// preamble is loaded immediately, so any payload list added later lands after it.
  /// </summary>
  internal LairdProgrammer ( WiGiMessageForm UseWiGiForm )
  {
    WiGiForm = UseWiGiForm;
    CommandsArray = new string[2048];  // A Laird module blue updates that I've done are between 200 and 400 commands.
    // Loads the 53-entry preamble now, leaving LastCommand at 53 and CommandIndex at 0.
    AddAllCommands();
  }

  /// <summary>
  /// Read by the caller to decide whether to wait before calling SendNextCommand again.
  /// </summary>
  internal bool GetWaitingForResponse()
  {
    return WaitingForResponse;
  }
  /// <summary>
  /// Read by the caller to learn that playback hit the end marker or a null slot.
  /// </summary>
  internal bool GetItIsFinished()
  {
    return ItIsFinished;
  }
  /// <summary>
  /// Appends one entry at LastCommand and advances it. Adding a string never moves CommandIndex, so
  /// entries can be appended while playback is under way as long as they are added before the index
  /// reaches them.
  /// </summary>
  void AddCommandString ( string ToAdd )
  {
    // With 2048 slots and 277 entries after one payload list (501 if both lists are added), this
    // limit is not reached by the shown lists. When it is reached, the string is dropped after the
    // message box is closed and LastCommand stays at 2048.
    if ( LastCommand >= CommandsArray.Length )
    {
      MessageBox.Show ( "CommandsArray is not big enough.", "GeigerGraph", MessageBoxButtons.OK );
      return;
    }
    // Writing before incrementing keeps LastCommand equal to the number of stored entries.
    CommandsArray[LastCommand] = ToAdd;
    LastCommand ++;
  }

  /// <summary>
  /// Builds the preamble at indices 0 to 52: seven commands separated by runs of "Do Nothing"
  /// steps, ending with the AT+FOW command at index 52. Each "Do Nothing" costs one call to
  /// SendNextCommand without sending anything, so a run of five lets five calls pass between two
  /// real commands.
  /// </summary>
  void AddAllCommands()
  {
    // Index 0, the first string sent. Like every real command in this class, it ends with a
    // carriage return, so sending it sets WaitingForResponse.
    AddCommandString ( "qui\r" );
    // Markers from here to index 5 only clear WaitingForResponse when reached. They give the
    // caller's call cycle a few steps before "AT\r" at index 6 is sent.
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "AT\r" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "AT\r" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    // Index 18, sent after the two "AT\r" commands at indices 6 and 12, each followed by five "Do
    // Nothing" steps.
    AddCommandString ( "ATZ\r" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    // Index 24. The run of fifteen "Do Nothing" steps after it (indices 25 to 39) is the longest
    // gap in the preamble, so it is the longest wait before "AT I 0\r" at index 40.
    AddCommandString ( "AT&F 1\r" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    // Index 40. The next real command is "AT I 13\r" at index 46, after five "Do Nothing" steps.
    AddCommandString ( "AT I 0\r" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "AT I 13\r" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    AddCommandString ( "Do Nothing" );
    // Last preamble entry, at index 52. It is the only entry NextCommandIsStartWrite reports as
    // true, because it alone begins with "AT+FOW ". The escaped quotes put literal double quotes
    // around the argument in the sent text.
    AddCommandString ( "AT+FOW \"wigi\"\r" );
  }
  /// <summary>
  /// Appends 224 entries starting at LastCommand (index 53 right after the constructor): 222
  /// "AT+FWRH" commands each carrying a quoted hex string, then "AT+FCL\r", then the end marker.
  /// Call this or AddCommandsFor608BA97C once, before playback reaches index 53. Calling both
  /// appends both lists, but playback stops at the first end marker.
  /// </summary>
  internal void AddCommandsForCA0D1DA6()
  {
    // Each payload string here is 32 hex characters inside literal quotes, followed by a carriage
    // return, so each one sets WaitingForResponse when sent. The text is passed through unchanged;
    // this class never reads or checks the hex content.
    AddCommandString ( "AT+FWRH \"FE900002EA06180003001100CF000DCA\"\r" );
    AddCommandString ( "AT+FWRH \"A61DFC10FB600800574947492E555743\"\r" );
    AddCommandString ( "AT+FWRH \"011080602200550F000010000100FBA0\"\r" );
    AddCommandString ( "AT+FWRH \"0F00555342434F4D4D414E444C494E45\"\r" );
    AddCommandString ( "AT+FWRH \"2400011080602F004108000004000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB600800414456535441544501108060\"\r" );
    AddCommandString ( "AT+FWRH \"3B004805020004000100FB5005004843\"\r" );
    AddCommandString ( "AT+FWRH \"4F4E4E00011080604700410501001000\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB50050041444452240001108060\"\r" );
    AddCommandString ( "AT+FWRH \"53004106040004000100FB5006004144\"\r" );
    AddCommandString ( "AT+FWRH \"56494E54011080606000410806000400\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB600800414456544D4F55540110\"\r" );
    AddCommandString ( "AT+FWRH \"80606E004109080004000100FB700900\"\r" );
    AddCommandString ( "AT+FWRH \"41445646494C504F4C00011080607B00\"\r" );
    AddCommandString ( "AT+FWRH \"41070A0004000600FB60070041445655\"\r" );
    AddCommandString ( "AT+FWRH \"55494400011080608900410A16000400\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB700A0041445655554944434E54\"\r" );
    AddCommandString ( "AT+FWRH \"01108060FFFF560C020010000100FB80\"\r" );
    AddCommandString ( "AT+FWRH \"0C0056455253494F4E44415445240110\"\r" );
    AddCommandString ( "AT+FWRH \"CE211000FB0011001D00426C7565746F\"\r" );
    AddCommandString ( "AT+FWRH \"6F74682056657273696F6E3A20382F32\"\r" );
    AddCommandString ( "AT+FWRH \"352F323031340D00CC219A00E6210200\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000FB0002000000CC21B300\"\r" );
    AddCommandString ( "AT+FWRH \"E62100000110D23000000000E9221600\"\r" );
    AddCommandString ( "AT+FWRH \"0110D23000000000E92200000110D230\"\r" );
    AddCommandString ( "AT+FWRH \"0000FFFFE92202000110F8200C018170\"\r" );
    AddCommandString ( "AT+FWRH \"0F0141070100E70002000000FB600700\"\r" );
    AddCommandString ( "AT+FWRH \"41444455554944008060FFFF4E050000\"\r" );
    AddCommandString ( "AT+FWRH \"04000100FB5005004E55554944000110\"\r" );
    AddCommandString ( "AT+FWRH \"EF221600D23000000500C114F6340901\"\r" );
    AddCommandString ( "AT+FWRH \"09010110F820FB00EF221600DD320A00\"\r" );
    AddCommandString ( "AT+FWRH \"0600F820FF00EE220000F820F4000110\"\r" );
    AddCommandString ( "AT+FWRH \"EF221600D23000000100C514E9221600\"\r" );
    AddCommandString ( "AT+FWRH \"011001108220CF000110F820E6018170\"\r" );
    AddCommandString ( "AT+FWRH \"E901490E00001F0102000400FB900E00\"\r" );
    AddCommandString ( "AT+FWRH \"494E4954444953534552564943450110\"\r" );
    AddCommandString ( "AT+FWRH \"80602A014D03000010000100FB400300\"\r" );
    AddCommandString ( "AT+FWRH \"4D462400806034014D03010010000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB4003004D44240080603E0153030200\"\r" );
    AddCommandString ( "AT+FWRH \"10000100FB4003005359240080604901\"\r" );
    AddCommandString ( "AT+FWRH \"5203030010000100FB400300524C2400\"\r" );
    AddCommandString ( "AT+FWRH \"01108060FFFF5202000004000100FB30\"\r" );
    AddCommandString ( "AT+FWRH \"020052430110CE211000FB0009000D00\"\r" );
    AddCommandString ( "AT+FWRH \"4D696E6572616C6162204C4C4300CC21\"\r" );
    AddCommandString ( "AT+FWRH \"5501E52100000110CE211000FB000400\"\r" );
    AddCommandString ( "AT+FWRH \"040057694769CC216601E52101000110\"\r" );
    AddCommandString ( "AT+FWRH \"CE211000FB0002000000CC217201E521\"\r" );
    AddCommandString ( "AT+FWRH \"03000110CE211000FB0002000000CC21\"\r" );
    AddCommandString ( "AT+FWRH \"7C01E52102000110CE211000CF300000\"\r" );
    AddCommandString ( "AT+FWRH \"9000CC10CA210100CE211000CF300100\"\r" );
    AddCommandString ( "AT+FWRH \"9000CC10CA210100CE211000FB000400\"\r" );
    AddCommandString ( "AT+FWRH \"030031323300CC219601CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"030001003100CC219F01CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"030001003100CC21A701CE211000CF30\"\r" );
    AddCommandString ( "AT+FWRH \"02009000CC10CA210100CE211000CF30\"\r" );
    AddCommandString ( "AT+FWRH \"03009000CC10CA210100CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"02000000CC21BF01FA3036000008E822\"\r" );
    AddCommandString ( "AT+FWRH \"00000110EE220000D23000000000BD14\"\r" );
    AddCommandString ( "AT+FWRH \"EE220000D23000001860BD14B614F634\"\r" );
    AddCommandString ( "AT+FWRH \"E301E3010110D23000000A18E8220080\"\r" );
    AddCommandString ( "AT+FWRH \"C920CF000110011082200F010110F820\"\r" );
    AddCommandString ( "AT+FWRH \"AB038170AE0344090000F70106000300\"\r" );
    AddCommandString ( "AT+FWRH \"FB700900444F53544152545550000110\"\r" );
    AddCommandString ( "AT+FWRH \"806002025202000004000100FB300200\"\r" );
    AddCommandString ( "AT+FWRH \"5243011080600E025505020004000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB500500555548444C00011080601902\"\r" );
    AddCommandString ( "AT+FWRH \"5204000010000100FB40040052505424\"\r" );
    AddCommandString ( "AT+FWRH \"0110806025025306010010000100FB50\"\r" );
    AddCommandString ( "AT+FWRH \"06005343525054240110806031024106\"\r" );
    AddCommandString ( "AT+FWRH \"020010000100FB500600414452505424\"\r" );
    AddCommandString ( "AT+FWRH \"01108060FFFF4108040004000100FB60\"\r" );
    AddCommandString ( "AT+FWRH \"0800414456464C4147530110F1405102\"\r" );
    AddCommandString ( "AT+FWRH \"5B026D02D23000000000E9221600EF22\"\r" );
    AddCommandString ( "AT+FWRH \"1600D23000000500C014AE244002AF20\"\r" );
    AddCommandString ( "AT+FWRH \"4102EF221600D23000000100C514E922\"\r" );
    AddCommandString ( "AT+FWRH \"1600F82047020110F8206502EF221600\"\r" );
    AddCommandString ( "AT+FWRH \"DD320A000600F8206A02D230FFFFFFFF\"\r" );
    AddCommandString ( "AT+FWRH \"F8205E020110AF203F020110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000E92216000110D23000000000FA30\"\r" );
    AddCommandString ( "AT+FWRH \"3A000200E82200000110D23000000800\"\r" );
    AddCommandString ( "AT+FWRH \"D23000001000FA3039000400E8220000\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000FB000400040057694769\"\r" );
    AddCommandString ( "AT+FWRH \"CC218B02D23000000100D23000000002\"\r" );
    AddCommandString ( "AT+FWRH \"D23000004C1DD2300F004042D2309800\"\r" );
    AddCommandString ( "AT+FWRH \"8096D23000000000FA3096000C01E822\"\r" );
    AddCommandString ( "AT+FWRH \"00000110C9200F010110CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"02000000CC21AF02E52102000110CE21\"\r" );
    AddCommandString ( "AT+FWRH \"1000FB0002000000CC21B902E5210100\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000FB0002000000CC21C302\"\r" );
    AddCommandString ( "AT+FWRH \"E62101000110D23000006400E9220400\"\r" );
    AddCommandString ( "AT+FWRH \"0110D23000000200E82204000110D230\"\r" );
    AddCommandString ( "AT+FWRH \"0400E093E92206000110D23000000300\"\r" );
    AddCommandString ( "AT+FWRH \"E92208000110CF3002009000EE220400\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000002D23000000500FA309700\"\r" );
    AddCommandString ( "AT+FWRH \"0601E82200000110CF3002009000EF22\"\r" );
    AddCommandString ( "AT+FWRH \"0A00EF220C00EF220E00EF221000EF22\"\r" );
    AddCommandString ( "AT+FWRH \"1200EF221400FA3032000C01E8220000\"\r" );
    AddCommandString ( "AT+FWRH \"0110CF3001009000FA3098000001E822\"\r" );
    AddCommandString ( "AT+FWRH \"00000110CF3002009000CF3001009000\"\r" );
    AddCommandString ( "AT+FWRH \"FA3033000002E82200000110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000E82202000110D23000008000D230\"\r" );
    AddCommandString ( "AT+FWRH \"00008000D23000000000CF3002008400\"\r" );
    AddCommandString ( "AT+FWRH \"FA306B000601E82200000110EE220000\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000BD14F63442036A030110\"\r" );
    AddCommandString ( "AT+FWRH \"AF203E030110CE211000FB0010001B00\"\r" );
    AddCommandString ( "AT+FWRH \"426C655653704F70656E282920466169\"\r" );
    AddCommandString ( "AT+FWRH \"6C65642E20207263203D2000CC214503\"\r" );
    AddCommandString ( "AT+FWRH \"A5200000EE220000A33400000100CE21\"\r" );
    AddCommandString ( "AT+FWRH \"1000FB00030001000D00CC216103A520\"\r" );
    AddCommandString ( "AT+FWRH \"000001100110CF3001009000EE220200\"\r" );
    AddCommandString ( "AT+FWRH \"FA306F000201E82200000110EE220000\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000BD14F634960396030110\"\r" );
    AddCommandString ( "AT+FWRH \"CE211000FB0002000000CC218203E521\"\r" );
    AddCommandString ( "AT+FWRH \"00000110CF3000009000CF3001009000\"\r" );
    AddCommandString ( "AT+FWRH \"FA3033000002E822000001100110D230\"\r" );
    AddCommandString ( "AT+FWRH \"00000000CF3001009001EF220400EF22\"\r" );
    AddCommandString ( "AT+FWRH \"0600EF220800FA303F000801E8220000\"\r" );
    AddCommandString ( "AT+FWRH \"01108220E9010110F820500484805304\"\r" );
    AddCommandString ( "AT+FWRH \"480D0200D403060000000400FB900D00\"\r" );
    AddCommandString ( "AT+FWRH \"48414E444C4552424C454D5347008060\"\r" );
    AddCommandString ( "AT+FWRH \"CA034E06000004000100FB5006004E4D\"\r" );
    AddCommandString ( "AT+FWRH \"534749448060D5034E04020004000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB4004004E43545801108060FFFF5202\"\r" );
    AddCommandString ( "AT+FWRH \"040004000100FB30020052430110F130\"\r" );
    AddCommandString ( "AT+FWRH \"4A04EB03F820E803EE220000A924E103\"\r" );
    AddCommandString ( "AT+FWRH \"0110F820E403A8440F04000000000110\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000E92200000110EE220200\"\r" );
    AddCommandString ( "AT+FWRH \"E92202000110CE211000FB0007000A00\"\r" );
    AddCommandString ( "AT+FWRH \"436F6E6E65637465640DCC21FD03A520\"\r" );
    AddCommandString ( "AT+FWRH \"00000110AF20E0030110AF20E003A844\"\r" );
    AddCommandString ( "AT+FWRH \"4804000001000110D2300000FFFFE922\"\r" );
    AddCommandString ( "AT+FWRH \"02000110CE211000FB0009000D004469\"\r" );
    AddCommandString ( "AT+FWRH \"73636F6E6E65637465640D00CC211C04\"\r" );
    AddCommandString ( "AT+FWRH \"A52000000110D23000000000CF300100\"\r" );
    AddCommandString ( "AT+FWRH \"9001EF220400EF220600EF220800FA30\"\r" );
    AddCommandString ( "AT+FWRH \"3F000801E82204000110D23000000100\"\r" );
    AddCommandString ( "AT+FWRH \"E92200000110AF20E0030110AF20E003\"\r" );
    AddCommandString ( "AT+FWRH \"A61001100110D230000001008520AE03\"\r" );
    AddCommandString ( "AT+FWRH \"0110F820730484807604481300006704\"\r" );
    AddCommandString ( "AT+FWRH \"000000000400FBC0130048414E444C45\"\r" );
    AddCommandString ( "AT+FWRH \"52424C5241445654494D4F5554000110\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000E92200000110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0100852053040110F820DD048480E004\"\r" );
    AddCommandString ( "AT+FWRH \"481300008A04020001000400FBC01300\"\r" );
    AddCommandString ( "AT+FWRH \"48414E444C4552444154414152524956\"\r" );
    AddCommandString ( "AT+FWRH \"45444200011080609804480700000400\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB600700484F574D414E59000110\"\r" );
    AddCommandString ( "AT+FWRH \"8060FFFF4909000010000100FB700900\"\r" );
    AddCommandString ( "AT+FWRH \"494E535452494E4724000110CE211000\"\r" );
    AddCommandString ( "AT+FWRH \"FB0002000000CC21A804E52100000110\"\r" );
    AddCommandString ( "AT+FWRH \"CF3000009000D23000004000FA306E00\"\r" );
    AddCommandString ( "AT+FWRH \"0201E82200000110EE220000D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000BD14F634CC04CC040110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"01008620760401100110CE211000CF30\"\r" );
    AddCommandString ( "AT+FWRH \"00009000CC10CA210100A52000000110\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000100852076040110F820B406\"\r" );
    AddCommandString ( "AT+FWRH \"8480FFFF48130000F4040C0003000400\"\r" );
    AddCommandString ( "AT+FWRH \"FBC0130048414E444C45524441544141\"\r" );
    AddCommandString ( "AT+FWRH \"52524956454455000110806001055306\"\r" );
    AddCommandString ( "AT+FWRH \"000004000100FB500600535441545553\"\r" );
    AddCommandString ( "AT+FWRH \"011080600D054305020004000100FB50\"\r" );
    AddCommandString ( "AT+FWRH \"0500434F554E5400011080601A054308\"\r" );
    AddCommandString ( "AT+FWRH \"000010000100FB600800434F4D4D414E\"\r" );
    AddCommandString ( "AT+FWRH \"44240110806027054807040004000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB600700484F574C4F4E470001108060\"\r" );
    AddCommandString ( "AT+FWRH \"33055705060004000100FB5005005748\"\r" );
    AddCommandString ( "AT+FWRH \"45524500011080604005540701001000\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB600700544F46494E4424000110\"\r" );
    AddCommandString ( "AT+FWRH \"80604D054807080004000100FB600700\"\r" );
    AddCommandString ( "AT+FWRH \"484F574D414E59000110806057055202\"\r" );
    AddCommandString ( "AT+FWRH \"0A0004000100FB300200524301108060\"\r" );
    AddCommandString ( "AT+FWRH \"FFFF4909020010000100FB700900494E\"\r" );
    AddCommandString ( "AT+FWRH \"535452494E4724000110CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"02000000CC216705E52102000110CF30\"\r" );
    AddCommandString ( "AT+FWRH \"02009000FA3067000001E82204000110\"\r" );
    AddCommandString ( "AT+FWRH \"EE220400D23000000000BD14F6348805\"\r" );
    AddCommandString ( "AT+FWRH \"88050110D230000001008620E0040110\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000CF3000009001CC10CA21\"\r" );
    AddCommandString ( "AT+FWRH \"0100CF3002009000CC10CA210100E621\"\r" );
    AddCommandString ( "AT+FWRH \"00000110CE211000FB00030001000D00\"\r" );
    AddCommandString ( "AT+FWRH \"CC219C05E52101000110F140B805C205\"\r" );
    AddCommandString ( "AT+FWRH \"AE06D23000000100E8220200EE220200\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000A00C014AE24A705AF20A805\"\r" );
    AddCommandString ( "AT+FWRH \"EE220200D23000000100C514E8220200\"\r" );
    AddCommandString ( "AT+FWRH \"F820AE050110CF3000009001FA300000\"\r" );
    AddCommandString ( "AT+FWRH \"0001E82204000110EE220400D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000BD14F634DC05DC050110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"01008620E00401100110CF3000009001\"\r" );
    AddCommandString ( "AT+FWRH \"CF3001009000D23000000000FA300500\"\r" );
    AddCommandString ( "AT+FWRH \"0202E82206000110EE220600D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000C114F634FC05FC050110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"01008620E00401100110EE220600D230\"\r" );
    AddCommandString ( "AT+FWRH \"00000000BD14F634140614060110CF30\"\r" );
    AddCommandString ( "AT+FWRH \"00009001D23000000100F93002000201\"\r" );
    AddCommandString ( "AT+FWRH \"0110AF20A60501100110CE211000CF30\"\r" );
    AddCommandString ( "AT+FWRH \"00009001EE220600D23000000100C514\"\r" );
    AddCommandString ( "AT+FWRH \"FA3020000201CC10CA210100E5210000\"\r" );
    AddCommandString ( "AT+FWRH \"0110CF3000009000CE211000FB000400\"\r" );
    AddCommandString ( "AT+FWRH \"030061740D00CC212E06FA3009000002\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000BD14F634510651060110\"\r" );
    AddCommandString ( "AT+FWRH \"F930680000000110D23000000000F930\"\r" );
    AddCommandString ( "AT+FWRH \"330002000110D230000001008620E004\"\r" );
    AddCommandString ( "AT+FWRH \"01100110CF3000009000CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"05000500776967690D00CC215706FA30\"\r" );
    AddCommandString ( "AT+FWRH \"09000002D23000000000BD14F6347D06\"\r" );
    AddCommandString ( "AT+FWRH \"7D060110CE211000FB000B0011005769\"\r" );
    AddCommandString ( "AT+FWRH \"47692069732072756E6E696E672E0D00\"\r" );
    AddCommandString ( "AT+FWRH \"CC216C06A520000001100110CF300000\"\r" );
    AddCommandString ( "AT+FWRH \"9000CE211000FB000600080076657273\"\r" );
    AddCommandString ( "AT+FWRH \"696F6E0DCC218306FA3009000002D230\"\r" );
    AddCommandString ( "AT+FWRH \"00000000BD14F634A206A2060110CE21\"\r" );
    AddCommandString ( "AT+FWRH \"1000CF3002009001CC10CA210100A520\"\r" );
    AddCommandString ( "AT+FWRH \"000001100110CF3000009000FA306D00\"\r" );
    AddCommandString ( "AT+FWRH \"0001E82208000110AF20A6050110D230\"\r" );
    AddCommandString ( "AT+FWRH \"000001008520E0040110873012005304\"\r" );
    AddCommandString ( "AT+FWRH \"011087310000AE030110873009007604\"\r" );
    AddCommandString ( "AT+FWRH \"011087300600E0040110C920E9010110\"\r" );
    AddCommandString ( "AT+FWRH \"CE211000FB0009000D00446973636F6E\"\r" );
    AddCommandString ( "AT+FWRH \"6E65637465640D00CC21CA06A5200000\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000CF3002009001CC10CA21\"\r" );
    AddCommandString ( "AT+FWRH \"0100A520000001108910F724E4060110\"\r" );
    // Final payload line. Its quoted hex is 8 characters rather than 32, so the data ends part way
    // through a line.
    AddCommandString ( "AT+FWRH \"FD10F510\"\r" );
    // Sent like any other command after the last payload line and sets WaitingForResponse. The end
    // marker after it is reached on the following call.
    AddCommandString ( "AT+FCL\r" );
    // End marker, matched by exact text in SendNextCommand. It is never sent to the form; reaching
    // it shows a status message and sets ItIsFinished.
    AddCommandString ( "Done with the Laird programming." );
  }

  /// <summary>
  /// Same layout as AddCommandsForCA0D1DA6: 224 entries appended at LastCommand, made of 222 hex
  /// payload commands, "AT+FCL\r" and the end marker. Choose one of the two lists for a given run,
  /// because playback ends at the first end marker it reaches.
  /// </summary>
  internal void AddCommandsFor608BA97C()
  {
    // This first payload line differs from the first line of the other list, so the two lists are
    // not interchangeable. The wrong choice sends different bytes.
    AddCommandString ( "AT+FWRH \"FE900002EA06180003001100CF008B60\"\r" );
    AddCommandString ( "AT+FWRH \"7CA9FC10FB600800574947492E555743\"\r" );
    AddCommandString ( "AT+FWRH \"011080602200550F000010000100FBA0\"\r" );
    AddCommandString ( "AT+FWRH \"0F00555342434F4D4D414E444C494E45\"\r" );
    AddCommandString ( "AT+FWRH \"2400011080602F004108000004000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB600800414456535441544501108060\"\r" );
    AddCommandString ( "AT+FWRH \"3B004805020004000100FB5005004843\"\r" );
    AddCommandString ( "AT+FWRH \"4F4E4E00011080604700410501001000\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB50050041444452240001108060\"\r" );
    AddCommandString ( "AT+FWRH \"53004106040004000100FB5006004144\"\r" );
    AddCommandString ( "AT+FWRH \"56494E54011080606000410806000400\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB600800414456544D4F55540110\"\r" );
    AddCommandString ( "AT+FWRH \"80606E004109080004000100FB700900\"\r" );
    AddCommandString ( "AT+FWRH \"41445646494C504F4C00011080607B00\"\r" );
    AddCommandString ( "AT+FWRH \"41070A0004000600FB60070041445655\"\r" );
    AddCommandString ( "AT+FWRH \"55494400011080608900410A16000400\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB700A0041445655554944434E54\"\r" );
    AddCommandString ( "AT+FWRH \"01108060FFFF560C020010000100FB80\"\r" );
    AddCommandString ( "AT+FWRH \"0C0056455253494F4E44415445240110\"\r" );
    AddCommandString ( "AT+FWRH \"CE211000FB0011001D00426C7565746F\"\r" );
    AddCommandString ( "AT+FWRH \"6F74682056657273696F6E3A20382F33\"\r" );
    AddCommandString ( "AT+FWRH \"302F323031340D00CC219A00E6210200\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000FB0002000000CC21B300\"\r" );
    AddCommandString ( "AT+FWRH \"E62100000110D23000000000E9221600\"\r" );
    AddCommandString ( "AT+FWRH \"0110D23000000000E92200000110D230\"\r" );
    AddCommandString ( "AT+FWRH \"0000FFFFE92202000110F8200C018170\"\r" );
    AddCommandString ( "AT+FWRH \"0F0141070100E70002000000FB600700\"\r" );
    AddCommandString ( "AT+FWRH \"41444455554944008060FFFF4E050000\"\r" );
    AddCommandString ( "AT+FWRH \"04000100FB5005004E55554944000110\"\r" );
    AddCommandString ( "AT+FWRH \"EF221600D23000000500C114F6340901\"\r" );
    AddCommandString ( "AT+FWRH \"09010110F820FB00EF221600DD320A00\"\r" );
    AddCommandString ( "AT+FWRH \"0600F820FF00EE220000F820F4000110\"\r" );
    AddCommandString ( "AT+FWRH \"EF221600D23000000100C514E9221600\"\r" );
    AddCommandString ( "AT+FWRH \"011001108220CF000110F820E6018170\"\r" );
    AddCommandString ( "AT+FWRH \"E901490E00001F0102000400FB900E00\"\r" );
    AddCommandString ( "AT+FWRH \"494E4954444953534552564943450110\"\r" );
    AddCommandString ( "AT+FWRH \"80602A014D03000010000100FB400300\"\r" );
    AddCommandString ( "AT+FWRH \"4D462400806034014D03010010000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB4003004D44240080603E0153030200\"\r" );
    AddCommandString ( "AT+FWRH \"10000100FB4003005359240080604901\"\r" );
    AddCommandString ( "AT+FWRH \"5203030010000100FB400300524C2400\"\r" );
    AddCommandString ( "AT+FWRH \"01108060FFFF5202000004000100FB30\"\r" );
    AddCommandString ( "AT+FWRH \"020052430110CE211000FB0009000D00\"\r" );
    AddCommandString ( "AT+FWRH \"4D696E6572616C6162204C4C4300CC21\"\r" );
    AddCommandString ( "AT+FWRH \"5501E52100000110CE211000FB000400\"\r" );
    AddCommandString ( "AT+FWRH \"040057694769CC216601E52101000110\"\r" );
    AddCommandString ( "AT+FWRH \"CE211000FB0002000000CC217201E521\"\r" );
    AddCommandString ( "AT+FWRH \"03000110CE211000FB0002000000CC21\"\r" );
    AddCommandString ( "AT+FWRH \"7C01E52102000110CE211000CF300000\"\r" );
    AddCommandString ( "AT+FWRH \"9000CC10CA210100CE211000CF300100\"\r" );
    AddCommandString ( "AT+FWRH \"9000CC10CA210100CE211000FB000400\"\r" );
    AddCommandString ( "AT+FWRH \"030031323300CC219601CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"030001003100CC219F01CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"030001003100CC21A701CE211000CF30\"\r" );
    AddCommandString ( "AT+FWRH \"02009000CC10CA210100CE211000CF30\"\r" );
    AddCommandString ( "AT+FWRH \"03009000CC10CA210100CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"02000000CC21BF01FA307C000008E822\"\r" );
    AddCommandString ( "AT+FWRH \"00000110EE220000D23000000000BD14\"\r" );
    AddCommandString ( "AT+FWRH \"EE220000D23000001860BD14B614F634\"\r" );
    AddCommandString ( "AT+FWRH \"E301E3010110D23000000A18E8220080\"\r" );
    AddCommandString ( "AT+FWRH \"C920CF000110011082200F010110F820\"\r" );
    AddCommandString ( "AT+FWRH \"AB038170AE0344090000F70106000300\"\r" );
    AddCommandString ( "AT+FWRH \"FB700900444F53544152545550000110\"\r" );
    AddCommandString ( "AT+FWRH \"806002025202000004000100FB300200\"\r" );
    AddCommandString ( "AT+FWRH \"5243011080600E025505020004000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB500500555548444C00011080601902\"\r" );
    AddCommandString ( "AT+FWRH \"5204000010000100FB40040052505424\"\r" );
    AddCommandString ( "AT+FWRH \"0110806025025306010010000100FB50\"\r" );
    AddCommandString ( "AT+FWRH \"06005343525054240110806031024106\"\r" );
    AddCommandString ( "AT+FWRH \"020010000100FB500600414452505424\"\r" );
    AddCommandString ( "AT+FWRH \"01108060FFFF4108040004000100FB60\"\r" );
    AddCommandString ( "AT+FWRH \"0800414456464C4147530110F1405102\"\r" );
    AddCommandString ( "AT+FWRH \"5B026D02D23000000000E9221600EF22\"\r" );
    AddCommandString ( "AT+FWRH \"1600D23000000500C014AE244002AF20\"\r" );
    AddCommandString ( "AT+FWRH \"4102EF221600D23000000100C514E922\"\r" );
    AddCommandString ( "AT+FWRH \"1600F82047020110F8206502EF221600\"\r" );
    AddCommandString ( "AT+FWRH \"DD320A000600F8206A02D230FFFFFFFF\"\r" );
    AddCommandString ( "AT+FWRH \"F8205E020110AF203F020110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000E92216000110D23000000000FA30\"\r" );
    AddCommandString ( "AT+FWRH \"7F000200E82200000110D23000000800\"\r" );
    AddCommandString ( "AT+FWRH \"D23000001000FA307E000400E8220000\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000FB000400040057694769\"\r" );
    AddCommandString ( "AT+FWRH \"CC218B02D23000000100D23000000002\"\r" );
    AddCommandString ( "AT+FWRH \"D23000004C1DD2300F004042D2309800\"\r" );
    AddCommandString ( "AT+FWRH \"8096D23000000000FA3037000C01E822\"\r" );
    AddCommandString ( "AT+FWRH \"00000110C9200F010110CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"02000000CC21AF02E52102000110CE21\"\r" );
    AddCommandString ( "AT+FWRH \"1000FB0002000000CC21B902E5210100\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000FB0002000000CC21C302\"\r" );
    AddCommandString ( "AT+FWRH \"E62101000110D23000006400E9220400\"\r" );
    AddCommandString ( "AT+FWRH \"0110D23000000200E82204000110D230\"\r" );
    AddCommandString ( "AT+FWRH \"0400E093E92206000110D23000000300\"\r" );
    AddCommandString ( "AT+FWRH \"E92208000110CF3002009000EE220400\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000002D23000000500FA303800\"\r" );
    AddCommandString ( "AT+FWRH \"0601E82200000110CF3002009000EF22\"\r" );
    AddCommandString ( "AT+FWRH \"0A00EF220C00EF220E00EF221000EF22\"\r" );
    AddCommandString ( "AT+FWRH \"1200EF221400FA307A000C01E8220000\"\r" );
    AddCommandString ( "AT+FWRH \"0110CF3001009000FA3039000001E822\"\r" );
    AddCommandString ( "AT+FWRH \"00000110CF3002009000CF3001009000\"\r" );
    AddCommandString ( "AT+FWRH \"FA307B000002E82200000110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000E82202000110D23000008000D230\"\r" );
    AddCommandString ( "AT+FWRH \"00008000D23000000000CF3002008400\"\r" );
    AddCommandString ( "AT+FWRH \"FA304B000601E82200000110EE220000\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000BD14F63442036A030110\"\r" );
    AddCommandString ( "AT+FWRH \"AF203E030110CE211000FB0010001B00\"\r" );
    AddCommandString ( "AT+FWRH \"426C655653704F70656E282920466169\"\r" );
    AddCommandString ( "AT+FWRH \"6C65642E20207263203D2000CC214503\"\r" );
    AddCommandString ( "AT+FWRH \"A5200000EE220000A33400000100CE21\"\r" );
    AddCommandString ( "AT+FWRH \"1000FB00030001000D00CC216103A520\"\r" );
    AddCommandString ( "AT+FWRH \"000001100110CF3001009000EE220200\"\r" );
    AddCommandString ( "AT+FWRH \"FA3048000201E82200000110EE220000\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000BD14F634960396030110\"\r" );
    AddCommandString ( "AT+FWRH \"CE211000FB0002000000CC218203E521\"\r" );
    AddCommandString ( "AT+FWRH \"00000110CF3000009000CF3001009000\"\r" );
    AddCommandString ( "AT+FWRH \"FA307B000002E822000001100110D230\"\r" );
    AddCommandString ( "AT+FWRH \"00000000CF3001009001EF220400EF22\"\r" );
    AddCommandString ( "AT+FWRH \"0600EF220800FA3083000801E8220000\"\r" );
    AddCommandString ( "AT+FWRH \"01108220E9010110F820500484805304\"\r" );
    AddCommandString ( "AT+FWRH \"480D0200D403060000000400FB900D00\"\r" );
    AddCommandString ( "AT+FWRH \"48414E444C4552424C454D5347008060\"\r" );
    AddCommandString ( "AT+FWRH \"CA034E06000004000100FB5006004E4D\"\r" );
    AddCommandString ( "AT+FWRH \"534749448060D5034E04020004000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB4004004E43545801108060FFFF5202\"\r" );
    AddCommandString ( "AT+FWRH \"040004000100FB30020052430110F130\"\r" );
    AddCommandString ( "AT+FWRH \"4A04EB03F820E803EE220000A924E103\"\r" );
    AddCommandString ( "AT+FWRH \"0110F820E403A8440F04000000000110\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000E92200000110EE220200\"\r" );
    AddCommandString ( "AT+FWRH \"E92202000110CE211000FB0007000A00\"\r" );
    AddCommandString ( "AT+FWRH \"436F6E6E65637465640DCC21FD03A520\"\r" );
    AddCommandString ( "AT+FWRH \"00000110AF20E0030110AF20E003A844\"\r" );
    AddCommandString ( "AT+FWRH \"4804000001000110D2300000FFFFE922\"\r" );
    AddCommandString ( "AT+FWRH \"02000110CE211000FB0009000D004469\"\r" );
    AddCommandString ( "AT+FWRH \"73636F6E6E65637465640D00CC211C04\"\r" );
    AddCommandString ( "AT+FWRH \"A52000000110D23000000000CF300100\"\r" );
    AddCommandString ( "AT+FWRH \"9001EF220400EF220600EF220800FA30\"\r" );
    AddCommandString ( "AT+FWRH \"83000801E82204000110D23000000100\"\r" );
    AddCommandString ( "AT+FWRH \"E92200000110AF20E0030110AF20E003\"\r" );
    AddCommandString ( "AT+FWRH \"A61001100110D230000001008520AE03\"\r" );
    AddCommandString ( "AT+FWRH \"0110F820730484807604481300006704\"\r" );
    AddCommandString ( "AT+FWRH \"000000000400FBC0130048414E444C45\"\r" );
    AddCommandString ( "AT+FWRH \"52424C5241445654494D4F5554000110\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000E92200000110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0100852053040110F820DD048480E004\"\r" );
    AddCommandString ( "AT+FWRH \"481300008A04020001000400FBC01300\"\r" );
    AddCommandString ( "AT+FWRH \"48414E444C4552444154414152524956\"\r" );
    AddCommandString ( "AT+FWRH \"45444200011080609804480700000400\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB600700484F574D414E59000110\"\r" );
    AddCommandString ( "AT+FWRH \"8060FFFF4909000010000100FB700900\"\r" );
    AddCommandString ( "AT+FWRH \"494E535452494E4724000110CE211000\"\r" );
    AddCommandString ( "AT+FWRH \"FB0002000000CC21A804E52100000110\"\r" );
    AddCommandString ( "AT+FWRH \"CF3000009000D23000004000FA304E00\"\r" );
    AddCommandString ( "AT+FWRH \"0201E82200000110EE220000D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000BD14F634CC04CC040110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"01008620760401100110CE211000CF30\"\r" );
    AddCommandString ( "AT+FWRH \"00009000CC10CA210100A52000000110\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000100852076040110F820B406\"\r" );
    AddCommandString ( "AT+FWRH \"8480FFFF48130000F4040C0003000400\"\r" );
    AddCommandString ( "AT+FWRH \"FBC0130048414E444C45524441544141\"\r" );
    AddCommandString ( "AT+FWRH \"52524956454455000110806001055306\"\r" );
    AddCommandString ( "AT+FWRH \"000004000100FB500600535441545553\"\r" );
    AddCommandString ( "AT+FWRH \"011080600D054305020004000100FB50\"\r" );
    AddCommandString ( "AT+FWRH \"0500434F554E5400011080601A054308\"\r" );
    AddCommandString ( "AT+FWRH \"000010000100FB600800434F4D4D414E\"\r" );
    AddCommandString ( "AT+FWRH \"44240110806027054807040004000100\"\r" );
    AddCommandString ( "AT+FWRH \"FB600700484F574C4F4E470001108060\"\r" );
    AddCommandString ( "AT+FWRH \"33055705060004000100FB5005005748\"\r" );
    AddCommandString ( "AT+FWRH \"45524500011080604005540701001000\"\r" );
    AddCommandString ( "AT+FWRH \"0100FB600700544F46494E4424000110\"\r" );
    AddCommandString ( "AT+FWRH \"80604D054807080004000100FB600700\"\r" );
    AddCommandString ( "AT+FWRH \"484F574D414E59000110806057055202\"\r" );
    AddCommandString ( "AT+FWRH \"0A0004000100FB300200524301108060\"\r" );
    AddCommandString ( "AT+FWRH \"FFFF4909020010000100FB700900494E\"\r" );
    AddCommandString ( "AT+FWRH \"535452494E4724000110CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"02000000CC216705E52102000110CF30\"\r" );
    AddCommandString ( "AT+FWRH \"02009000FA302B000001E82204000110\"\r" );
    AddCommandString ( "AT+FWRH \"EE220400D23000000000BD14F6348805\"\r" );
    AddCommandString ( "AT+FWRH \"88050110D230000001008620E0040110\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000CF3000009001CC10CA21\"\r" );
    AddCommandString ( "AT+FWRH \"0100CF3002009000CC10CA210100E621\"\r" );
    AddCommandString ( "AT+FWRH \"00000110CE211000FB00030001000D00\"\r" );
    AddCommandString ( "AT+FWRH \"CC219C05E52101000110F140B805C205\"\r" );
    AddCommandString ( "AT+FWRH \"AE06D23000000100E8220200EE220200\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000A00C014AE24A705AF20A805\"\r" );
    AddCommandString ( "AT+FWRH \"EE220200D23000000100C514E8220200\"\r" );
    AddCommandString ( "AT+FWRH \"F820AE050110CF3000009001FA300000\"\r" );
    AddCommandString ( "AT+FWRH \"0001E82204000110EE220400D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000BD14F634DC05DC050110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"01008620E00401100110CF3000009001\"\r" );
    AddCommandString ( "AT+FWRH \"CF3001009000D23000000000FA300500\"\r" );
    AddCommandString ( "AT+FWRH \"0202E82206000110EE220600D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"0000C114F634FC05FC050110D2300000\"\r" );
    AddCommandString ( "AT+FWRH \"01008620E00401100110EE220600D230\"\r" );
    AddCommandString ( "AT+FWRH \"00000000BD14F634140614060110CF30\"\r" );
    AddCommandString ( "AT+FWRH \"00009001D23000000100F93002000201\"\r" );
    AddCommandString ( "AT+FWRH \"0110AF20A60501100110CE211000CF30\"\r" );
    AddCommandString ( "AT+FWRH \"00009001EE220600D23000000100C514\"\r" );
    AddCommandString ( "AT+FWRH \"FA301E000201CC10CA210100E5210000\"\r" );
    AddCommandString ( "AT+FWRH \"0110CF3000009000CE211000FB000400\"\r" );
    AddCommandString ( "AT+FWRH \"030061740D00CC212E06FA3009000002\"\r" );
    AddCommandString ( "AT+FWRH \"D23000000000BD14F634510651060110\"\r" );
    AddCommandString ( "AT+FWRH \"F9300B0000000110D23000000000F930\"\r" );
    AddCommandString ( "AT+FWRH \"130002000110D230000001008620E004\"\r" );
    AddCommandString ( "AT+FWRH \"01100110CF3000009000CE211000FB00\"\r" );
    AddCommandString ( "AT+FWRH \"05000500776967690D00CC215706FA30\"\r" );
    AddCommandString ( "AT+FWRH \"09000002D23000000000BD14F6347D06\"\r" );
    AddCommandString ( "AT+FWRH \"7D060110CE211000FB000B0011005769\"\r" );
    AddCommandString ( "AT+FWRH \"47692069732072756E6E696E672E0D00\"\r" );
    AddCommandString ( "AT+FWRH \"CC216C06A520000001100110CF300000\"\r" );
    AddCommandString ( "AT+FWRH \"9000CE211000FB000600080076657273\"\r" );
    AddCommandString ( "AT+FWRH \"696F6E0DCC218306FA3009000002D230\"\r" );
    AddCommandString ( "AT+FWRH \"00000000BD14F634A206A2060110CE21\"\r" );
    AddCommandString ( "AT+FWRH \"1000CF3002009001CC10CA210100A520\"\r" );
    AddCommandString ( "AT+FWRH \"000001100110CF3000009000FA304D00\"\r" );
    AddCommandString ( "AT+FWRH \"0001E82208000110AF20A6050110D230\"\r" );
    AddCommandString ( "AT+FWRH \"000001008520E0040110873012005304\"\r" );
    AddCommandString ( "AT+FWRH \"011087310800AE030110873009007604\"\r" );
    AddCommandString ( "AT+FWRH \"011087300600E0040110C920E9010110\"\r" );
    AddCommandString ( "AT+FWRH \"CE211000FB0009000D00446973636F6E\"\r" );
    AddCommandString ( "AT+FWRH \"6E65637465640D00CC21CA06A5200000\"\r" );
    AddCommandString ( "AT+FWRH \"0110CE211000CF3002009001CC10CA21\"\r" );
    AddCommandString ( "AT+FWRH \"0100A520000001108910F724E4060110\"\r" );
    // Short final payload of 8 hex characters, as in the other list.
    AddCommandString ( "AT+FWRH \"FD10F510\"\r" );
    // Sent after the last payload line and sets WaitingForResponse like the other commands.
    AddCommandString ( "AT+FCL\r" );
    // End marker for this list; SendNextCommand stops here and sets ItIsFinished.
    AddCommandString ( "Done with the Laird programming." );
  }

  /// <summary>
  /// Looks at the entry SendNextCommand would use next, without advancing CommandIndex. This lets
  /// the caller act just before the AT+FOW command goes out. For example, right after the
  /// preamble's "Do Nothing" at index 51 is consumed, CommandIndex is 52 and this returns true. It
  /// returns false at index 53, or at any slot holding other text.
  /// </summary>
  internal bool NextCommandIsStartWrite()
  {
    // Past the end of the array there is no next entry. Returning false here avoids indexing out
    // of range.
    if ( CommandIndex >= CommandsArray.Length )
    {
      return false;
    }
    string NextCommand = CommandsArray[CommandIndex];
    // An empty slot means nothing has been appended there yet. This happens when CommandIndex has
    // reached LastCommand.
    if ( NextCommand == null )
    {
      return false;
    }
    // The match is case-sensitive and needs the space after "FOW". A string such as "AT+FOW\r"
    // would not count.
    if ( NextCommand.StartsWith ( "AT+FOW " ) )
    {
      return true;
    }
    return false;
  }
  
  /// <summary>
  /// Consumes one script entry per call and acts on it. A marker only updates flags. A null slot or
  /// the end marker sets ItIsFinished. Any other string goes to the form and sets
  /// WaitingForResponse according to its ending. The caller is expected to check
  /// GetWaitingForResponse and GetItIsFinished between calls; this method sends regardless of the
  /// current WaitingForResponse value.
  /// </summary>
  internal void SendNextCommand()
  {
    // These early returns happen before CommandIndex is advanced. A call made while the form is
    // missing or disposed therefore loses no entry, and the same entry is tried again on the next
    // call.
    if ( WiGiForm == null ) { return; }                // Sanity check.
    if ( WiGiForm.IsDisposed ) { return; }             // Sanity check.
    // At the array's end, nothing is read and ItIsFinished is left unchanged.
    if ( CommandIndex >= CommandsArray.Length ) { return; }

    // The index is advanced before any checks, so every branch below, including the null and
    // end-marker cases, uses up the entry.
    string NextCommand = CommandsArray[CommandIndex];
    CommandIndex ++;
    // A null slot means playback ran past LastCommand. The usual cause is that no payload list was
    // appended after the preamble. The run is marked finished rather than trying to send nothing.
    if ( NextCommand == null )
    {
      WiGiForm.ShowStatus ( "LairdProg command is null" );
      ItIsFinished = true;
      return;
    }
    // A pause step: nothing is sent and no status is shown. Clearing WaitingForResponse lets the
    // caller's next cycle go straight to the following entry.
    if ( NextCommand == "Do Nothing" )
    {
      WaitingForResponse = false;
      return;
    }
    // The end marker is compared as exact text, so any change to it in the command lists must be
    // made here too. WaitingForResponse keeps whatever value the last real command left, which
    // after "AT+FCL\r" is true.
    if ( NextCommand == "Done with the Laird programming." )
    {
      WiGiForm.ShowStatus ( "Finished with Bluetooth update." );
      ItIsFinished = true;
      return;
    }
    // Every real command in the shown lists ends with a carriage return, so each one leaves
    // WaitingForResponse true. The else branch applies only to strings without a trailing carriage
    // return, which are sent without marking a wait.
    if ( NextCommand.EndsWith("\r") )
    {
      WaitingForResponse = true;
    }
    else
    {
      WaitingForResponse = false;
    }
    // The flag is set before the string is handed to the form. Any check of GetWaitingForResponse
    // after this call already sees the new value.
    WiGiForm.SendLairdStringToWiGi ( NextCommand );
    // Shows the full command text, including its trailing carriage return, as the status.
    WiGiForm.ShowStatus ( "Sending: " + NextCommand );
  }
}
}
