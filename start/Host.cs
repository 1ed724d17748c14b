using System;
using System.Globalization;
using System.Text;
using DG.Tweening;
using ETHotfix;
using FairyGUI;
using UnityEngine;

namespace Start
{
    /// <summary>
    /// Plays Unity's part for the hotfix code: the frame loop and a person's input on the main panel.
    /// </summary>
    public class Host : IDisposable
    {
        public const float FrameTime = 0.02f;

        public bool Quit { get; private set; }

        public Host()
        {
            Time.Reset();
            DOTween.KillAll();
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
                return Game.Scene.GetComponent<FUIComponent>().Get("MainPanel").GObject.asCom;
            }
        }

        /// <summary>
        /// One frame: fixed steps for the scaled time gone by, then Update and LateUpdate.
        /// </summary>
        public void Frame()
        {
            Time.Tick(FrameTime);
            while (Time.BeginFixedStep())
            {
                Init.FixedUpdate();
                DOTween.Tick(UpdateType.Fixed, Time.deltaTime, Time.unscaledDeltaTime);
                Time.EndFixedStep();
            }
            Init.Update();
            DOTween.Tick(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime);
            Init.LateUpdate();
            DOTween.Tick(UpdateType.Late, Time.deltaTime, Time.unscaledDeltaTime);
        }

        public void Wait(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !this.Quit; i++)
            {
                this.Frame();
            }
        }

        public GObject Find(string path)
        {
            GObject current = this.MainPanel;
            if (string.IsNullOrEmpty(path))
            {
                return current;
            }
            foreach (string step in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                GComponent com = current.asCom;
                GObject next = null;
                if (com != null)
                {
                    next = int.TryParse(step, out int index) && index >= 0 && index < com.numChildren
                            ? com.GetChildAt(index)
                            : com.GetChild(step);
                }
                current = next ?? throw new ArgumentException($"no '{step}' in {path}");
            }
            return current;
        }

        public void Click(string path)
        {
            GObject obj = this.Find(path);
            if (obj is GButton button)
            {
                button.FireClick(false, true);
            }
            else
            {
                obj.onClick.Call();
            }
            this.Frame();
        }

        public void Drop(string source, string target)
        {
            GObject from = this.Find(source);
            this.Find(target).onDrop.Call(from.data);
            this.Frame();
        }

        public void Set(string path, float value)
        {
            if (!(this.Find(path) is GSlider slider))
            {
                throw new ArgumentException($"{path} is not a slider");
            }
            slider.value = value;
            slider.onChanged.Call();
            this.Frame();
        }

        public string Show(string path)
        {
            StringBuilder sb = new StringBuilder();
            Print(this.Find(path), 0, sb);
            return sb.ToString();
        }

        private static void Print(GObject obj, int depth, StringBuilder sb)
        {
            if (!obj.visible)
            {
                return;
            }
            string line = Describe(obj);
            if (line != null)
            {
                sb.Append(' ', depth * 2).AppendLine(line);
                depth++;
            }
            GComponent com = obj.asCom;
            if (com == null)
            {
                return;
            }
            for (int i = 0; i < com.numChildren; i++)
            {
                Print(com.GetChildAt(i), depth, sb);
            }
        }

        private static string Describe(GObject obj)
        {
            StringBuilder sb = new StringBuilder(obj.name);
            switch (obj)
            {
                case GProgressBar bar:
                    sb.Append($" {bar.value}/{bar.max}");
                    break;
                case GSlider slider:
                    sb.Append($" {slider.value}/{slider.max}");
                    break;
                case GButton button:
                    if (!string.IsNullOrEmpty(button.title))
                    {
                        sb.Append($" \"{button.title}\"");
                    }
                    break;
                case GTextField text:
                    if (string.IsNullOrEmpty(text.text))
                    {
                        return null;
                    }
                    sb.Append($" \"{text.text}\"");
                    break;
                case GComponent _:
                    break;
                default:
                    return null;
            }
            if (obj is GComponent com)
            {
                foreach (Controller controller in com.Controllers)
                {
                    sb.Append($" [{controller.name}={controller.selectedPage}]");
                }
            }
            return sb.ToString();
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
                switch (words[0])
                {
                    case "click" when words.Length == 2:
                        this.Click(words[1]);
                        return "";
                    case "drop" when words.Length == 3:
                        this.Drop(words[1], words[2]);
                        return "";
                    case "set" when words.Length == 3:
                        this.Set(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                        return "";
                    case "wait" when words.Length == 2:
                        this.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                        return "";
                    case "show" when words.Length <= 2:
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
            catch (ArgumentException e)
            {
                return $"error: {e.Message}\n";
            }
        }
    }
}
