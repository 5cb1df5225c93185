using System.Windows.Forms;

namespace TelvoTor
{
/// <summary>
/// Holds no members; only a public constructor exists.
/// </summary>
internal class HashFunctions
{
    public HashFunctions()
    {
    } //end
} //end class

} //end namespace
