// Stand-in for FairyGUI's UIPackage: loads a package description (res/UI/<name>.xml, in the shape of the editor's files) and builds objects from its components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace FairyGUI
{
    public class UIPackage
    {
        public delegate void CreateObjectCallback(GObject result);

        // Loaded packages by name and by id.
        private static readonly Dictionary<string, UIPackage> _packages = new Dictionary<string, UIPackage>();

        private readonly Dictionary<string, XElement> _itemsById = new Dictionary<string, XElement>();
        private readonly Dictionary<string, XElement> _itemsByName = new Dictionary<string, XElement>();
        private string _id;

        /// <summary>Loads the package of that name (res/UI/name.xml under AppContext.BaseDirectory) once.</summary>
        public static void AddPackage(string name)
        {
            if (_packages.ContainsKey(name))
            {
                return;
            }
            XElement root = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "res", "UI", name + ".xml")).Root;
            UIPackage pkg = new UIPackage { _id = (string)root.Attribute("id") };
            foreach (XElement item in root.Element("resources").Elements())
            {
                pkg._itemsById[(string)item.Attribute("id")] = item;
                pkg._itemsByName[(string)item.Attribute("name")] = item;
            }
            _packages[name] = pkg;
            _packages[pkg._id] = pkg;
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            UIPackage pkg = _packages[pkgName];
            // Unknown package or resource names throw KeyNotFoundException here; FairyGUI logs an
            // error and returns null.
            return pkg.CreateObject(pkg._itemsByName[resName]);
        }

        /// <summary>FairyGUI creates asynchronously; here the object is built and the callback runs at once.</summary>
        public static void CreateObjectAsync(string pkgName, string resName, CreateObjectCallback callback)
        {
            callback(CreateObject(pkgName, resName));
        }

        /// <summary>url: "ui://" + package id + resource id.</summary>
        internal static GObject CreateObjectFromURL(string url)
        {
            // A URL that matches no loaded package makes First throw here; FairyGUI returns null
            // for a URL it cannot resolve.
            UIPackage pkg = _packages.Values.First(p => url.StartsWith("ui://" + p._id, StringComparison.Ordinal));
            return pkg.CreateObject(pkg._itemsById[url.Substring(5 + pkg._id.Length)]);
        }

        // ---- building objects ----

        private GObject CreateObject(XElement item)
        {
            GObject obj = BuildComponent(item);
            if ((string)item.Attribute("size") is string size)
            {
                string[] wh = size.Split(',');
                obj.SetSize(ParseFloat(wh[0]), ParseFloat(wh[1]));
            }
            return obj;
        }

        private GComponent BuildComponent(XElement item)
        {
            // Other extensions, such as Label or ComboBox, become a plain GComponent here;
            // FairyGUI builds GLabel or GComboBox.
            GComponent com = (string)item.Attribute("extention") switch
            {
                "Button" => new GButton(),
                "ProgressBar" => new GProgressBar(),
                "Slider" => new GSlider(),
                _ => new GComponent(),
            };

            foreach (XElement c in item.Elements("controller"))
            {
                Controller ctrl = new Controller { name = (string)c.Attribute("name") };
                // pages: "id,name,id,name..."
                string[] pages = ((string)c.Attribute("pages")).Split(',');
                for (int i = 1; i < pages.Length; i += 2)
                {
                    ctrl.AddPage(pages[i]);
                }
                com.Controllers.Add(ctrl);
                ctrl.selectedIndex = int.Parse((string)c.Attribute("selected"), CultureInfo.InvariantCulture);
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
                Transition tr = new Transition((string)t.Attribute("name"), ParseFloat((string)t.Attribute("duration")));
                com.Transitions.Add(tr);
            }

            // Kind settings of the resource.
            if (com is GSlider slider && item.Element("Slider") is XElement sl)
            {
                slider.wholeNumbers = (string)sl.Attribute("wholeNumbers") == "true";
            }

            // Transitions set to play on creation.
            foreach (XElement t in item.Elements("transition"))
            {
                // AutoPlay transitions start at build time with no delay here; FairyGUI starts
                // them, after autoPlayDelay, once the owner is added to the stage.
                if ((string)t.Attribute("autoPlay") == "true")
                {
                    com.GetTransition((string)t.Attribute("name")).Play((int)ParseFloat((string)t.Attribute("autoPlayRepeat")));
                }
            }
            return com;
        }

        private GObject BuildChild(XElement e)
        {
            // Other element kinds, such as loader or movieclip, are looked up by src as a
            // component here; FairyGUI creates a GLoader or GMovieClip for them.
            GObject child = e.Name.LocalName switch
            {
                "text" => new GTextField { text = (string)e.Attribute("text") },
                "graph" => new GGraph(),
                "image" => new GImage(),
                "group" => new GGroup(),
                "list" => new GList { defaultItem = (string)e.Attribute("defaultItem") },
                _ => CreateObject(_itemsById[(string)e.Attribute("src")]),
            };
            // The element's xy and size are not applied here, whereas FairyGUI sets both on the
            // child.
            child.name = (string)e.Attribute("name");
            if ((string)e.Attribute("visible") == "false")
            {
                child.visible = false;
            }
            if ((string)e.Attribute("touchable") == "false")
            {
                child.touchable = false;
            }
            return child;
        }

        /// <summary>
        /// Instance settings that refer to the parent (gears, button bindings) or to the child's kind.
        /// The package's page ids are the pages' indexes (the editor's numbering), so they are read as indexes.
        /// </summary>
        private static void SetupChild(GComponent parent, GObject child, XElement e)
        {
            if (e.Element("gearDisplay") is XElement gear)
            {
                child.gearDisplay = new GearDisplay(parent.GetController((string)gear.Attribute("controller")),
                    ((string)gear.Attribute("pages")).Split(',').Select(int.Parse).ToArray());
            }

            if (child is GButton button && e.Element("Button") is XElement be)
            {
                if (be.Attribute("title") != null)
                {
                    button.title = (string)be.Attribute("title");
                }
                if ((string)be.Attribute("controller") is string ctrlName)
                {
                    button.relatedController = parent.GetController(ctrlName);
                    button.relatedPageIndex = int.Parse((string)be.Attribute("page"), CultureInfo.InvariantCulture);
                }
            }
            if (child is GSlider slider && e.Element("Slider") is XElement se)
            {
                slider.min = ParseFloat((string)se.Attribute("min"));
                slider.max = ParseFloat((string)se.Attribute("max"));
                slider.value = ParseFloat((string)se.Attribute("value"));
            }
        }

        private static float ParseFloat(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
