using System;
using System.Configuration;

namespace AudioGame1
{
    static class Program
    {
        /// <summary>
        /// Starts the game; the account server's address comes from the Communicator setting.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string communicator = ConfigurationManager.AppSettings["Communicator"];
            if (!string.IsNullOrEmpty(communicator)) G.Communicator = communicator;
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
