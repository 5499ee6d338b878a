// Stand-in for a screen reader's COM wrapper library (gw), written for this game:
// SpeakAttributes.cs names gw.GWrap in a using alias and calls none of its members.
namespace gw
{
    public class GWrap
    {
    }
}
