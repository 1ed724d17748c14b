// Stand-in for FairyGUI's UIPackage: loads a package description (res/UI/<name>.xml, in the shape of the editor's files) and builds objects from its components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace FairyGUI
{
    public class UIPackage
    {
        public delegate void CreateObjectCallback(GObject result);

        private static readonly Dictionary<string, UIPackage> _packageInstByName = new Dictionary<string, UIPackage>();
        private static readonly Dictionary<string, UIPackage> _packageInstById = new Dictionary<string, UIPackage>();

        private readonly Dictionary<string, XElement> _itemsById = new Dictionary<string, XElement>();
        private readonly Dictionary<string, XElement> _itemsByName = new Dictionary<string, XElement>();

        public string id { get; private set; }

        public string name { get; private set; }

        /// <summary>The file the package was read from.</summary>
        public string assetPath { get; private set; }

        /// <summary>
        /// Loads a package once and returns it. assetPath is a package name ("HotFixPack", read from
        /// res/UI/HotFixPack.xml under AppContext.BaseDirectory), a path under res/ ("UI/HotFixPack"), or a file path.
        /// </summary>
        public static UIPackage AddPackage(string assetPath)
        {
            if (_packageInstByName.TryGetValue(assetPath, out UIPackage loaded) || _packageInstById.TryGetValue(assetPath, out loaded))
            {
                return loaded;
            }
            string file = ResolveFile(assetPath);
            XDocument doc = XDocument.Load(file);
            UIPackage pkg = new UIPackage();
            pkg.assetPath = file;
            XElement root = doc.Root;
            pkg.id = (string)root.Attribute("id") ?? string.Empty;
            pkg.name = (string)root.Attribute("name") ?? Path.GetFileNameWithoutExtension(file);
            if (_packageInstByName.TryGetValue(pkg.name, out loaded))
            {
                return loaded;
            }
            XElement resources = root.Element("resources");
            if (resources != null)
            {
                foreach (XElement item in resources.Elements())
                {
                    string itemId = (string)item.Attribute("id");
                    string itemName = (string)item.Attribute("name");
                    if (itemId != null)
                    {
                        pkg._itemsById[itemId] = item;
                    }
                    if (itemName != null)
                    {
                        pkg._itemsByName[itemName] = item;
                    }
                }
            }
            _packageInstByName[pkg.name] = pkg;
            if (pkg.id.Length > 0)
            {
                _packageInstById[pkg.id] = pkg;
            }
            return pkg;
        }

        private static string ResolveFile(string assetPath)
        {
            List<string> candidates = new List<string>();
            if (Path.IsPathRooted(assetPath))
            {
                candidates.Add(assetPath);
                candidates.Add(assetPath + ".xml");
            }
            else
            {
                string baseDir = AppContext.BaseDirectory;
                candidates.Add(Path.Combine(baseDir, "res", "UI", assetPath + ".xml"));
                candidates.Add(Path.Combine(baseDir, "res", assetPath + ".xml"));
                candidates.Add(Path.Combine(baseDir, "res", "UI", Path.GetFileName(assetPath) + ".xml"));
            }
            foreach (string c in candidates)
            {
                if (File.Exists(c))
                {
                    return c;
                }
            }
            throw new FileNotFoundException("FairyGUI package not found: " + assetPath + " (looked for " + string.Join(", ", candidates) + ")");
        }

        public static UIPackage GetByName(string name)
        {
            _packageInstByName.TryGetValue(name, out UIPackage pkg);
            return pkg;
        }

        public static UIPackage GetById(string id)
        {
            _packageInstById.TryGetValue(id, out UIPackage pkg);
            return pkg;
        }

        public static void RemovePackage(string packageIdOrName)
        {
            UIPackage pkg = GetByName(packageIdOrName) ?? GetById(packageIdOrName);
            if (pkg == null)
            {
                return;
            }
            _packageInstByName.Remove(pkg.name);
            _packageInstById.Remove(pkg.id);
        }

        public static void RemoveAllPackages()
        {
            _packageInstByName.Clear();
            _packageInstById.Clear();
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            if (pkg == null)
            {
                throw new InvalidOperationException("FairyGUI: package not added: " + pkgName);
            }
            return pkg.CreateObject(resName);
        }

        /// <summary>FairyGUI creates asynchronously; here the object is built and the callback runs at once.</summary>
        public static void CreateObjectAsync(string pkgName, string resName, CreateObjectCallback callback)
        {
            GObject obj = CreateObject(pkgName, resName);
            callback?.Invoke(obj);
        }

        /// <summary>url: "ui://PackageName/ResourceName" or "ui://" + package id + resource id.</summary>
        public static GObject CreateObjectFromURL(string url)
        {
            if (url == null || !url.StartsWith("ui://", StringComparison.Ordinal))
            {
                throw new ArgumentException("FairyGUI: not a ui:// url: " + url);
            }
            string rest = url.Substring(5);
            int slash = rest.IndexOf('/');
            if (slash >= 0)
            {
                return CreateObject(rest.Substring(0, slash), rest.Substring(slash + 1));
            }
            foreach (UIPackage pkg in _packageInstById.Values)
            {
                if (pkg.id.Length > 0 && rest.StartsWith(pkg.id, StringComparison.Ordinal)
                    && pkg._itemsById.TryGetValue(rest.Substring(pkg.id.Length), out XElement item))
                {
                    return pkg.CreateObject(item);
                }
            }
            throw new ArgumentException("FairyGUI: no resource for url " + url);
        }

        /// <summary>"ui://PackageName/ResourceName" to the id form "ui://" + package id + resource id (the form of resourceURL).</summary>
        public static string NormalizeURL(string url)
        {
            if (url == null || !url.StartsWith("ui://", StringComparison.Ordinal))
            {
                return url;
            }
            string rest = url.Substring(5);
            int slash = rest.IndexOf('/');
            if (slash < 0)
            {
                return url;
            }
            return GetItemURL(rest.Substring(0, slash), rest.Substring(slash + 1)) ?? url;
        }

        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = GetByName(pkgName);
            if (pkg == null || !pkg._itemsByName.TryGetValue(resName, out XElement item))
            {
                return null;
            }
            return "ui://" + pkg.id + (string)item.Attribute("id");
        }

        public GObject CreateObject(string resName)
        {
            if (!_itemsByName.TryGetValue(resName, out XElement item))
            {
                throw new ArgumentException("FairyGUI: resource " + resName + " not in package " + name);
            }
            return CreateObject(item);
        }

        private XElement FindItem(string src)
        {
            if (src != null && (_itemsById.TryGetValue(src, out XElement item) || _itemsByName.TryGetValue(src, out item)))
            {
                return item;
            }
            throw new ArgumentException("FairyGUI: resource " + src + " not in package " + name);
        }

        // ---- building objects ----

        private GObject CreateObject(XElement item)
        {
            string url = "ui://" + id + (string)item.Attribute("id");
            GObject obj;
            switch (item.Name.LocalName)
            {
                case "component":
                    obj = BuildComponent(item);
                    break;
                case "image":
                    obj = new GImage();
                    break;
                default:
                    throw new NotSupportedException("FairyGUI: cannot create a " + item.Name.LocalName + " (" + url + ")");
            }
            obj.resourceURL = url;
            float[] size = ParseFloats((string)item.Attribute("size"));
            if (size != null && size.Length == 2)
            {
                obj.SetSize(size[0], size[1]);
            }
            return obj;
        }

        private GComponent BuildComponent(XElement item)
        {
            string ext = (string)item.Attribute("extention") ?? string.Empty;
            GComponent com;
            switch (ext)
            {
                case "":
                    com = new GComponent();
                    break;
                case "Button":
                    com = new GButton();
                    break;
                case "ProgressBar":
                    com = new GProgressBar();
                    break;
                case "Slider":
                    com = new GSlider();
                    break;
                default:
                    throw new NotSupportedException("FairyGUI: component kind " + ext + " (" + (string)item.Attribute("name") + ")");
            }

            foreach (XElement c in item.Elements("controller"))
            {
                Controller ctrl = new Controller { name = (string)c.Attribute("name") };
                string[] pages = ((string)c.Attribute("pages") ?? string.Empty).Split(',');
                for (int i = 0; i + 1 < pages.Length; i += 2)
                {
                    ctrl.AddPage(pages[i], pages[i + 1]);
                }
                com.AddController(ctrl);
                string selected = (string)c.Attribute("selected");
                if (selected != null && ctrl.pageCount > 0)
                {
                    ctrl.SetSelectedIndex(int.Parse(selected, CultureInfo.InvariantCulture));
                }
            }

            XElement displayList = item.Element("displayList");
            if (displayList != null)
            {
                foreach (XElement e in displayList.Elements())
                {
                    GObject child = BuildChild(e);
                    com.AddChild(child);
                    SetupChild(com, child, e);
                }
            }

            foreach (XElement t in item.Elements("transition"))
            {
                Transition tr = new Transition((string)t.Attribute("name"), ParseFloat((string)t.Attribute("duration"), 0));
                com.AddTransition(tr);
            }

            // Kind settings of the resource.
            if (com is GProgressBar bar && item.Element("ProgressBar") is XElement pb)
            {
                bar.titleType = ParseTitleType((string)pb.Attribute("titleType"), bar.titleType);
            }
            if (com is GSlider slider && item.Element("Slider") is XElement sl)
            {
                slider.titleType = ParseTitleType((string)sl.Attribute("titleType"), slider.titleType);
                slider.wholeNumbers = (string)sl.Attribute("wholeNumbers") == "true";
            }

            // Transitions set to play on creation.
            foreach (XElement t in item.Elements("transition"))
            {
                if ((string)t.Attribute("autoPlay") == "true")
                {
                    int times = (int)ParseFloat((string)t.Attribute("autoPlayRepeat"), 1);
                    com.GetTransition((string)t.Attribute("name")).Play(times, 0, null);
                }
            }
            return com;
        }

        private GObject BuildChild(XElement e)
        {
            GObject child;
            switch (e.Name.LocalName)
            {
                case "text":
                    child = new GTextField { text = (string)e.Attribute("text") ?? string.Empty };
                    break;
                case "graph":
                    child = new GGraph();
                    break;
                case "image":
                    child = new GImage();
                    break;
                case "group":
                    child = new GGroup();
                    break;
                case "list":
                    string defaultItem = (string)e.Attribute("defaultItem");
                    child = new GList { defaultItem = defaultItem };
                    break;
                case "component":
                    child = CreateObject(FindItem((string)e.Attribute("src")));
                    break;
                default:
                    throw new NotSupportedException("FairyGUI: display object " + e.Name.LocalName);
            }
            child.id = (string)e.Attribute("id");
            child.name = (string)e.Attribute("name") ?? string.Empty;
            float[] xy = ParseFloats((string)e.Attribute("xy"));
            if (xy != null && xy.Length == 2)
            {
                child.SetXY(xy[0], xy[1]);
            }
            float[] size = ParseFloats((string)e.Attribute("size"));
            if (size != null && size.Length == 2)
            {
                child.SetSize(size[0], size[1]);
            }
            if ((string)e.Attribute("visible") == "false")
            {
                child.visible = false;
            }
            if ((string)e.Attribute("touchable") == "false")
            {
                child.touchable = false;
            }
            if ((string)e.Attribute("grayed") == "true")
            {
                child.grayed = true;
            }
            if (e.Attribute("alpha") != null)
            {
                child.alpha = ParseFloat((string)e.Attribute("alpha"), 1);
            }
            return child;
        }

        /// <summary>Instance settings that refer to the parent (gears, button bindings) or to the child's kind.</summary>
        private static void SetupChild(GComponent parent, GObject child, XElement e)
        {
            XElement gear = e.Element("gearDisplay");
            if (gear != null)
            {
                Controller ctrl = parent.GetController((string)gear.Attribute("controller"));
                if (ctrl == null)
                {
                    throw new ArgumentException("FairyGUI: gearDisplay of " + child.name + " names a missing controller " + (string)gear.Attribute("controller"));
                }
                child.gearDisplay = new GearDisplay(child, ctrl, ((string)gear.Attribute("pages") ?? string.Empty).Split(','));
            }

            if (child is GButton button && e.Element("Button") is XElement be)
            {
                if (be.Attribute("title") != null)
                {
                    button.title = (string)be.Attribute("title");
                }
                string ctrlName = (string)be.Attribute("controller");
                if (ctrlName != null)
                {
                    button.relatedController = parent.GetController(ctrlName)
                        ?? throw new ArgumentException("FairyGUI: button " + child.name + " names a missing controller " + ctrlName);
                    button.relatedPageId = (string)be.Attribute("page");
                }
            }
            if (child is GProgressBar bar && e.Element("ProgressBar") is XElement pe)
            {
                bar.max = ParseFloat((string)pe.Attribute("max"), (float)bar.max);
                bar.value = ParseFloat((string)pe.Attribute("value"), (float)bar.value);
            }
            if (child is GSlider slider && e.Element("Slider") is XElement se)
            {
                slider.min = ParseFloat((string)se.Attribute("min"), (float)slider.min);
                slider.max = ParseFloat((string)se.Attribute("max"), (float)slider.max);
                slider.value = ParseFloat((string)se.Attribute("value"), (float)slider.value);
            }
        }

        private static ProgressTitleType ParseTitleType(string s, ProgressTitleType fallback)
        {
            switch ((s ?? string.Empty).ToLowerInvariant())
            {
                case "percent": return ProgressTitleType.Percent;
                case "valueandmax": return ProgressTitleType.ValueAndMax;
                case "value": return ProgressTitleType.Value;
                case "max": return ProgressTitleType.Max;
                default: return fallback;
            }
        }

        private static float ParseFloat(string s, float fallback)
        {
            return s != null && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : fallback;
        }

        private static float[] ParseFloats(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            string[] parts = s.Split(',');
            float[] r = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                r[i] = ParseFloat(parts[i].Trim(), 0);
            }
            return r;
        }
    }
}
