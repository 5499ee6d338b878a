/*
 * Runs the registration flow behind a log-in window. It checks the nickname and hashed password
 * with the server at G.Communicator, decides whether this machine may unlock the full game and, if
 * so, writes a local record and enlarges the dungeon arrays. The button handler posts a series of
 * form requests, each tagged with a "type" value, and branches on the "result" field of each
 * reply. The user_id and cpuHash fields set in that handler are read later by form_FormClosing,
 * which runs only when the transaction ID dialog opened by the handler closes. Every success path
 * ends in EnableFullVersion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Diagnostics;

namespace AudioGame1
{
    public partial class formLogIn : System.Windows.Forms.Form
    {
        /// <summary>
        /// foundPayment is written by both the initial payment check and form_FormClosing, and each
        /// sets it afresh before testing it, so a value from an earlier attempt does not carry
        /// over.
        /// </summary>
        bool foundPayment = false;
        bool foundPaymentButAlreadyAwarded = false;
        bool noPaymentsFound = false;
        bool paymentInvalid = false;
        bool paymentIncomplete = false;
        bool paymentAmountOrCurrencyIncorrect = false;
        /// <summary>
        /// Stays 0 until a login reply reports success, then is sent as "userid" in every later
        /// request, including the one from form_FormClosing.
        /// </summary>
        int user_id = 0;
        string paypalEmail = "";
        /// <summary>
        /// Set in buttonLogIn_Click before any key or payment request and reused by
        /// form_FormClosing; EnableFullVersion later pads it with extra letters in place, so after
        /// that call it no longer matches what was sent to the server.
        /// </summary>
        string cpuHash = "";

        public formLogIn()
        {
            InitializeComponent();
            this.textBoxNickname.GotFocus += new EventHandler(textBoxNickname_GotFocus);
            this.textBoxPassword.GotFocus += new EventHandler(textBoxPassword_GotFocus);
            this.buttonLogIn.GotFocus += new EventHandler(buttonLogIn_GotFocus);
            this.Load += new EventHandler(formLogIn_Load);
            // Without KeyPreview the form's KeyDown and KeyPress handlers would not see keys typed
            // while a text box or the button has focus.
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(formLogIn_KeyDown);
            this.KeyPress += new KeyPressEventHandler(formLogIn_KeyPress);
            textBoxNickname.LostFocus += new EventHandler(textBoxNickname_LostFocus);
        }

        private void textBoxNickname_LostFocus(object sender, EventArgs e)
        {
            // An empty box is skipped, and any exception from G.SpeakNoAsync is swallowed so
            // leaving the field never raises an error.
            if (textBoxNickname.Text != "")
            {
                try
                {
                    G.SpeakNoAsync(textBoxNickname.Text);
                }
                catch { }
            }
        }

        private void formLogIn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters and digits reach G.SpeakCancel and G.SpeakAsync; spaces, punctuation
            // and control keys pass through untouched.
            if (char.IsLetterOrDigit(e.KeyChar))
            {
                G.SpeakCancel();
                G.SpeakAsync(e.KeyChar.ToString());
            }
        }

        private void formLogIn_KeyDown(object sender, KeyEventArgs e)
        {
            // Either Escape or the open-bracket key closes the window.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.OemOpenBrackets)
            {
                // Suppressing the key stops it from also reaching the focused control before the
                // form closes.
                e.SuppressKeyPress = true;
                e.Handled = true;
                G.SpeakCancel();
                try
                {
                    G.SpeakNoAsync("Cancelled.");
                }catch { }
                this.Close();
            }
        }

        private void formLogIn_Load(object sender, EventArgs e)
        {
            try
            {
                G.SpeakNoAsync("This is the log in screen. Simply log in to your account to register Entombed. If you haven't purchased Entombed yet, you'll have the option to load up the payment website in your browser.");
            }catch { }
        }
        private void buttonLogIn_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.SpeakAsync("Log in.");
        }

        private void textBoxPassword_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.SpeakAsync("Password.");
        }

        private void textBoxNickname_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.SpeakAsync("Login name. This is the nickname you chose for your account.");
        }

        private bool ValidateFields()
        {
            // The single | evaluates both sides, and Trim makes a whitespace-only entry count as
            // blank, so either field being blank blocks the login.
            if (textBoxNickname.Text.Trim() == "" | textBoxPassword.Text.Trim() == "")
            {
                G.SpeakAsync("All fields are required to log in.");
                return false;
            }
            else
                return true;
        }

        void buttonLogIn_Click(object sender, EventArgs e)
        {
            if (!ValidateFields())
            {
                return;
            }

            try
            {
                G.SpeakNoAsync("Logging in. One moment please.");
            }
            catch { }

            //FIRST WE VALIDATE LOCAL USER INFO
            string pwdEncrypted = AudioGame1.MyHash.ComputeHash(textBoxPassword.Text.Trim());
            // The same three substitutions are applied to the CPU hash below and to both hashes in
            // formPasswordChange; a change here must be made everywhere or the values sent will no
            // longer match what the server stored.
            pwdEncrypted = pwdEncrypted.Replace('=', 'A');
            pwdEncrypted = pwdEncrypted.Replace('&', 'B');
            pwdEncrypted = pwdEncrypted.Replace('*', 'C');
            WebClient wc = new WebClient();
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("login", textBoxNickname.Text.Trim());
            nvc.Add("password", pwdEncrypted);
            nvc.Add("type", "login");
            // This request sits outside the try block, so only reading the reply is covered by the
            // catch below.
            Dictionary<string, string> dict = wc.UploadValues(G.Communicator, nvc).GetResponseDictionary();
            try
            {
                // A reply missing "result" or "userid", or a userid that int.Parse rejects, throws
                // and lands in the catch with the server-failure message.
                if (dict["result"] == "success")
                {
                    user_id = int.Parse(dict["userid"]);
                }
                else
                {
                    G.SpeakAsync("Invalid user name or password. Please try again.");
                    return;
                }
            }
            catch
            {
                G.SpeakAsync("The login server failed to respond. Please try again.");
                return;
            }

            //NEXT WE GET LOCAL Hash ID
            string cpuID = "";
            // The value returned by G.B() is joined with a fixed suffix before hashing, so the
            // resulting key depends on both.
            cpuID = G.B(); 

            string cpuHashRaw = AudioGame1.MyHash.ComputeHash(cpuID + "ent0mbed");
            cpuHashRaw = cpuHashRaw.Replace('=', 'A');
            cpuHashRaw = cpuHashRaw.Replace('&', 'B');
            cpuHashRaw = cpuHashRaw.Replace('*', 'C');
            // Kept in the field so form_FormClosing can send the same key if the transaction ID
            // path is taken.
            cpuHash = cpuHashRaw;


            //NEXT WE CHECK TO SEE IF THIS IS A RE-REGISTRATION FOR A PC
            //THAT CONTAINS A VALID HASH
            nvc.Clear();
            nvc.Add("cpukey", cpuHash);
            nvc.Add("userid", user_id.ToString());
            nvc.Add("type", "checkcpukey");
            // A success here means this key is already registered for this user, so the payment
            // checks are skipped entirely.
            dict = wc.UploadValues(G.Communicator, nvc).GetResponseDictionary();
            try
            {
                // Any other result, or a reply missing "result", falls through to the key count
                // request instead of stopping.
                if (dict["result"] == "success")
                {
                    G.SpeakAsync("Found your registration details. Thank you. Registering Entombed.");
                    EnableFullVersion();
                    return;
                }
            }
            catch { };
            nvc.Clear();
            nvc.Add("userid", user_id.ToString());
            nvc.Add("type", "checknumberofkeys");
            dict = wc.UploadValues(G.Communicator, nvc).GetResponseDictionary();
            // Decides the branch below: 0 goes to the payment check, 3 or more is refused, and 1,
            // 2 or any negative value unlocks directly.
            int numOfKeys = 0;
            try
            {
                if (dict["result"] == "success")
                {
                    numOfKeys = int.Parse(dict["numberofkeys"]);
                }
                else
                {
                    G.SpeakAsync("The server failed to respond. Please try again.");
                    return;
                }
            }
            catch
            {
                G.SpeakAsync("The login server failed to respond. Please try again.");
                return;
            }

            if (numOfKeys == 0)
            {
                //NO KEYS AVAILABLE, CHECK PAYMENT DB FOR INITIAL PAYMENT
                nvc.Clear();
                nvc.Add("userid", user_id.ToString());
                nvc.Add("cpukey", cpuHash);
                nvc.Add("type", "checkforpayment");
                dict = wc.UploadValues(G.Communicator, nvc).GetResponseDictionary();
                try
                {
                    if (dict["result"] != "success")
                    {
                        foundPayment = false;
                    }
                    else
                    {
                        foundPayment = true;
                        // If "result" is success but "paypalemail" is absent, the indexer throws
                        // and the user hears the server-failure message.
                        paypalEmail = dict["paypalemail"];
                    }
                }
                catch
                {
                    G.SpeakAsync("The login server failed to respond. Please try again.");
                    return;
                }
                if (foundPayment == false)
                {
                    try
                    {
                        G.SpeakNoAsync("No current payment found. Would you like to open a browser window to Entombed's payment page?");
                    }catch { }
                    //DIALOG TO OPEN PAYMENT URL OR CHECK FOR PLATFORM KEY
                    formYesNo yn = new formYesNo();
                    yn.NoText = "No, I've already made a purchase using another email address.";
                    yn.YesText = "Yes, I haven't made a purchase yet.";
                    // Only DialogResult.Yes opens the purchase page; No, Cancel or closing the
                    // dialog all lead to the transaction ID entry.
                    DialogResult res = yn.ShowDialog();
                    if (res == DialogResult.Yes)
                    {
                        try
                        {
                            G.SpeakNoAsync("Opening your browser to Entombed's purchase page. You'll be able to instantly register Entombed after payment. Entombed will now exit.");
                        }catch { }
                        // Process.Start with a web address hands it to the default browser, and
                        // the whole application then exits without registering.
                        Process.Start("http://www.pinecrest-studio.example/get_entombed.aspx");
                        Application.Exit();
                    }
                    else
                    {
                        try
                        {
                            G.SpeakNoAsync("I wasn't able to find a valid payment with your account's email address. This is no problem though, just copy the transaction ID from the PayPal email sent and I can find it that way. If you need help with this step, feel free to contact Pinecrest Studio at www.pinecrest-studio.example. Opening a text entry form now.");
                        }catch { }
                        form_Textbox form = new form_Textbox();
                        // The handler is attached before ShowDialog so the transaction ID check
                        // runs as the dialog closes.
                        form.FormClosing += new FormClosingEventHandler(form_FormClosing);
                        form.ShowDialog();
                    }
                }
                else
                {
                    try
                    {
                        G.SpeakNoAsync("Excellent. I've found your payment. You're awesome!");
                    }catch { }
                    EnableFullVersion();
                }
            }
            else if(numOfKeys > 2)
            {
                // Reached only for counts of 3 or more; the method returns without calling
                // EnableFullVersion, so the form stays open.
                G.SpeakAsync("This account has registered the maximum number of keys. Please contact Pinecrest Studio for a new key.");
                return;
            }
            else //NO NEED TO CHECK PAYMENT IF WE HAVE KEYS LISTED
            {
                G.SpeakAsync("Thank you.");
                EnableFullVersion();
            }
        }

        void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The sender is always the form_Textbox created in buttonLogIn_Click, since that is
            // the only place this handler is attached.
            form_Textbox form = (form_Textbox)sender;
            // The lookup proceeds only when Result is TextBoxResult.None; any other value returns
            // without a request.
            if (form.Result != TextBoxResult.None)
            {
                return;
            }

            WebClient wc = new WebClient();
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("transactionid", form.Textbox.Text.Trim());
            nvc.Add("userid", user_id.ToString());
            nvc.Add("cpukey", cpuHash);
            nvc.Add("type", "checkfortransactionid");
            G.SpeakAsync("One moment while I search for that transaction number.");
            try
            {
                // Unlike the click handler, this request is inside the try, so a network failure
                // as well as a missing key reaches the catch.
                Dictionary<string, string> dict = wc.UploadValues(G.Communicator, nvc).GetResponseDictionary();
                if (dict["result"] != "success")
                {
                    foundPayment = false; 
                }
                else
                {
                    foundPayment = true;
                    paypalEmail = dict["paypalemail"];
                }
            }
            catch
            {
                G.SpeakAsync("The login server failed to respond. Please try again.");
                return;
            }
            if (foundPayment == false)
            {
                try
                {
                    G.SpeakNoAsync("Unfortunately, I couldn't find a valid payment with that information either. Not to worry though. Please contact Pinecrest Studio at www.pinecrest-studio.example for assistance. Thank you. This will now close.");
                }catch { }
                // The transaction ID box is still the modal window here, so the close is posted
                // to take effect once it has closed.
                this.BeginInvoke((MethodInvoker)this.Close);
            }
            else
            {
                try
                {
                    G.SpeakNoAsync("Excellent. I found a valid payment. You're awesome!");
                }catch { }
                // EnableFullVersion closes this log-in form once the record is written.
                EnableFullVersion();
            }
            
        }


        void EnableFullVersion()
        {
            // All 26 letters, so the six picked below are always distinct.
            List<string> rc = new List<string>() { 
                "A","B","C","D","E","F","G","H","I","J",
                "K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"
            };
            // Each letter gets one random sort key from MyMath.RandomInt, which shuffles the list;
            // equal keys keep their original order.
            List<string> list = rc.Select(a => a).ToList().OrderBy(p => MyMath.RandomInt(0, 100)).ToList();

            try
            {
                G.SpeakNoAsync("Enabling full version. This may take a minute.");
            }
            catch { }
            //FIRST, WE  WRITE OUT THE KEYS TO THE HARD DRIVE
            //BUT WE ADD SOME LETTERS TO THE KEY TO MIX THINGS UP WHEN WRITING THEM OUT
            try
            {
                // Example: if the shuffle starts Q, R, S, T, U, V and cpuHash is XYZ, the stored
                // key becomes QrSXYZTUv, three letters on each side with the middle one of the
                // first group and the last one of the second in lower case.
                cpuHash = cpuHash.Insert(0, list[0] + list[1].ToLower() + list[2]);
                cpuHash = cpuHash + list[3] + list[4] + list[5].ToLower();
                LocalUser record = new LocalUser { 
                    System_key = cpuHash,
                    User_id = user_id
                };
                // The pending delete is submitted before the insert, so the table ends with
                // exactly one row; if the insert fails after that, the table is left empty and the
                // catch message plays.
                var delete = from ek in G.GameData.LocalUsers select ek;
                G.GameData.LocalUsers.DeleteAllOnSubmit(delete);
                G.GameData.SubmitChanges();
                G.GameData.LocalUsers.InsertOnSubmit(record);
                G.GameData.SubmitChanges();
                G.Full = true;
                if (G.Full == true)
                {
                    G.FinalLevel = G.Full_Final;
                    // One slot per floor from 0 through Full_Final, so a Full_Final of 10 gives 11
                    // slots; the new array replaces any dungeons held before.
                    G.Max_Dungeon_Depth = G.Full_Final + 1;
                    G.Dungeon = new AudioGame1.Dungeon[G.Max_Dungeon_Depth];
                    // The item cache keeps one list per floor as well.
                    DungeonCache.Fit(DungeonCache.Cache);
                }
                try
                {
                    G.SpeakNoAsync("Full version enabled. Thank you for your support!");
                }catch { }
            }
            catch
            {
                G.SpeakAsync("Data connection error. Entombed wasn't registered properly. Please contact Pinecrest Studio for assistance.");
            }
            // Runs on both success and failure, so the form closes either way.
            this.Close();
        }


    }
}
