// Stand-in for the game's servers, written for this game: the account communicator that
// G.Communicator names. The game posts forms to it (WebClient.UploadValues) with a "type" field,
// and reads the reply as key=value pairs joined by '&' (Extensions.GetResponseDictionary), or, for
// "getscores", as the score list. Registration and payment checks always refuse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace EntombedServers
{
    /// <summary>
    /// Answers the communicator's form posts on an HttpListener, one at a time.
    /// </summary>
    public class Communicator
    {
        private readonly ServerData data;
        private readonly HttpListener listener = new HttpListener();

        public Communicator(ServerData data, string prefix)
        {
            this.data = data;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                try
                {
                    string reply;
                    if (context.Request.HttpMethod != "POST")
                    {
                        context.Response.StatusCode = 405;
                        reply = "result=failure&reason=post";
                    }
                    else
                    {
                        string body;
                        using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        {
                            body = reader.ReadToEnd();
                        }
                        reply = Answer(ParseForm(body));
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "text/plain; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception e)
                {
                    Console.WriteLine("communicator: " + e.Message);
                    context.Response.Abort();
                }
            }
        }

        /// <summary>
        /// The reply to one form.
        /// </summary>
        public string Answer(Dictionary<string, string> form)
        {
            string type = Field(form, "type");
            string reply;
            switch (type)
            {
                case "createaccount": reply = CreateAccount(form); break;
                case "login": reply = LogIn(form); break;
                case "changepassword": reply = ChangePassword(form); break;
                case "resetpassword": reply = ResetPassword(form); break;
                case "addscore": reply = AddScore(form); break;
                case "getscores": reply = Scores(); break;
                // No registration key is ever on file, no key is counted, and no payment or
                // transaction is ever found: registration always fails.
                case "checkcpukey": reply = "result=failure"; break;
                case "checknumberofkeys":
                    reply = data.FindAccount(IntField(form, "userid")) == null ? "result=failure" : "result=success&numberofkeys=0";
                    break;
                case "checkforpayment": reply = "result=failure"; break;
                case "checkfortransactionid": reply = "result=failure"; break;
                default: reply = "result=failure&reason=unknowntype"; break;
            }
            Console.WriteLine("communicator: " + type + (form.ContainsKey("login") ? " " + form["login"] : "") + " -> " + reply);
            return reply;
        }

        private string CreateAccount(Dictionary<string, string> form)
        {
            string login = Field(form, "login").Trim();
            string password = Field(form, "password");
            string email = Field(form, "email").Trim();
            if (login == "" || password == "" || email == "") return "result=failure&reason=missingfields";
            string reason;
            ServerData.Account account = data.CreateAccount(login, password, Field(form, "firstname"), Field(form, "lastname"), email,
                string.Equals(Field(form, "contact"), "True", StringComparison.OrdinalIgnoreCase), out reason);
            if (account == null) return "result=failure&reason=" + reason;
            return "result=success&userid=" + account.UserID;
        }

        private string LogIn(Dictionary<string, string> form)
        {
            ServerData.Account account = data.FindAccount(Field(form, "login").Trim(), Field(form, "password"));
            return account == null ? "result=failure" : "result=success&userid=" + account.UserID;
        }

        private string ChangePassword(Dictionary<string, string> form)
        {
            string newPassword = Field(form, "newpassword");
            if (newPassword == "") return "result=failure";
            return data.ChangePassword(Field(form, "login").Trim(), Field(form, "password"), newPassword) ? "result=success" : "result=failure";
        }

        /// <summary>
        /// Keeps the score a registered game sends at the end of an adventure.
        /// </summary>
        private string AddScore(Dictionary<string, string> form)
        {
            long points;
            if (Field(form, "leader") == "" || !long.TryParse(Field(form, "score"), out points)) return "result=failure";
            data.AddScore(new ServerData.Score
            {
                UserID = IntField(form, "userid"),
                Leader = Field(form, "leader"),
                Party = Field(form, "party"),
                Points = points,
                Details = Field(form, "details")
            });
            return "result=success";
        }

        /// <summary>
        /// The scores, highest first, as the game reads them: "scores=" and then, for each, "|"
        /// and the fields user ID, leader, party, score and details joined by "!" (which, like "|",
        /// is taken out of the text). "scores=failure" when there are none.
        /// </summary>
        private string Scores()
        {
            ServerData.Score[] scores = data.Scores();
            if (scores.Length == 0) return "scores=failure";
            return "scores=" + string.Concat(scores.Select(s => "|" + string.Join("!", s.UserID.ToString(), Clean(s.Leader), Clean(s.Party), s.Points.ToString(), Clean(s.Details))));
        }

        private static string Clean(string text)
        {
            return text.Replace('!', '.').Replace('|', ' ');
        }

        /// <summary>
        /// The real server emails a new password to the account's address. This one sets a new
        /// password and prints it, with the address it would have gone to, on its own output.
        /// </summary>
        private string ResetPassword(Dictionary<string, string> form)
        {
            ServerData.Account account = data.FindAccountByEmail(Field(form, "email").Trim());
            if (account == null) return "result=failure";
            string newPassword = NewPassword();
            data.SetPassword(account, HashAsTheGameSendsIt(newPassword));
            Console.WriteLine("communicator: password of " + account.Login + " reset; mail to " + account.Email + ": your new password is " + newPassword);
            return "result=success";
        }

        private static string NewPassword()
        {
            const string letters = "abcdefghjkmnpqrstuvwxyz23456789";
            byte[] random = new byte[8];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(random);
            }
            return new string(random.Select(b => letters[b % letters.Length]).ToArray());
        }

        /// <summary>
        /// What the game sends for a password: Base64 of its UTF-8 SHA-256 (MyHash.ComputeHash)
        /// with '=', '&amp;' and '*' replaced by 'A', 'B' and 'C'.
        /// </summary>
        private static string HashAsTheGameSendsIt(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password.Trim())))
                    .Replace('=', 'A').Replace('&', 'B').Replace('*', 'C');
            }
        }

        /// <summary>
        /// An application/x-www-form-urlencoded body as WebClient.UploadValues sends it.
        /// </summary>
        public static Dictionary<string, string> ParseForm(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in body.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                form[Decode(key)] = Decode(value);
            }
            return form;
        }

        private static string Decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        private static string Field(Dictionary<string, string> form, string key)
        {
            string value;
            return form.TryGetValue(key, out value) ? value : "";
        }

        private static int IntField(Dictionary<string, string> form, string key)
        {
            int value;
            return int.TryParse(Field(form, key), out value) ? value : 0;
        }
    }
}
