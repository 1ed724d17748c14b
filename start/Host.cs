/*
 * Drives the game from text commands instead of Unity's player loop. Construction resets the
 * clock, the random seed and the tweens, starts the game and runs one frame. Each frame runs the
 * fixed steps owed by scaled time and then Update, ticking tweens after each pass. Input commands
 * find an object by path under the main panel, act on it, then run a frame so the effects show;
 * Execute parses a line and turns failures into printed errors.
 */
using System;
using System.Globalization;
using DG.Tweening;
using ETHotfix;
using FairyGUI;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Plays Unity's part for the hotfix code: the frame loop and a person's input on the main panel.
    /// </summary>
    public class Host : System.IDisposable
    {
        /// <summary>
        /// Seconds of game time added by every Frame; Wait converts seconds to frames with it, e.g.
        /// 0.5 s becomes 25 frames.
        /// </summary>
        public const float FrameTime = 0.02f;

        public bool Quit { get; private set; }

        public Host()
        {
            Time.Reset();
            ETModel.RandomHelper.Reset();
            DOTween.KillAll();
            // Subscribed here and removed in Dispose; OnQuit sets Quit, which ends Wait early and
            // stops Program's read loop.
            Application.quitting += this.OnQuit;
            Init.Start();
            this.Frame();
        }

        private void OnQuit()
        {
            this.Quit = true;
        }

        public void Dispose()
        {
            Application.quitting -= this.OnQuit;
            Init.OnApplicationQuit();
        }

        public GComponent MainPanel
        {
            get
            {
                // Throws NullReferenceException when no FUI named MainPanel has been added.
                return Game.Scene.GetComponent<FUIComponent>().Get("MainPanel").GObject.asCom;
            }
        }

        /// <summary>
        /// One frame: fixed steps for the scaled time gone by, then Update.
        /// </summary>
        public void Frame()
        {
            Time.Tick(FrameTime);
            // Runs as many fixed steps as the clock reports are due, closing each with
            // EndFixedStep before checking again.
            while (Time.BeginFixedStep())
            {
                Init.FixedUpdate();
                DOTween.Tick(UpdateType.Fixed, Time.deltaTime, Time.unscaledDeltaTime);
                Time.EndFixedStep();
            }
            Init.Update();
            DOTween.Tick(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime);
        }

        public void Wait(float seconds)
        {
            // Rounded to the nearest frame count; e.g. 0.1 s runs 5 frames. Values under half a
            // frame run none, and Quit stops the loop early.
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !this.Quit; i++)
            {
                this.Frame();
            }
        }

        public GObject Find(string path)
        {
            // An empty or null path means the main panel itself.
            GObject obj = string.IsNullOrEmpty(path) ? this.MainPanel : HostInput.Find(this.MainPanel, path);
            return obj ?? throw new CommandError($"no object at {path}");
        }

        public void Click(string path)
        {
            if (!HostInput.Click(this.Find(path)))
            {
                throw new CommandError($"{path} is not shown or not touchable");
            }
            // A frame runs after the input so that handlers' effects and tweens advance before the
            // next command.
            this.Frame();
        }

        public void Drop(string source, string target)
        {
            if (!HostInput.Drop(this.Find(source), this.Find(target)))
            {
                throw new CommandError($"cannot drop {source} onto {target}");
            }
            this.Frame();
        }

        public void Set(string path, float value)
        {
            if (!HostInput.SetValue(this.Find(path), value))
            {
                throw new CommandError($"{path} is not a shown slider");
            }
            this.Frame();
        }

        public string Show(string path)
        {
            return HostInput.Show(this.Find(path));
        }

        public class CommandError : Exception
        {
            public CommandError(string message) : base(message)
            {
            }
        }

        /// <summary>
        /// Runs one command line; returns what it prints.
        /// </summary>
        public string Execute(string line)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return "";
            }
            try
            {
                // Each case checks its word count; a known verb with the wrong count falls through
                // to the usage message.
                switch (words[0])
                {
                    case "click" when words.Length == 2:
                        this.Click(words[1]);
                        return "";
                    case "drop" when words.Length == 3:
                        this.Drop(words[1], words[2]);
                        return "";
                    case "set" when words.Length == 3:
                        // Numbers are parsed with the invariant culture, so the decimal point is
                        // always '.'; a bad number raises FormatException, which is caught below.
                        this.Set(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                        return "";
                    case "wait" when words.Length == 2:
                        this.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                        return "";
                    case "show" when words.Length <= 2:
                        // show with no path passes null, which Find treats as the main panel.
                        return this.Show(words.Length == 2 ? words[1] : null);
                    case "quit" when words.Length == 1:
                        Application.Quit();
                        return "";
                    default:
                        return "error: usage: click PATH | drop SOURCE TARGET | set PATH VALUE | wait SECONDS | show [PATH] | quit\n";
                }
            }
            catch (FormatException)
            {
                return $"error: not a number in '{line.Trim()}'\n";
            }
            catch (CommandError e)
            {
                return $"error: {e.Message}\n";
            }
            catch (Exception e)
            {
                // as in Unity: the exception goes to the console and the game plays on
                Debug.LogError(e);
                // Other exceptions print nothing to standard output; they go only to Unity's log.
                return "";
            }
        }
    }
}
