/*
 * Implements a speech-driven preferences dialog for the game. Each control announces itself on
 * focus, and most sliders apply their value immediately so the player can hear the result. The
 * constructor records which ambience cues and music were playing, pauses them, builds the
 * controls, and loads current values from the media player, synthesizer, cues and audio engine;
 * only then does it attach the handlers. Focus handlers pause or start music, wind and door cues
 * to preview the setting in focus, while ValueChanged handlers push values into the game and into
 * the shared Preferences object. Save and Close reapplies every value and persists it, and closing
 * by any route puts back the ambience recorded at open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using System.Xml.Linq;

namespace AudioGame1
{
    class PreferenceForm : Form
    {
        private IContainer components = null;
        private TrackBar backgroundMusic;
        private TrackBar synthSlider;
        private TrackBar northWind;
        private TrackBar southWind;
        private TrackBar eastWind;
        private TrackBar westWind;
        private TrackBar doorVolume;
        private TrackBar soundsVolume;
        private TrackBar synthRate;
        private Button buttonReset;
        private Button buttonSave;
        private ComboBox comboBoxVoices;
        private CheckBox checkBox1;
        private ComboBox comboBoxLanguages;
        private ComboBox comboBoxSpeechEngines;

        /// <summary>
        /// Used only to look up the currently playing song, whose own volume is the base that the
        /// background music setting is stored relative to.
        /// </summary>
        GameMedia media;
        /// <summary>
        /// The game's live cue set; the wind and door sliders read from and write to these cues
        /// directly, so changes are audible while the form is open.
        /// </summary>
        CueCollection cues;
        /// <summary>
        /// The nw, sw, ew, ww, nd and mp flags are set in the constructor from what was playing
        /// when the form opened. PreferenceForm_FormClosing reads them to restart or pause each cue
        /// and resume the music.
        /// </summary>
        bool nw = false;
        bool sw = false;
        bool ew = false;
        bool ww = false;
        bool nd = false;
        bool sd = false;
        bool ed = false;
        bool wd = false;
        bool mp = false;

        public PreferenceForm(GameMedia Media, CueCollection Cues, Preferences pref)
        {
            media = Media;
            cues = Cues;
            Preference = pref;

            // An unloaded Preferences object gets defaults applied to the cues first, because the
            // sliders below take their starting values from the cues rather than from Preference.
            if (Preference.Loaded == false)
            {
                Preference.SetDefaultValues(cues);
            }
            // Which wind and door cues (and the music) were playing is recorded before
            // StopAllWindCues and the focus handlers pause them. This lets FormClosing put the
            // game's ambience back exactly as it was found.
            if (cues.NorthWind.IsPlaying) nw = true;
            if (cues.SouthWind.IsPlaying) sw = true;
            if (cues.EastWind.IsPlaying) ew = true;
            if (cues.WestWind.IsPlaying) ww = true;
            if (cues.NorthDoor.IsPlaying) nd = true;
            if (MediaPlayer.State == MediaState.Playing) mp = true;
            // This must run before InitializeComponent and before the ValueChanged handlers are
            // attached, so the captured nw, sw, ew, ww, nd and mp flags reflect the game's state
            // and not the form's previews.
            StopAllWindCues();
            InitializeComponent();
            comboBoxLanguages.Items.Add("English");
            // Builds the language list from the name attribute of every Language element in the
            // translations XML. English is skipped here because it was already added first, and
            // Distinct collapses repeated names into one entry.
            IEnumerable<string> query = (from t in G.Translations.Descendants("Language") where t.Attribute("name").Value != "English" select t.Attribute("name").Value).Distinct();
            foreach(var a in query)
            {
                comboBoxLanguages.Items.Add(a);
            }
            // Matches the saved language by exact string; if nothing matches, FirstOrDefault gives
            // null and the combo box is left with no selection.
            var item = (from c in comboBoxLanguages.Items.Cast<string>() where c == pref.Language select c).FirstOrDefault();
            comboBoxLanguages.SelectedItem = item;

            foreach (System.Speech.Synthesis.InstalledVoice v in G.Synth.GetInstalledVoices()) 
            {
                comboBoxVoices.Items.Add(v.VoiceInfo.Name);
            }
            // The current voice is selected before its SelectedValueChanged handler is attached,
            // so this initial selection does not switch the voice or speak.
            comboBoxVoices.SelectedItem = G.Synth.Voice.Name;
            comboBoxVoices.SelectedValueChanged += new EventHandler(comboBoxVoices_SelectedValueChanged);
            comboBoxVoices.GotFocus += new EventHandler(comboBoxVoices_GotFocus);
            checkBox1.Checked = pref.SkipIntro;
            // The switch maps the current mode to list positions 0 Microsoft Speech API, 1 Jaws, 2
            // Window Eyes, 3 System Access. None shares index 0 with SAPI, so saving without
            // touching this box turns None into SAPI.
            switch (G.Mode)
            {
                case SpeakMode.SAPI:
                case SpeakMode.None:
                    comboBoxSpeechEngines.SelectedIndex = 0;
                    break;
                case SpeakMode.Jaws:
                    comboBoxSpeechEngines.SelectedIndex = 1;
                    break;
                case SpeakMode.SA:
                    comboBoxSpeechEngines.SelectedIndex = 3;
                    break;
                case SpeakMode.WE:
                    comboBoxSpeechEngines.SelectedIndex = 2;
                    break;
            }
            // MediaPlayer.Volume runs from 0 to 1 and the slider keeps the designer default range
            // of 0 to 10, so the value is scaled by 10 and truncated, e.g. 0.55 becomes 5. Every
            // slider's value is set before its ValueChanged handler is attached, so loading does
            // not fire the handlers.
            backgroundMusic.Value = (int)(MediaPlayer.Volume * 10);
            backgroundMusic.ValueChanged += new EventHandler(backgroundMusic_ValueChanged);
            backgroundMusic.GotFocus += new EventHandler(backgroundMusic_GotFocus);
            // Integer division maps the synthesizer's 0 to 100 volume onto the 0 to 10 slider,
            // e.g. 75 becomes 7; synthSlider_ValueChanged multiplies by 10 to go back.
            synthSlider.Value = G.Synth.Volume / 10;
            synthSlider.ValueChanged += new EventHandler(synthSlider_ValueChanged);
            synthSlider.GotFocus += new EventHandler(synthSlider_GotFocus);
            // The wind, door and sounds sliders have a 0 to 100 range and mirror the cue's Volume
            // variable truncated to an int.
            northWind.Value = (int)cues.NorthWind.GetVariable("Volume");
            northWind.ValueChanged += new EventHandler(northWind_ValueChanged);
            northWind.GotFocus += new EventHandler(northWind_GotFocus);
            southWind.Value = (int)cues.SouthWind.GetVariable("Volume");
            southWind.ValueChanged += new EventHandler(southWind_ValueChanged);
            southWind.GotFocus += new EventHandler(southWind_GotFocus);
            eastWind.Value = (int)cues.EastWind.GetVariable("Volume");
            eastWind.ValueChanged += new EventHandler(eastWind_ValueChanged);
            eastWind.GotFocus += new EventHandler(eastWind_GotFocus);
            westWind.Value = (int)cues.WestWind.GetVariable("Volume");
            westWind.ValueChanged += new EventHandler(westWind_ValueChanged);
            westWind.GotFocus += new EventHandler(westWind_GotFocus);
            // A single slider drives all four door cues, but only NorthDoor is read here and
            // previewed on focus.
            doorVolume.Value = (int)cues.NorthDoor.GetVariable("Volume");
            doorVolume.ValueChanged += new EventHandler(doorVolume_ValueChanged);
            doorVolume.GotFocus += new EventHandler(doorVolume_GotFocus);
            soundsVolume.Value = (int)G.audioEngine.GetGlobalVariable("GlobalVolume");
            soundsVolume.ValueChanged += new EventHandler(soundsVolume_ValueChanged);
            soundsVolume.GotFocus += new EventHandler(soundsVolume_GotFocus);
            synthRate.Value = G.Synth.Rate;
            synthRate.ValueChanged += new EventHandler(synthRate_ValueChanged);
            synthRate.GotFocus += new EventHandler(synthRate_GotFocus);
            buttonReset.GotFocus += new EventHandler(buttonReset_GotFocus);
            buttonReset.Click += new EventHandler(buttonReset_Click);
            buttonSave.GotFocus += new EventHandler(buttonSave_GotFocus);
            buttonSave.Click += new EventHandler(buttonSave_Click);
            // With KeyPreview on, the form sees every key before the focused control, which lets
            // PreferenceForm_KeyDown take over arrows, Escape and Return.
            KeyPreview = true;
            KeyDown += new KeyEventHandler(PreferenceForm_KeyDown);
            FormClosing += new FormClosingEventHandler(PreferenceForm_FormClosing);
            checkBox1.GotFocus += new EventHandler(checkBox1_GotFocus);
            checkBox1.CheckedChanged += new EventHandler(checkBox1_CheckedChanged);
            comboBoxSpeechEngines.GotFocus += new EventHandler(comboBoxSpeechEngines_GotFocus);
            comboBoxSpeechEngines.SelectedValueChanged += new EventHandler(comboBoxSpeechEngines_SelectedValueChanged);
            comboBoxLanguages.GotFocus += new EventHandler(comboBoxLanguages_GotFocus);
            comboBoxLanguages.SelectedValueChanged += new EventHandler(comboBoxLanguages_SelectedValueChanged);

        }

        /// <summary>
        /// Releases the designer component container, when there is one, before the base form
        /// disposes itself and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls in designer style, with BeginInit/EndInit and Suspend/ResumeLayout
        /// around the settings. The TabIndex values set the focus order: sliders 0 to 8, then
        /// voices, languages, engines, the Skip Intro box, Reset and Save. Because Left and Right
        /// are turned into Tab presses, this is also the arrow-key order.
        /// </summary>
        private void InitializeComponent()
        {
            backgroundMusic = new TrackBar();
            synthSlider = new TrackBar();
            northWind = new TrackBar();
            southWind = new TrackBar();
            eastWind = new TrackBar();
            westWind = new TrackBar();
            doorVolume = new TrackBar();
            soundsVolume = new TrackBar();
            synthRate = new TrackBar();
            buttonReset = new Button();
            buttonSave = new Button();
            comboBoxVoices = new ComboBox();
            checkBox1 = new CheckBox();
            comboBoxLanguages = new ComboBox();
            comboBoxSpeechEngines = new ComboBox();
            ((ISupportInitialize)backgroundMusic).BeginInit();
            ((ISupportInitialize)synthSlider).BeginInit();
            ((ISupportInitialize)northWind).BeginInit();
            ((ISupportInitialize)southWind).BeginInit();
            ((ISupportInitialize)eastWind).BeginInit();
            ((ISupportInitialize)westWind).BeginInit();
            ((ISupportInitialize)doorVolume).BeginInit();
            ((ISupportInitialize)soundsVolume).BeginInit();
            ((ISupportInitialize)synthRate).BeginInit();
            SuspendLayout();
            // 
            // backgroundMusic
            // 
            backgroundMusic.AccessibleName = "Backgroud Music Volume";
            backgroundMusic.Location = new System.Drawing.Point(13, 13);
            backgroundMusic.Name = "backgroundMusic";
            backgroundMusic.Orientation = Orientation.Vertical;
            backgroundMusic.Size = new System.Drawing.Size(45, 104);
            backgroundMusic.TabIndex = 0;
            backgroundMusic.Value = 5;
            // 
            // synthSlider
            // 
            synthSlider.Location = new System.Drawing.Point(64, 13);
            synthSlider.Name = "synthSlider";
            synthSlider.Orientation = Orientation.Vertical;
            synthSlider.Size = new System.Drawing.Size(45, 104);
            synthSlider.TabIndex = 1;
            synthSlider.Value = 5;
            // 
            // northWind
            // 
            northWind.Location = new System.Drawing.Point(116, 13);
            northWind.Maximum = 100;
            northWind.Name = "northWind";
            northWind.Orientation = Orientation.Vertical;
            northWind.Size = new System.Drawing.Size(45, 104);
            northWind.TabIndex = 2;
            // 
            // southWind
            // 
            southWind.Location = new System.Drawing.Point(168, 13);
            southWind.Maximum = 100;
            southWind.Name = "southWind";
            southWind.Orientation = Orientation.Vertical;
            southWind.Size = new System.Drawing.Size(45, 104);
            southWind.TabIndex = 3;
            // 
            // eastWind
            // 
            eastWind.Location = new System.Drawing.Point(220, 13);
            eastWind.Maximum = 100;
            eastWind.Name = "eastWind";
            eastWind.Orientation = Orientation.Vertical;
            eastWind.Size = new System.Drawing.Size(45, 104);
            eastWind.TabIndex = 4;
            // 
            // westWind
            // 
            westWind.Location = new System.Drawing.Point(272, 13);
            westWind.Maximum = 100;
            westWind.Name = "westWind";
            westWind.Orientation = Orientation.Vertical;
            westWind.Size = new System.Drawing.Size(45, 104);
            westWind.TabIndex = 5;
            // 
            // doorVolume
            // 
            doorVolume.Location = new System.Drawing.Point(13, 124);
            doorVolume.Maximum = 100;
            doorVolume.Name = "doorVolume";
            doorVolume.Orientation = Orientation.Vertical;
            doorVolume.Size = new System.Drawing.Size(45, 104);
            doorVolume.TabIndex = 6;
            // 
            // soundsVolume
            // 
            soundsVolume.Location = new System.Drawing.Point(65, 124);
            soundsVolume.Maximum = 100;
            soundsVolume.Name = "soundsVolume";
            soundsVolume.Orientation = Orientation.Vertical;
            soundsVolume.Size = new System.Drawing.Size(45, 104);
            soundsVolume.TabIndex = 7;
            // 
            // synthRate
            // 
            synthRate.Location = new System.Drawing.Point(117, 124);
            synthRate.Name = "synthRate";
            synthRate.Orientation = Orientation.Vertical;
            synthRate.Size = new System.Drawing.Size(45, 104);
            synthRate.TabIndex = 8;
            // 
            // buttonReset
            // 
            buttonReset.Location = new System.Drawing.Point(169, 124);
            buttonReset.Name = "buttonReset";
            buttonReset.Size = new System.Drawing.Size(75, 23);
            buttonReset.TabIndex = 13;
            buttonReset.Text = "Reset Defaults";
            buttonReset.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            buttonSave.Location = new System.Drawing.Point(169, 154);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new System.Drawing.Size(75, 23);
            buttonSave.TabIndex = 14;
            buttonSave.Text = "Save and Close";
            buttonSave.UseVisualStyleBackColor = true;
            // 
            // comboBoxVoices
            // 
            comboBoxVoices.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVoices.FormattingEnabled = true;
            comboBoxVoices.Location = new System.Drawing.Point(169, 184);
            comboBoxVoices.Name = "comboBoxVoices";
            comboBoxVoices.Size = new System.Drawing.Size(121, 21);
            comboBoxVoices.TabIndex = 9;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new System.Drawing.Point(251, 124);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(71, 17);
            checkBox1.TabIndex = 12;
            checkBox1.Text = "Skip Intro";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // comboBoxLanguages
            // 
            comboBoxLanguages.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLanguages.FormattingEnabled = true;
            comboBoxLanguages.Location = new System.Drawing.Point(169, 211);
            comboBoxLanguages.Name = "comboBoxLanguages";
            comboBoxLanguages.Size = new System.Drawing.Size(121, 21);
            comboBoxLanguages.TabIndex = 10;
            // 
            // comboBoxSpeechEngines
            // 
            comboBoxSpeechEngines.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSpeechEngines.FormattingEnabled = true;
            comboBoxSpeechEngines.Items.AddRange(new object[] {
                "Microsoft Speech API",
                "Jaws For Windows",
                "Window Eyes",
                "System Access"});
            comboBoxSpeechEngines.Location = new System.Drawing.Point(169, 238);
            comboBoxSpeechEngines.Name = "comboBoxSpeechEngines";
            comboBoxSpeechEngines.Size = new System.Drawing.Size(121, 21);
            comboBoxSpeechEngines.TabIndex = 11;
            // 
            // PreferenceForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(485, 302);
            Controls.Add(comboBoxSpeechEngines);
            Controls.Add(comboBoxLanguages);
            Controls.Add(checkBox1);
            Controls.Add(comboBoxVoices);
            Controls.Add(buttonSave);
            Controls.Add(buttonReset);
            Controls.Add(synthRate);
            Controls.Add(soundsVolume);
            Controls.Add(doorVolume);
            Controls.Add(westWind);
            Controls.Add(eastWind);
            Controls.Add(southWind);
            Controls.Add(northWind);
            Controls.Add(synthSlider);
            Controls.Add(backgroundMusic);
            Name = "PreferenceForm";
            Text = "Preferences";
            ((ISupportInitialize)backgroundMusic).EndInit();
            ((ISupportInitialize)synthSlider).EndInit();
            ((ISupportInitialize)northWind).EndInit();
            ((ISupportInitialize)southWind).EndInit();
            ((ISupportInitialize)eastWind).EndInit();
            ((ISupportInitialize)westWind).EndInit();
            ((ISupportInitialize)doorVolume).EndInit();
            ((ISupportInitialize)soundsVolume).EndInit();
            ((ISupportInitialize)synthRate).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The shared preferences object. Handlers change its fields as the user adjusts controls,
        /// but nothing is written to storage until buttonSave_Click calls Save.
        /// </summary>
        public Preferences Preference { get; set; }

        /// <summary>
        /// Only announces the choice; the language is copied into Preference when Save and Close is
        /// pressed.
        /// </summary>
        void comboBoxLanguages_SelectedValueChanged(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Speak(new SpeakAttributes() { Text = "You have |0| selected.", Item0 = comboBoxLanguages.SelectedItem.ToString() });
            G.Speak("The language will be changed when preferences are saved.");
        }

        void comboBoxLanguages_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Speak("Change language.");
            G.Speak(new SpeakAttributes() { Text = "You have |0| selected.", Item0 = comboBoxLanguages.SelectedItem.ToString() });
        }

        /// <summary>
        /// Only announces the choice; the engine index is turned into a SpeakMode in
        /// buttonSave_Click.
        /// </summary>
        void comboBoxSpeechEngines_SelectedValueChanged(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Speak(new SpeakAttributes() { Text = "You have |0| selected.", Item0 = comboBoxSpeechEngines.SelectedItem.ToString() });
            G.Speak("The engine will be changed when preferences are saved.");
        }

        void comboBoxSpeechEngines_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Speak("Change speech engine.");
            // Returns after the label alone when no engine is selected, so the selected-item
            // announcement is not attempted.
            if (comboBoxSpeechEngines.SelectedItem == null)
                return;
            G.Speak(new SpeakAttributes() { Text = "You have |0| selected.", Item0 = comboBoxSpeechEngines.SelectedItem.ToString() });

        }

        /// <summary>
        /// The box is phrased as Skip Intro, so checked announces the introduction as off.
        /// </summary>
        void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            G.SpeakCancel();
            if (checkBox1.Checked)
                G.Speak("Introduction is now off.");
            else
                G.Speak("Introduction is now on.");
        }

        void checkBox1_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Speak("Check box: Skip Intro?");
            if(checkBox1.Checked)
                G.Speak("Yes.");
            else
                G.Speak("No.");
        }



        /// <summary>
        /// Unlike language and engine, the voice changes at once so the confirmation below is
        /// spoken in the new voice; the choice is also recorded in Preference right away.
        /// </summary>
        void comboBoxVoices_SelectedValueChanged(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Synth.SelectVoice(comboBoxVoices.SelectedItem.ToString());
            Preference.SelectedVoice = comboBoxVoices.SelectedItem.ToString();

            G.SpeakAsync("You have " + comboBoxVoices.SelectedItem.ToString() + " selected.");
        }

        /// <summary>
        /// Pauses music and ambience so the voice sample is heard on its own.
        /// </summary>
        void comboBoxVoices_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            StopAllWindCues();
            G.SpeakAsync("Change current G.");
            G.SpeakAsync("You have " + comboBoxVoices.SelectedItem.ToString() + " selected.");
        }


        /// <summary>
        /// Restores the ambience found at open. For a cue that was playing, Play starts it if it is
        /// not playing and Resume covers the paused case. A cue that was not playing is paused if
        /// the form left it playing. Music is resumed only if it was playing at open and is now
        /// paused.
        /// </summary>
        void PreferenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mp && MediaPlayer.State == MediaState.Paused)
                MediaPlayer.Resume();
            if (nw)
            {
                if (!cues.NorthWind.IsPlaying)
                    cues.NorthWind.Play();
                if (cues.NorthWind.IsPaused)
                    cues.NorthWind.Resume();
            }
            else
            {
                if(cues.NorthWind.IsPlaying)
                    cues.NorthWind.Pause();
            }
            if (sw)
            {
                if (!cues.SouthWind.IsPlaying)
                    cues.SouthWind.Play();
                if (cues.SouthWind.IsPaused)
                    cues.SouthWind.Resume();
            }
            else
            {
                if (cues.SouthWind.IsPlaying)
                    cues.SouthWind.Pause();
            }
            if (ew)
            {
                if (!cues.EastWind.IsPlaying)
                    cues.EastWind.Play();
                if (cues.EastWind.IsPaused)
                    cues.EastWind.Resume();
            }
            else
            {
                if (cues.EastWind.IsPlaying)
                    cues.EastWind.Pause();
            }
            if (ww)
            {
                if (!cues.WestWind.IsPlaying)
                    cues.WestWind.Play();
                if (cues.WestWind.IsPaused)
                    cues.WestWind.Resume();
            }
            else
            {
                if (cues.WestWind.IsPlaying)
                    cues.WestWind.Pause();
            }
            if (nd)
            {
                if (!cues.NorthDoor.IsPlaying)
                    cues.NorthDoor.Play();
                if (cues.NorthDoor.IsPaused)
                    cues.NorthDoor.Resume();
            }
            else
            {
                if (cues.NorthDoor.IsPlaying)
                    cues.NorthDoor.Pause();
            }
        }

        /// <summary>
        /// Arrow keys are swallowed and replaced by Shift+Tab or Tab, so Left and Right move
        /// between controls instead of changing slider values.
        /// </summary>
        void PreferenceForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                e.Handled = true;
                SendKeys.Send("+{TAB}");
            }
            if (e.KeyCode == Keys.Right)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            // Escape or the open-bracket key closes without calling Save. Settings already applied
            // by ValueChanged handlers remain in effect in the game and in the Preference object.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.OemOpenBrackets)
            {
                e.SuppressKeyPress = true;
                // A speech failure is swallowed so the form still closes.
                try { G.SpeakNoAsync("Cancelled."); }
                catch { }
                this.Close();
            }
            // Return is suppressed so it does not reach the focused control.
            if (e.KeyCode == Keys.Return)
                e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Reapplies every control's value to the game and to Preference, including values the live
        /// handlers may already have set, then persists and closes. The combo box selections are
        /// read with SelectedItem.ToString(), so each box needs a selection at this point.
        /// </summary>
        void buttonSave_Click(object sender, EventArgs e)
        {
            G.SpeakAsync("Saving Preferences.");

            Preference.SkipIntro = checkBox1.Checked;
            Preference.Language = comboBoxLanguages.SelectedItem.ToString();

            G.Synth.SelectVoice(comboBoxVoices.SelectedItem.ToString());
            Preference.SelectedVoice = comboBoxVoices.SelectedItem.ToString();
            // Indices follow the engine list order: 0 SAPI, 1 Jaws, 2 Window Eyes, 3 System
            // Access.
            switch (comboBoxSpeechEngines.SelectedIndex)
            {
                case 0:
                    Preference.SpeakMode = SpeakMode.SAPI;
                    G.Mode = SpeakMode.SAPI;
                    break;
                case 1:
                    Preference.SpeakMode = SpeakMode.Jaws;
                    G.Mode = SpeakMode.Jaws;
                    break;
                case 2:
                    Preference.SpeakMode = SpeakMode.WE;
                    G.Mode = SpeakMode.WE;
                    break;
                case 3:
                    Preference.SpeakMode = SpeakMode.SA;
                    G.Mode = SpeakMode.SA;
                    break;
            }
            G.Synth.Rate = synthRate.Value;
            Preference.SynthRate = G.Synth.Rate;

            G.audioEngine.SetGlobalVariable("GlobalVolume", (float)soundsVolume.Value);
            Preference.Sounds = soundsVolume.Value;
            
            cues.NorthDoor.SetVariable("Volume", (float)doorVolume.Value);
            cues.SouthDoor.SetVariable("Volume", (float)doorVolume.Value);
            cues.EastDoor.SetVariable("Volume", (float)doorVolume.Value);
            cues.WestDoor.SetVariable("Volume", (float)doorVolume.Value);
            Preference.Doors = doorVolume.Value;

            cues.WestWind.SetVariable("Volume", (float)westWind.Value);
            Preference.WestWind = westWind.Value;
            cues.EastWind.SetVariable("Volume", (float)eastWind.Value);
            Preference.EastWind = eastWind.Value;
            cues.SouthWind.SetVariable("Volume", (float)southWind.Value);
            Preference.SouthWind = southWind.Value;
            cues.NorthWind.SetVariable("Volume", (float)northWind.Value);
            Preference.NorthWind = northWind.Value;

            G.Synth.Volume = synthSlider.Value * 10;
            Preference.SynthVolume = G.Synth.Volume;
            // BackgroundMusic is stored as an offset from the active song's own volume. With the
            // slider at 7 and a song volume of 0.3, the offset is 0.7 − 0.3 = 0.4, and the player
            // volume becomes 0.4 + 0.3 = 0.7.
            GameMusic playing = media.MediaPlayerActiveSong(MediaPlayer.Queue.ActiveSong.Name);
            Preference.BackgroundMusic = (backgroundMusic.Value * .1f) - playing.Volume;
            MediaPlayer.Volume = Preference.BackgroundMusic + playing.Volume;
            // A slider at 0 is also recorded as the music being switched off.
            if (backgroundMusic.Value == 0)
            {
                Preference.BackgroundMusicOff = true;
            }
            else
            {
                Preference.BackgroundMusicOff = false;
            }
            Preference.Save();
            // A speech failure is swallowed so saving still ends with the form closing.
            try { G.SpeakNoAsync("Preferences saved."); }
            catch { }
            this.Close();
        }

        void buttonSave_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            StopAllWindCues();
            G.SpeakAsync("Save Preferences.");          
        }

        /// <summary>
        /// After SetDefaultValues, the sliders are refilled from the live player, synthesizer, cues
        /// and engine, not from Preference, so they show whatever the defaults left there. Because
        /// the handlers are attached by now, each slider whose value changes fires its ValueChanged
        /// handler.
        /// </summary>
        void buttonReset_Click(object sender, EventArgs e)
        {
            try { G.SpeakNoAsync("Preferences reset to default values."); }
            catch { }
            Preference.SetDefaultValues(cues);
            backgroundMusic.Value = (int)(MediaPlayer.Volume * 10);
            synthSlider.Value = G.Synth.Volume / 10;
            northWind.Value = (int)cues.NorthWind.GetVariable("Volume");
            southWind.Value = (int)cues.SouthWind.GetVariable("Volume");
            eastWind.Value = (int)cues.EastWind.GetVariable("Volume");
            westWind.Value = (int)cues.WestWind.GetVariable("Volume");
            doorVolume.Value = (int)cues.NorthDoor.GetVariable("Volume");
            soundsVolume.Value = (int)G.audioEngine.GetGlobalVariable("GlobalVolume");
            synthRate.Value = G.Synth.Rate;
        }
        void buttonReset_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            StopAllWindCues();
            G.SpeakAsync("Reset to default values.");
        }

        void synthRate_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            StopAllWindCues();
            G.SpeakAsync("Voice Synthesis Rate");
        }
        /// <summary>
        /// Any current speech is cancelled first so the sample sentence is heard at the new rate.
        /// </summary>
        void synthRate_ValueChanged(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Synth.Rate = synthRate.Value;
            G.SpeakAsync("This is the new rate.");
            Preference.SynthRate = G.Synth.Rate;
        }

        void soundsVolume_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            StopAllWindCues();
            G.SpeakAsync("Sounds Volume");
        }
        /// <summary>
        /// Plays the WetHit cue after each change as a sample at the new global volume.
        /// </summary>
        void soundsVolume_ValueChanged(object sender, EventArgs e)
        {
            G.audioEngine.SetGlobalVariable("GlobalVolume", (float)soundsVolume.Value);
            Preference.Sounds = soundsVolume.Value;
            G.soundBank.PlayCue("WetHit");
        }
        /// <summary>
        /// Plays the wind cues and then the north door cue. PlayAllWindCues pauses the door first,
        /// so the Play and Resume calls here are what make the door audible for comparison.
        /// </summary>
        void doorVolume_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            PlayAllWindCues();
            if (!cues.NorthDoor.IsPlaying)
                cues.NorthDoor.Play();
            if (cues.NorthDoor.IsPaused)
                cues.NorthDoor.Resume();
            G.SpeakAsync("Door Volume");
        }
        void doorVolume_ValueChanged(object sender, EventArgs e)
        {
            cues.NorthDoor.SetVariable("Volume", (float)doorVolume.Value);
            cues.SouthDoor.SetVariable("Volume", (float)doorVolume.Value);
            cues.EastDoor.SetVariable("Volume", (float)doorVolume.Value);
            cues.WestDoor.SetVariable("Volume", (float)doorVolume.Value);
            Preference.Doors = doorVolume.Value;
        }

        void westWind_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            PlayAllWindCues();
            G.SpeakAsync("West Wind Volume");
        }
        void westWind_ValueChanged(object sender, EventArgs e)
        {
            cues.WestWind.SetVariable("Volume", (float)westWind.Value);
            Preference.WestWind = westWind.Value;
        }

        void eastWind_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            PlayAllWindCues();
            G.SpeakAsync("East Wind Volume");
        }
        void eastWind_ValueChanged(object sender, EventArgs e)
        {
            cues.EastWind.SetVariable("Volume", (float)eastWind.Value);
            Preference.EastWind = eastWind.Value;
        }

        void southWind_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            PlayAllWindCues();
            G.SpeakAsync("South Wind Volume");
        }
        void southWind_ValueChanged(object sender, EventArgs e)
        {
            cues.SouthWind.SetVariable("Volume", (float)southWind.Value);
            Preference.SouthWind = southWind.Value;
        }

        void northWind_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            MediaPlayer.Pause();
            PlayAllWindCues();
            G.SpeakAsync("North Wind Volume");
        }

        /// <summary>
        /// Pauses the north door and makes all four winds audible: Play starts a cue that is not
        /// playing, and Resume restarts one that is paused.
        /// </summary>
        private void PlayAllWindCues()
        {
            if (cues.NorthDoor.IsPlaying)
                cues.NorthDoor.Pause();
            if (!cues.NorthWind.IsPlaying)
                cues.NorthWind.Play();
            if (!cues.SouthWind.IsPlaying)
                cues.SouthWind.Play();
            if (!cues.EastWind.IsPlaying)
                cues.EastWind.Play();
            if (!cues.WestWind.IsPlaying)
                cues.WestWind.Play();
            if (cues.NorthWind.IsPaused)
                cues.NorthWind.Resume();
            if (cues.SouthWind.IsPaused)
                cues.SouthWind.Resume();
            if (cues.EastWind.IsPaused)
                cues.EastWind.Resume();
            if (cues.WestWind.IsPaused)
                cues.WestWind.Resume();
            
        }
        /// <summary>
        /// Pauses every playing wind cue and the north door cue, then updates the audio engine so
        /// the pauses are processed now rather than on a later engine update.
        /// </summary>
        private void StopAllWindCues()
        {
            if (cues.NorthWind.IsPlaying)
                cues.NorthWind.Pause();
            if (cues.SouthWind.IsPlaying)
                cues.SouthWind.Pause();
            if (cues.EastWind.IsPlaying)
                cues.EastWind.Pause();
            if (cues.WestWind.IsPlaying)
                cues.WestWind.Pause();
            if (cues.NorthDoor.IsPlaying)
                cues.NorthDoor.Pause();
            G.audioEngine.Update();
        }

      
        void northWind_ValueChanged(object sender, EventArgs e)
        {
            cues.NorthWind.SetVariable("Volume", (float)northWind.Value);
            Preference.NorthWind = northWind.Value;
        }
        /// <summary>
        /// Stops the wind and door cues so the volume announcement is heard without them.
        /// </summary>
        void synthSlider_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            StopAllWindCues();
            G.SpeakAsync("Voice Synthesis Volume");
        }

        /// <summary>
        /// The 0 to 10 slider is multiplied by 10 for the synthesizer's 0 to 100 volume, e.g. 6
        /// becomes 60, and the sample sentence is spoken at that level.
        /// </summary>
        void synthSlider_ValueChanged(object sender, EventArgs e)
        {
            G.SpeakCancel();
            G.Synth.Volume = synthSlider.Value * 10;
            G.SpeakAsync("This is the new volume.");
            Preference.SynthVolume = G.Synth.Volume;
        }
        /// <summary>
        /// Resumes the music that the other focus handlers pause, so changes to this slider can be
        /// heard.
        /// </summary>
        void backgroundMusic_GotFocus(object sender, EventArgs e)
        {
            G.SpeakCancel();
            StopAllWindCues();
            G.SpeakAsync("Background Music Volume");
            MediaPlayer.Resume();

        }

        /// <summary>
        /// Same offset calculation as buttonSave_Click. The player ends up at exactly slider × 0.1,
        /// and Preference keeps the difference from the active song's own volume. At 0, "Music
        /// off." is spoken and the off flag is set.
        /// </summary>
        void backgroundMusic_ValueChanged(object sender, EventArgs e)
        {
            GameMusic playing = media.MediaPlayerActiveSong(MediaPlayer.Queue.ActiveSong.Name);
            Preference.BackgroundMusic = (backgroundMusic.Value * .1f) -  playing.Volume;
            MediaPlayer.Volume = Preference.BackgroundMusic + playing.Volume ;
            if (backgroundMusic.Value == 0)
            {
                G.SpeakAsync("Music off.");
                Preference.BackgroundMusicOff = true;
            }
            else
            {
                Preference.BackgroundMusicOff = false;
            }
        }
    }
}
