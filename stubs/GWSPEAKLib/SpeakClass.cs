// Stand-in for a screen reader's COM speech library (GWSPEAKLib), written for this game:
// each string handed to it prints as one line on standard output.
using System;

namespace GWSPEAKLib
{
    public class SpeakClass
    {
        public void SpeakString(string text)
        {
            Console.WriteLine(text);
            Console.Out.Flush();
        }

        public void Silence() { }
    }
}
