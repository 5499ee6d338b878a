// Stand-in for XNA's Game, GameTime, GameWindow, GameServiceContainer and GraphicsDeviceManager,
// written for this game. Run opens a Windows Forms window and drives Update and Draw from a timer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        public GameTime() { }
        public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            TotalGameTime = TotalRealTime = totalGameTime;
            ElapsedGameTime = ElapsedRealTime = elapsedGameTime;
        }
        public TimeSpan TotalGameTime { get; set; }
        public TimeSpan ElapsedGameTime { get; set; }
        public TimeSpan TotalRealTime { get; set; }
        public TimeSpan ElapsedRealTime { get; set; }
    }

    public class GameServiceContainer : IServiceProvider
    {
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        public void AddService(Type type, object provider) { services[type] = provider; }
        public void RemoveService(Type type) { services.Remove(type); }
        public object GetService(Type type)
        {
            object o;
            return services.TryGetValue(type, out o) ? o : null;
        }
    }

    public class GameWindow
    {
        string title;
        internal Form Form;
        public string Title
        {
            get { return title; }
            set { title = value; if (Form != null) Form.Text = value ?? ""; }
        }
    }

    public class GraphicsDeviceManager
    {
        public GraphicsDeviceManager(Game game) { GraphicsDevice = game.GraphicsDevice; }
        public Microsoft.Xna.Framework.Graphics.GraphicsDevice GraphicsDevice { get; private set; }
    }

    public class Game : IDisposable
    {
        Form form;
        Timer timer;
        Stopwatch clock;
        static readonly TimeSpan MaxStep = TimeSpan.FromMilliseconds(500);
        TimeSpan lastTick, gameTotal;
        bool inTick, exiting, active;

        public Game()
        {
            Services = new GameServiceContainer();
            Content = new ContentManager(Services);
            Window = new GameWindow();
            GraphicsDevice = new Microsoft.Xna.Framework.Graphics.GraphicsDevice();
        }

        public ContentManager Content { get; set; }
        public GameServiceContainer Services { get; private set; }
        public GameWindow Window { get; private set; }
        public Microsoft.Xna.Framework.Graphics.GraphicsDevice GraphicsDevice { get; private set; }
        public bool IsMouseVisible { get; set; }
        /// <summary>True while the window is shown and has not lost focus since.</summary>
        public bool IsActive { get { return active; } }

        /// <summary>Opens the window, runs Initialize (which loads content), then ticks until Exit.</summary>
        public void Run()
        {
            form = new Form();
            form.Text = Window.Title ?? Assembly.GetEntryAssembly()?.GetName().Name ?? "Game";
            form.ClientSize = new System.Drawing.Size(800, 600);
            form.KeyPreview = true;
            form.KeyDown += (s, e) => Keyboard.Press(e.KeyCode);
            form.KeyUp += (s, e) => Keyboard.Release(e.KeyCode);
            form.Activated += (s, e) => active = true;
            form.Deactivate += (s, e) => { active = false; Keyboard.ReleaseAll(); };
            Window.Form = form;
            exiting = false;

            Initialize();
            if (exiting) { Close(); return; }

            clock = Stopwatch.StartNew();
            lastTick = gameTotal = TimeSpan.Zero;
            timer = new Timer { Interval = 16 };
            timer.Tick += (s, e) => Tick();
            form.Shown += (s, e) => { active = true; timer.Start(); };
            form.FormClosed += (s, e) => { active = false; timer.Stop(); };
            Keyboard.FrameDriven = true;
            try { Application.Run(form); }
            finally { Keyboard.FrameDriven = false; }
            Close();
            UnloadContent();
        }

        void Tick()
        {
            // A dialog opened from Update runs its own message loop; the game waits until it closes.
            if (inTick || exiting) return;
            inTick = true;
            try
            {
                // Game time advances by at most half a second a tick, as in XNA, so time spent
                // in a dialog does not arrive all at once.
                TimeSpan now = clock.Elapsed;
                TimeSpan real = now - lastTick;
                TimeSpan step = real > MaxStep ? MaxStep : real;
                gameTotal += step;
                lastTick = now;
                GameTime time = new GameTime(gameTotal, step) { TotalRealTime = now, ElapsedRealTime = real };
                // When a dialog has closed, the window below it (the game window, or the window the
                // dialog was opened from) takes the keyboard back, as Windows gives the focus back to it.
                Form below = Application.OpenForms[Application.OpenForms.Count - 1];
                if (!below.ContainsFocus) { below.Activate(); below.Focus(); }
                Keyboard.NextFrame();
                Update(time);
                if (!exiting) Draw(time);
            }
            finally { inTick = false; }
            if (exiting) Close();
        }

        void Close()
        {
            if (timer != null) timer.Stop();
            if (form != null && !form.IsDisposed) form.Close();
        }

        /// <summary>Ends Run after the current Update.</summary>
        public void Exit()
        {
            exiting = true;
            if (!inTick) Close();
        }

        protected virtual void Initialize() { LoadContent(); }
        protected virtual void LoadContent() { }
        protected virtual void UnloadContent() { }
        protected virtual void Update(GameTime gameTime) { }
        protected virtual void Draw(GameTime gameTime) { }

        public void Dispose()
        {
            Close();
            if (form != null) form.Dispose();
        }
    }
}
