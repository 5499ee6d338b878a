// Stand-in for System.Speech.Recognition, written for this game: the game names the namespace
// in a using line and takes nothing from it.
namespace System.Speech.Recognition
{
}
