// Host-only (not part of FairyGUI): what the start needs to play a person's input on the UI and to print the screen: find by path, click, drop, set a slider, show.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace FairyGUI
{
    public static class HostInput
    {
        /// <summary>
        /// The object at path under root: child names separated by '/'. A step that is a number is an index
        /// (GetChildAt) in a list, and elsewhere when no child has that name, e.g. "SkillSelectCom/SkillList/0".
        /// The path may begin with root's own name.
        /// Null when a step is not found.
        /// </summary>
        public static GObject Find(GObject root, string path)
        {
            GObject cur = root;
            string[] steps = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < steps.Length; i++)
            {
                string step = steps[i];
                GComponent com = cur as GComponent;
                if (com == null)
                {
                    return null;
                }
                bool isIndex = int.TryParse(step, NumberStyles.None, CultureInfo.InvariantCulture, out int index);
                // In a list a number is an index first (items may be named by number); elsewhere a name first.
                GObject next = com is GList && isIndex && index < com.numChildren ? com.GetChildAt(index) : com.GetChild(step);
                if (next == null && i == 0 && step == root.name)
                {
                    continue;
                }
                if (next == null && isIndex && index < com.numChildren)
                {
                    next = com.GetChildAt(index);
                }
                if (next == null)
                {
                    return null;
                }
                cur = next;
            }
            return cur;
        }

        /// <summary>On screen: visible, not hidden by a display gear, and so every parent up to GRoot.inst.</summary>
        private static bool IsShown(GObject obj)
        {
            for (GObject o = obj; o != null; o = o.parent)
            {
                if (o.isDisposed || !o.visible || !o.internalVisible)
                {
                    return false;
                }
                if (o == GRoot.inst)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Shown, and touchable together with every parent (a person can reach it).</summary>
        private static bool IsTouchable(GObject obj)
        {
            if (!IsShown(obj))
            {
                return false;
            }
            for (GObject o = obj; o != null; o = o.parent)
            {
                if (!o.touchable)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A person's click: nothing (false) when the object cannot be touched; a button gets FireClick(false, true)
        /// (onClick, then its controller binding); any other object gets onClick.
        /// </summary>
        public static bool Click(GObject obj)
        {
            if (!IsTouchable(obj))
            {
                return false;
            }
            if (obj is GButton button)
            {
                button.FireClick(false, true);
            }
            else
            {
                obj.onClick.Call();
            }
            return true;
        }

        /// <summary>
        /// A person drags source onto target: target's onDrop gets source's drag data (source.data).
        /// Nothing (false) when source is not a shown draggable object or target cannot be touched.
        /// </summary>
        public static bool Drop(GObject source, GObject target)
        {
            if (!source.draggable || !IsShown(source) || !IsTouchable(target))
            {
                return false;
            }
            target.onDrop.Call(source.data);
            return true;
        }

        /// <summary>A person moves a slider to value (GSlider.ChangeValueByUser). False when obj is not a touchable slider.</summary>
        public static bool SetValue(GObject obj, double value)
        {
            if (!(obj is GSlider slider) || !IsTouchable(obj))
            {
                return false;
            }
            slider.ChangeValueByUser(value);
            return true;
        }

        /// <summary>
        /// Writes what is on screen under root, one object a line, indented by depth: the name (a list item: "#index"
        /// and its name), then a text in quotes (text field, button title), a bar's or slider's value/max,
        /// "(not touchable)" when it cannot be touched. A component's controllers (other than the button look's "button")
        /// come as "[Name=page]" lines and its playing transitions as "~Name playing". Hidden objects are left out
        /// (root itself is written as "name (hidden)"), and so are art objects (graphs, images, groups), empty static labels
        /// (editor names such as "n12") and the inner parts of buttons, bars and sliders.
        /// </summary>
        public static string Show(GObject root)
        {
            StringWriter w = new StringWriter();
            if (!IsShown(root))
            {
                w.WriteLine(root.name + " (hidden)");
            }
            else
            {
                Write(root, w, 0, null);
            }
            return w.ToString();
        }

        private static void Write(GObject obj, TextWriter w, int depth, string label)
        {
            StringBuilder line = new StringBuilder();
            line.Append(' ', depth * 2);
            line.Append(label ?? obj.name);
            if (obj is GTextField tf)
            {
                line.Append(" \"").Append(Escape(tf.text)).Append('"');
            }
            else if (obj is GButton b)
            {
                if (!string.IsNullOrEmpty(b.title))
                {
                    line.Append(" \"").Append(Escape(b.title)).Append('"');
                }
            }
            else if (obj is GProgressBar pb)
            {
                line.Append(' ').Append(Num(pb.value)).Append('/').Append(Num(pb.max));
            }
            else if (obj is GSlider sl)
            {
                line.Append(' ').Append(Num(sl.value)).Append('/').Append(Num(sl.max));
            }
            if (!obj.touchable)
            {
                line.Append(" (not touchable)");
            }
            w.WriteLine(line.ToString());

            if (!(obj is GComponent com) || obj is GProgressBar || obj is GSlider)
            {
                return;
            }
            string pad = new string(' ', depth * 2 + 2);
            foreach (Controller c in com.Controllers)
            {
                if (c.name == "button")
                {
                    continue;
                }
                w.WriteLine(pad + "[" + c.name + "=" + c.selectedPage + "]");
            }
            foreach (Transition t in com.Transitions)
            {
                if (t.playing)
                {
                    w.WriteLine(pad + "~" + t.name + " playing");
                }
            }
            bool isList = obj is GList;
            for (int i = 0; i < com.numChildren; i++)
            {
                GObject child = com.GetChildAt(i);
                if (!child.visible || !child.internalVisible || child is GGraph || child is GImage || child is GGroup)
                {
                    continue;
                }
                if (obj is GButton && child.name == "title")
                {
                    continue;
                }
                if (child is GTextField staticText && string.IsNullOrEmpty(staticText.text) && IsEditorName(child.name))
                {
                    continue;
                }
                string childLabel = isList ? "#" + i + (string.IsNullOrEmpty(child.name) ? string.Empty : " " + child.name) : null;
                Write(child, w, depth + 1, childLabel);
            }
        }

        // "n12": a name the editor gave an unnamed object (static labels, art).
        private static bool IsEditorName(string name)
        {
            if (string.IsNullOrEmpty(name) || name[0] != 'n' || name.Length < 2)
            {
                return false;
            }
            for (int i = 1; i < name.Length; i++)
            {
                if (!char.IsDigit(name[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static string Escape(string s)
        {
            return (s ?? string.Empty).Replace("\r", string.Empty).Replace("\n", "\\n");
        }

        private static string Num(double v)
        {
            return v.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
