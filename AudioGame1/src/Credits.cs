/*
 * Speaks the game's credits as one long line of text through the asynchronous speech call on G.
 * The class holds no state, so the static method can be called at any point.
 */
namespace AudioGame1
{
	public class Credits
	{
		public Credits()
		{
		}

		public static void PlayCredits()
		{
			// Any exception from the speech call is caught and discarded. A failed call leaves the
			// credits unspoken and the caller carries on.
			try
			{
				G.SpeakAsync("Entombed. Designed, written and programmed by " +
					"Marek Dunfield. Most music written and recorded by " +
					"Brightwell Audio (www.brightwell-audio.example). " +
					"Narration by Colin Verity. " +
					"Special thanks to Owen Castell, Peter Lindqvist, Daniel Frome, Gordon Pell, Nora Quill, and Piotr Zawada. " +
					"Most quality sound work created by Piotr Zawada and his friends (the 3 Piotrs). Also quality sounds by Owen Castell and others. " +
					"Resident bard Felix Marrow. " + 
					"Testing by Karel Bruner, Dean Rowley, Ian Cargill, Simon Hale, Victor Lane, Adam Pryce, Helen Orwell, Frank Tolliver, Rex Dalton, Neil Ashby, Gavin Royce, Oscar Fenwick, Tessa Moore, and everyone who contributed ideas, bug reports, and suggestions on the Entombed mailing list. " +
					"Also thanks to AudioGames.net, Blind Adrenaline.com, and the Audyssey mailing list for additional support and helping to get the word out about Entombed."
                );
			}
			catch { }
		}
	}
}
